namespace Comun.Fichas.Formularios
{
    partial class frmFusionarFichasDuplicadas
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlGrupos = new Controles.IxraLix.MNPanel();
            this.btnGrupoSiguiente = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblGrupos = new Controles.LabelMN();
            this.btnGrupoAnterior = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnFusionarTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFusionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnuOrden = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSubir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBajar = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlGrupos.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.mnuOrden.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.gridDatos);
            this.pnlContenido.Controls.Add(this.pnlGrupos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 10);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(626, 360);
            this.pnlContenido.TabIndex = 0;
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
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Todo;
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
            this.gridDatos.Location = new System.Drawing.Point(0, 27);
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "mnsel";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(626, 333);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 1;
            this.gridDatos.TipoSeleccion = Controles.IxraLix.GarraNix.ETipoSeleccion.FilasCompletas;
            this.gridDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            this.gridDatos.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridDatos_CellFormatting);
            this.gridDatos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDatos_MouseClick);
            // 
            // pnlGrupos
            // 
            this.pnlGrupos.Controls.Add(this.btnGrupoSiguiente);
            this.pnlGrupos.Controls.Add(this.lblGrupos);
            this.pnlGrupos.Controls.Add(this.btnGrupoAnterior);
            this.pnlGrupos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGrupos.Location = new System.Drawing.Point(0, 0);
            this.pnlGrupos.Name = "pnlGrupos";
            this.pnlGrupos.Size = new System.Drawing.Size(626, 27);
            this.pnlGrupos.TabIndex = 0;
            // 
            // btnGrupoSiguiente
            // 
            this.btnGrupoSiguiente.BackColor = System.Drawing.Color.White;
            this.btnGrupoSiguiente.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGrupoSiguiente.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinFondo;
            this.btnGrupoSiguiente.FlatAppearance.BorderSize = 0;
            this.btnGrupoSiguiente.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGrupoSiguiente.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnGrupoSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrupoSiguiente.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrupoSiguiente.ForeColor = System.Drawing.Color.Black;
            this.btnGrupoSiguiente.Location = new System.Drawing.Point(279, 0);
            this.btnGrupoSiguiente.Name = "btnGrupoSiguiente";
            this.btnGrupoSiguiente.Size = new System.Drawing.Size(90, 27);
            this.btnGrupoSiguiente.TabIndex = 2;
            this.btnGrupoSiguiente.Text = "Siguiente >";
            this.btnGrupoSiguiente.UseVisualStyleBackColor = false;
            this.btnGrupoSiguiente.Click += new System.EventHandler(this.btnGrupoSiguiente_Click);
            // 
            // lblGrupos
            // 
            this.lblGrupos.AutoSize = true;
            this.lblGrupos.campoTipoFicherocli = null;
            this.lblGrupos.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGrupos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblGrupos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblGrupos.LlaveEtiexcel = null;
            this.lblGrupos.LlaveIni = null;
            this.lblGrupos.Location = new System.Drawing.Point(90, 0);
            this.lblGrupos.Name = "lblGrupos";
            this.lblGrupos.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblGrupos.SeccionIni = null;
            this.lblGrupos.Size = new System.Drawing.Size(189, 21);
            this.lblGrupos.TabIndex = 1;
            this.lblGrupos.TablaEtiexcel = null;
            this.lblGrupos.Text = "0/0 Grupos de Fichas Duplicadas";
            // 
            // btnGrupoAnterior
            // 
            this.btnGrupoAnterior.BackColor = System.Drawing.Color.White;
            this.btnGrupoAnterior.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGrupoAnterior.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinFondo;
            this.btnGrupoAnterior.FlatAppearance.BorderSize = 0;
            this.btnGrupoAnterior.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGrupoAnterior.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnGrupoAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrupoAnterior.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrupoAnterior.ForeColor = System.Drawing.Color.Black;
            this.btnGrupoAnterior.Location = new System.Drawing.Point(0, 0);
            this.btnGrupoAnterior.Name = "btnGrupoAnterior";
            this.btnGrupoAnterior.Size = new System.Drawing.Size(90, 27);
            this.btnGrupoAnterior.TabIndex = 0;
            this.btnGrupoAnterior.Text = "< Anterior";
            this.btnGrupoAnterior.UseVisualStyleBackColor = false;
            this.btnGrupoAnterior.Click += new System.EventHandler(this.btnGrupoAnterior_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnFusionarTodos);
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnFusionar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 370);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(626, 53);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnFusionarTodos
            // 
            this.btnFusionarTodos.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFusionarTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFusionarTodos.FlatAppearance.BorderSize = 0;
            this.btnFusionarTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFusionarTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFusionarTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFusionarTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFusionarTodos.ForeColor = System.Drawing.Color.White;
            this.btnFusionarTodos.Location = new System.Drawing.Point(261, 11);
            this.btnFusionarTodos.Name = "btnFusionarTodos";
            this.btnFusionarTodos.Size = new System.Drawing.Size(104, 40);
            this.btnFusionarTodos.TabIndex = 6;
            this.btnFusionarTodos.Text = "Fusionar &Todos los Grupos";
            this.btnFusionarTodos.UseVisualStyleBackColor = false;
            this.btnFusionarTodos.Click += new System.EventHandler(this.btnFusionarTodos_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(372, 11);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(104, 40);
            this.btnSalir.TabIndex = 5;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnFusionar
            // 
            this.btnFusionar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFusionar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFusionar.FlatAppearance.BorderSize = 0;
            this.btnFusionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFusionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFusionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFusionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFusionar.ForeColor = System.Drawing.Color.White;
            this.btnFusionar.Location = new System.Drawing.Point(150, 11);
            this.btnFusionar.Name = "btnFusionar";
            this.btnFusionar.Size = new System.Drawing.Size(104, 40);
            this.btnFusionar.TabIndex = 4;
            this.btnFusionar.Text = "&Fusionar Seleccionados";
            this.btnFusionar.UseVisualStyleBackColor = false;
            this.btnFusionar.Click += new System.EventHandler(this.btnFusionar_Click);
            // 
            // mnuOrden
            // 
            this.mnuOrden.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubir,
            this.mnuBajar});
            this.mnuOrden.Name = "mnuOrden";
            this.mnuOrden.Size = new System.Drawing.Size(217, 48);
            // 
            // mnuSubir
            // 
            this.mnuSubir.Name = "mnuSubir";
            this.mnuSubir.Size = new System.Drawing.Size(216, 22);
            this.mnuSubir.Text = "Subir Orden de Prevalencia";
            this.mnuSubir.Click += new System.EventHandler(this.mnuSubir_Click);
            // 
            // mnuBajar
            // 
            this.mnuBajar.Name = "mnuBajar";
            this.mnuBajar.Size = new System.Drawing.Size(216, 22);
            this.mnuBajar.Text = "Bajar Orden de Prevalencia";
            this.mnuBajar.Click += new System.EventHandler(this.mnuBajar_Click);
            // 
            // frmFusionarFichasDuplicadas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(646, 433);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Comun.Properties.Resources.Permisos;
            this.MaximizeBox = false;
            this.Name = "frmFusionarFichasDuplicadas";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fusionar Fichas Duplicadas";
            this.Load += new System.EventHandler(this.frmFusionarFichasDuplicadas_Load);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlGrupos.ResumeLayout(false);
            this.pnlGrupos.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.mnuOrden.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.DaltaVia_WinForms btnFusionar;
        private Controles.IxraLix.GarraNix gridDatos;
        private Controles.IxraLix.MNPanel pnlGrupos;
        private Controles.IxraLix.DaltaVia_WinForms btnGrupoSiguiente;
        private Controles.LabelMN lblGrupos;
        private Controles.IxraLix.DaltaVia_WinForms btnGrupoAnterior;
        private System.Windows.Forms.ContextMenuStrip mnuOrden;
        private System.Windows.Forms.ToolStripMenuItem mnuSubir;
        private System.Windows.Forms.ToolStripMenuItem mnuBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnFusionarTodos;
    }
}
