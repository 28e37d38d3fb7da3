namespace Comun.Auxiliar
{
    partial class frmExportarExcel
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
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.pnltitulo = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtnombre = new System.Windows.Forms.TextBox();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.btntodosizq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btndertodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnizq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnder = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnbajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnsubir1 = new Controles.IxraLix.DaltaVia_WinForms();
            this.label2 = new System.Windows.Forms.Label();
            this.lbxSeleccionadas = new System.Windows.Forms.ListBox();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.cmbSeleccionTabla = new System.Windows.Forms.ComboBox();
            this.lbxColumnas = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.btnPermisos = new Controles.IxraLix.DaltaVia();
            this.pnltitulo.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Archivos Excel|*.xls";
            // 
            // pnltitulo
            // 
            this.pnltitulo.BackColor = System.Drawing.Color.White;
            this.pnltitulo.Controls.Add(this.label3);
            this.pnltitulo.Controls.Add(this.txtnombre);
            this.pnltitulo.Location = new System.Drawing.Point(5, 9);
            this.pnltitulo.Name = "pnltitulo";
            this.pnltitulo.Size = new System.Drawing.Size(581, 46);
            this.pnltitulo.TabIndex = 119;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Nombre plantilla";
            // 
            // txtnombre
            // 
            this.txtnombre.BackColor = System.Drawing.Color.White;
            this.txtnombre.Location = new System.Drawing.Point(3, 23);
            this.txtnombre.Name = "txtnombre";
            this.txtnombre.Size = new System.Drawing.Size(556, 20);
            this.txtnombre.TabIndex = 0;
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.btntodosizq);
            this.pnlprincipal.Controls.Add(this.btndertodos);
            this.pnlprincipal.Controls.Add(this.btnizq);
            this.pnlprincipal.Controls.Add(this.btnder);
            this.pnlprincipal.Controls.Add(this.pnlseleccionados);
            this.pnlprincipal.Controls.Add(this.pnldisponibles);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(5, 64);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(581, 387);
            this.pnlprincipal.TabIndex = 120;
            // 
            // btntodosizq
            // 
            this.btntodosizq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btntodosizq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btntodosizq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btntodosizq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btntodosizq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btntodosizq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btntodosizq.ForeColor = System.Drawing.Color.White;
            this.btntodosizq.Image = global::Comun.Properties.Resources.todo_izquierda;
            this.btntodosizq.Location = new System.Drawing.Point(262, 311);
            this.btntodosizq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btntodosizq.Name = "btntodosizq";
            this.btntodosizq.Size = new System.Drawing.Size(40, 40);
            this.btntodosizq.TabIndex = 131;
            this.btntodosizq.ToolTip = "Quitar todos";
            this.btntodosizq.UseVisualStyleBackColor = false;
            this.btntodosizq.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btndertodos
            // 
            this.btndertodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btndertodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btndertodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btndertodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btndertodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndertodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btndertodos.ForeColor = System.Drawing.Color.White;
            this.btndertodos.Image = global::Comun.Properties.Resources.todo_derecha;
            this.btndertodos.Location = new System.Drawing.Point(262, 247);
            this.btndertodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btndertodos.Name = "btndertodos";
            this.btndertodos.Size = new System.Drawing.Size(40, 40);
            this.btndertodos.TabIndex = 130;
            this.btndertodos.ToolTip = "Añadir todos";
            this.btndertodos.UseVisualStyleBackColor = false;
            this.btndertodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnizq
            // 
            this.btnizq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnizq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnizq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnizq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnizq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnizq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnizq.ForeColor = System.Drawing.Color.White;
            this.btnizq.Image = global::Comun.Properties.Resources.izquierda;
            this.btnizq.Location = new System.Drawing.Point(262, 126);
            this.btnizq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnizq.Name = "btnizq";
            this.btnizq.Size = new System.Drawing.Size(40, 40);
            this.btnizq.TabIndex = 129;
            this.btnizq.ToolTip = "Quitar campo";
            this.btnizq.UseVisualStyleBackColor = false;
            this.btnizq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnder
            // 
            this.btnder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnder.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnder.ForeColor = System.Drawing.Color.White;
            this.btnder.Image = global::Comun.Properties.Resources.derecha;
            this.btnder.Location = new System.Drawing.Point(262, 68);
            this.btnder.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnder.Name = "btnder";
            this.btnder.Size = new System.Drawing.Size(40, 40);
            this.btnder.TabIndex = 128;
            this.btnder.ToolTip = "Añadir campo";
            this.btnder.UseVisualStyleBackColor = false;
            this.btnder.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Controls.Add(this.label4);
            this.pnlseleccionados.Controls.Add(this.btnbajar);
            this.pnlseleccionados.Controls.Add(this.btnsubir1);
            this.pnlseleccionados.Controls.Add(this.label2);
            this.pnlseleccionados.Controls.Add(this.lbxSeleccionadas);
            this.pnlseleccionados.Location = new System.Drawing.Point(343, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(231, 381);
            this.pnlseleccionados.TabIndex = 127;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 131;
            this.label4.Text = " (por este orden)";
            // 
            // btnbajar
            // 
            this.btnbajar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnbajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnbajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnbajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnbajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnbajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnbajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnbajar.ForeColor = System.Drawing.Color.White;
            this.btnbajar.Image = global::Comun.Properties.Resources.mover_abajo;
            this.btnbajar.Location = new System.Drawing.Point(187, 9);
            this.btnbajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnbajar.Name = "btnbajar";
            this.btnbajar.Size = new System.Drawing.Size(40, 40);
            this.btnbajar.TabIndex = 130;
            this.btnbajar.ToolTip = "Bajar";
            this.btnbajar.UseVisualStyleBackColor = false;
            this.btnbajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnsubir1
            // 
            this.btnsubir1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnsubir1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnsubir1.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnsubir1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnsubir1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnsubir1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsubir1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsubir1.ForeColor = System.Drawing.Color.White;
            this.btnsubir1.Image = global::Comun.Properties.Resources.mover_arriba;
            this.btnsubir1.Location = new System.Drawing.Point(134, 9);
            this.btnsubir1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnsubir1.Name = "btnsubir1";
            this.btnsubir1.Size = new System.Drawing.Size(40, 40);
            this.btnsubir1.TabIndex = 129;
            this.btnsubir1.ToolTip = "Subir";
            this.btnsubir1.UseVisualStyleBackColor = false;
            this.btnsubir1.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 120;
            this.label2.Text = "Campos a Exportar";
            // 
            // lbxSeleccionadas
            // 
            this.lbxSeleccionadas.FormattingEnabled = true;
            this.lbxSeleccionadas.Location = new System.Drawing.Point(3, 65);
            this.lbxSeleccionadas.Name = "lbxSeleccionadas";
            this.lbxSeleccionadas.Size = new System.Drawing.Size(223, 316);
            this.lbxSeleccionadas.TabIndex = 119;
            this.lbxSeleccionadas.DoubleClick += new System.EventHandler(this.btnIzq_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Controls.Add(this.btnConfiguracion);
            this.pnldisponibles.Controls.Add(this.cmbSeleccionTabla);
            this.pnldisponibles.Controls.Add(this.lbxColumnas);
            this.pnldisponibles.Controls.Add(this.label1);
            this.pnldisponibles.Location = new System.Drawing.Point(7, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(227, 381);
            this.pnldisponibles.TabIndex = 126;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(185, 0);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.TabIndex = 132;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // cmbSeleccionTabla
            // 
            this.cmbSeleccionTabla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeleccionTabla.FormattingEnabled = true;
            this.cmbSeleccionTabla.Location = new System.Drawing.Point(3, 25);
            this.cmbSeleccionTabla.Name = "cmbSeleccionTabla";
            this.cmbSeleccionTabla.Size = new System.Drawing.Size(218, 21);
            this.cmbSeleccionTabla.TabIndex = 127;
            this.cmbSeleccionTabla.SelectedIndexChanged += new System.EventHandler(this.cmbSeleccionTabla_SelectedIndexChanged);
            // 
            // lbxColumnas
            // 
            this.lbxColumnas.FormattingEnabled = true;
            this.lbxColumnas.Location = new System.Drawing.Point(3, 65);
            this.lbxColumnas.Name = "lbxColumnas";
            this.lbxColumnas.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxColumnas.Size = new System.Drawing.Size(223, 316);
            this.lbxColumnas.TabIndex = 129;
            this.lbxColumnas.DoubleClick += new System.EventHandler(this.btnDer_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 13);
            this.label1.TabIndex = 128;
            this.label1.Text = "Seleccionar campos disponibles en:";
            // 
            // lblSeleccionTabla
            // 
            this.lblSeleccionTabla.AutoSize = true;
            this.lblSeleccionTabla.Location = new System.Drawing.Point(-14, -21);
            this.lblSeleccionTabla.Name = "lblSeleccionTabla";
            this.lblSeleccionTabla.Size = new System.Drawing.Size(176, 13);
            this.lblSeleccionTabla.TabIndex = 114;
            this.lblSeleccionTabla.Text = "Seleccionar campos disponibles en:";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.btnCancelar);
            this.panel4.Controls.Add(this.btnAceptar);
            this.panel4.Controls.Add(this.btnPermisos);
            this.panel4.Location = new System.Drawing.Point(5, 454);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(581, 66);
            this.panel4.TabIndex = 121;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(297, 13);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(204, 13);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnPermisos
            // 
            this.btnPermisos.Appearance.Options.UseTextOptions = true;
            this.btnPermisos.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPermisos.Location = new System.Drawing.Point(0, 13);
            this.btnPermisos.LookAndFeel.SkinName = "WelleToBotones";
            this.btnPermisos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPermisos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnPermisos.Name = "btnPermisos";
            this.btnPermisos.Size = new System.Drawing.Size(90, 40);
            this.btnPermisos.TabIndex = 8;
            this.btnPermisos.Text = "Permisos";
            this.btnPermisos.Click += new System.EventHandler(this.btnPermisos_Click);
            // 
            // frmExportarExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(588, 520);
            this.ControlBox = false;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.pnlprincipal);
            this.Controls.Add(this.pnltitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmExportarExcel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exportar a Excel";
            this.Load += new System.EventHandler(this.frmExportarExcel_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExportarExcel_KeyDown);
            this.pnltitulo.ResumeLayout(false);
            this.pnltitulo.PerformLayout();
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel pnltitulo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtnombre;
        private System.Windows.Forms.Panel pnlprincipal;
        private System.Windows.Forms.Panel pnlseleccionados;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lbxSeleccionadas;
        private System.Windows.Forms.Panel pnldisponibles;
        private System.Windows.Forms.ComboBox cmbSeleccionTabla;
        private System.Windows.Forms.ListBox lbxColumnas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSeleccionTabla;
        private System.Windows.Forms.Panel panel4;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.IxraLix.DaltaVia btnPermisos;
        private Controles.IxraLix.DaltaVia_WinForms btnsubir1;
        private Controles.IxraLix.DaltaVia_WinForms btnbajar;
        private Controles.IxraLix.DaltaVia_WinForms btnizq;
        private Controles.IxraLix.DaltaVia_WinForms btnder;
        private Controles.IxraLix.DaltaVia_WinForms btntodosizq;
        private Controles.IxraLix.DaltaVia_WinForms btndertodos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox btnConfiguracion;

    }
}
