namespace Comun.Seleccion
{
    partial class frmSeleccionMultipleComun
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
            this.marco3DInterno = new Controles.Marco3D();
            this.marco3DExterno = new Controles.Marco3D();
            this.marco3D1 = new Controles.Marco3D();
            this.marco3D3 = new Controles.Marco3D();
            this.dgvDatos = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbSeleccionados = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnSeleccion = new System.Windows.Forms.Button();
            this.btnDesmarcarTodas = new System.Windows.Forms.Button();
            this.btnMarcarTodos = new System.Windows.Forms.Button();
            this.btnMarcar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // marco3DInterno
            // 
            this.marco3DInterno.Location = new System.Drawing.Point(10, 9);
            this.marco3DInterno.Name = "marco3DInterno";
            this.marco3DInterno.Size = new System.Drawing.Size(496, 338);
            this.marco3DInterno.Style = Controles.BevelStyle.Raised;
            this.marco3DInterno.TabIndex = 27;
            this.marco3DInterno.TabStop = false;
            this.marco3DInterno.Text = "marco3DInterno";
            // 
            // marco3DExterno
            // 
            this.marco3DExterno.Location = new System.Drawing.Point(5, 4);
            this.marco3DExterno.Name = "marco3DExterno";
            this.marco3DExterno.Size = new System.Drawing.Size(508, 397);
            this.marco3DExterno.TabIndex = 26;
            this.marco3DExterno.TabStop = false;
            this.marco3DExterno.Text = "marco3DExterno";
            // 
            // marco3D1
            // 
            this.marco3D1.Location = new System.Drawing.Point(10, 353);
            this.marco3D1.Name = "marco3D1";
            this.marco3D1.Size = new System.Drawing.Size(496, 42);
            this.marco3D1.Style = Controles.BevelStyle.Raised;
            this.marco3D1.TabIndex = 28;
            this.marco3D1.TabStop = false;
            this.marco3D1.Text = "marco3D1";
            // 
            // marco3D3
            // 
            this.marco3D3.Location = new System.Drawing.Point(5, 406);
            this.marco3D3.Name = "marco3D3";
            this.marco3D3.Size = new System.Drawing.Size(508, 42);
            this.marco3D3.TabIndex = 30;
            this.marco3D3.TabStop = false;
            this.marco3D3.Text = "marco3D3";
            // 
            // dgvDatos
            // 
            this.dgvDatos.AllowUserToAddRows = false;
            this.dgvDatos.AllowUserToDeleteRows = false;
            this.dgvDatos.AllowUserToResizeRows = false;
            this.dgvDatos.BackgroundColor = System.Drawing.Color.White;
            this.dgvDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDatos.Location = new System.Drawing.Point(17, 13);
            this.dgvDatos.MultiSelect = false;
            this.dgvDatos.Name = "dgvDatos";
            this.dgvDatos.ReadOnly = true;
            this.dgvDatos.RowHeadersVisible = false;
            this.dgvDatos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatos.Size = new System.Drawing.Size(479, 325);
            this.dgvDatos.TabIndex = 10;
            this.dgvDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDatos_CellDoubleClick);
            this.dgvDatos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDatos_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "Registros seleccionados:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel1.Controls.Add(this.lbSeleccionados);
            this.panel1.Controls.Add(this.label1);
            this.panel1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.panel1.Location = new System.Drawing.Point(19, 362);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(165, 23);
            this.panel1.TabIndex = 39;
            // 
            // lbSeleccionados
            // 
            this.lbSeleccionados.AutoSize = true;
            this.lbSeleccionados.Location = new System.Drawing.Point(126, 5);
            this.lbSeleccionados.Name = "lbSeleccionados";
            this.lbSeleccionados.Size = new System.Drawing.Size(13, 13);
            this.lbSeleccionados.TabIndex = 42;
            this.lbSeleccionados.Text = "0";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(130, 126);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(250, 30);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 42;
            this.progressBar1.Visible = false;
            // 
            // btnSalir
            // 
            this.btnSalir.Image = global::Comun.Properties.Resources.salir_24x24;
            this.btnSalir.Location = new System.Drawing.Point(421, 409);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(86, 35);
            this.btnSalir.TabIndex = 9;
            this.btnSalir.Text = "Cancelar";
            this.btnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnSeleccion
            // 
            this.btnSeleccion.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
            this.btnSeleccion.Location = new System.Drawing.Point(332, 409);
            this.btnSeleccion.Name = "btnSeleccion";
            this.btnSeleccion.Size = new System.Drawing.Size(86, 35);
            this.btnSeleccion.TabIndex = 8;
            this.btnSeleccion.Text = "Aceptar";
            this.btnSeleccion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSeleccion.UseVisualStyleBackColor = true;
            this.btnSeleccion.Click += new System.EventHandler(this.btnSeleccion_Click);
            // 
            // btnDesmarcarTodas
            // 
            this.btnDesmarcarTodas.Image = global::Comun.Properties.Resources.Bajas_24x24;
            this.btnDesmarcarTodas.Location = new System.Drawing.Point(216, 409);
            this.btnDesmarcarTodas.Name = "btnDesmarcarTodas";
            this.btnDesmarcarTodas.Size = new System.Drawing.Size(100, 35);
            this.btnDesmarcarTodas.TabIndex = 7;
            this.btnDesmarcarTodas.Text = "Desmarcar Todos";
            this.btnDesmarcarTodas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDesmarcarTodas.UseVisualStyleBackColor = true;
            this.btnDesmarcarTodas.Click += new System.EventHandler(this.btnDesmarcarTodas_Click);
            // 
            // btnMarcarTodos
            // 
            this.btnMarcarTodos.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
            this.btnMarcarTodos.Location = new System.Drawing.Point(113, 408);
            this.btnMarcarTodos.Name = "btnMarcarTodos";
            this.btnMarcarTodos.Size = new System.Drawing.Size(100, 35);
            this.btnMarcarTodos.TabIndex = 6;
            this.btnMarcarTodos.Text = "Seleccionar Todos";
            this.btnMarcarTodos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarcarTodos.UseVisualStyleBackColor = true;
            this.btnMarcarTodos.Click += new System.EventHandler(this.btnMarcarTodos_Click);
            // 
            // btnMarcar
            // 
            this.btnMarcar.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
            this.btnMarcar.Location = new System.Drawing.Point(10, 409);
            this.btnMarcar.Name = "btnMarcar";
            this.btnMarcar.Size = new System.Drawing.Size(100, 35);
            this.btnMarcar.TabIndex = 5;
            this.btnMarcar.Text = "Seleccionar Uno";
            this.btnMarcar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarcar.UseVisualStyleBackColor = true;
            this.btnMarcar.Click += new System.EventHandler(this.btnMarcar_Click);
            // 
            // frmSeleccionMultipleComun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 453);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnSeleccion);
            this.Controls.Add(this.btnDesmarcarTodas);
            this.Controls.Add(this.btnMarcarTodos);
            this.Controls.Add(this.btnMarcar);
            this.Controls.Add(this.dgvDatos);
            this.Controls.Add(this.marco3D3);
            this.Controls.Add(this.marco3D1);
            this.Controls.Add(this.marco3DInterno);
            this.Controls.Add(this.marco3DExterno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSeleccionMultipleComun";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple";
            this.Load += new System.EventHandler(this.frmFiltroMultiple_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridView dgvDatos;
        private System.Windows.Forms.Button btnMarcar;
        private System.Windows.Forms.Button btnMarcarTodos;
        private System.Windows.Forms.Button btnDesmarcarTodas;
        private System.Windows.Forms.Button btnSeleccion;
        private System.Windows.Forms.Button btnSalir;
        private Controles.Marco3D marco3DInterno;
        private Controles.Marco3D marco3DExterno;
        private Controles.Marco3D marco3D1;
        private Controles.Marco3D marco3D3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbSeleccionados;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
