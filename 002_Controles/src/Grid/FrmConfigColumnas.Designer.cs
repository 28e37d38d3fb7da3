namespace Controles.Grid {
    partial class frmConfigColumnas {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigColumnas));
            this.lbxDisponibles = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbxSeleccionadas = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSalir = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlDock = new System.Windows.Forms.Panel();
            this.pnlSelecionados = new System.Windows.Forms.Panel();
            this.btnBajarTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubirTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlDock.SuspendLayout();
            this.pnlSelecionados.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbxDisponibles
            // 
            this.lbxDisponibles.FormattingEnabled = true;
            this.lbxDisponibles.Location = new System.Drawing.Point(14, 64);
            this.lbxDisponibles.Name = "lbxDisponibles";
            this.lbxDisponibles.Size = new System.Drawing.Size(203, 290);
            this.lbxDisponibles.TabIndex = 130;
            this.lbxDisponibles.DoubleClick += new System.EventHandler(this.lbxDisponibles_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 122;
            this.label2.Text = "Campos visibles";
            // 
            // lbxSeleccionadas
            // 
            this.lbxSeleccionadas.FormattingEnabled = true;
            this.lbxSeleccionadas.Location = new System.Drawing.Point(12, 65);
            this.lbxSeleccionadas.Name = "lbxSeleccionadas";
            this.lbxSeleccionadas.Size = new System.Drawing.Size(282, 290);
            this.lbxSeleccionadas.TabIndex = 121;
            this.lbxSeleccionadas.DoubleClick += new System.EventHandler(this.lbxSeleccionadas_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 119;
            this.label1.Text = "Campos disponibles";
            // 
            // btnSalir
            // 
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(294, 6);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 132;
            this.btnSalir.Text = "Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAceptar.Location = new System.Drawing.Point(198, 6);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 133;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 418);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(638, 54);
            this.pnlBotones.TabIndex = 134;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlDock);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(10);
            this.pnlContenido.Size = new System.Drawing.Size(638, 418);
            this.pnlContenido.TabIndex = 135;
            // 
            // pnlDock
            // 
            this.pnlDock.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDock.Controls.Add(this.pnlSelecionados);
            this.pnlDock.Controls.Add(this.pnldisponibles);
            this.pnlDock.Controls.Add(this.btnIzqTodos);
            this.pnlDock.Controls.Add(this.btnDerTodos);
            this.pnlDock.Controls.Add(this.btnIzq);
            this.pnlDock.Controls.Add(this.btnDer);
            this.pnlDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDock.Location = new System.Drawing.Point(10, 10);
            this.pnlDock.Name = "pnlDock";
            this.pnlDock.Size = new System.Drawing.Size(618, 398);
            this.pnlDock.TabIndex = 136;
            // 
            // pnlSelecionados
            // 
            this.pnlSelecionados.Controls.Add(this.btnBajarTodo);
            this.pnlSelecionados.Controls.Add(this.btnSubirTodo);
            this.pnlSelecionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlSelecionados.Controls.Add(this.lbxSeleccionadas);
            this.pnlSelecionados.Controls.Add(this.label2);
            this.pnlSelecionados.Controls.Add(this.btnBajar);
            this.pnlSelecionados.Controls.Add(this.btnSubir);
            this.pnlSelecionados.Location = new System.Drawing.Point(312, 0);
            this.pnlSelecionados.Name = "pnlSelecionados";
            this.pnlSelecionados.Size = new System.Drawing.Size(306, 393);
            this.pnlSelecionados.TabIndex = 137;
            // 
            // btnBajarTodo
            // 
            this.btnBajarTodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajarTodo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajarTodo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Claro;
            this.btnBajarTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajarTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajarTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajarTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajarTodo.ForeColor = System.Drawing.Color.White;
            this.btnBajarTodo.Image = ((System.Drawing.Image)(resources.GetObject("btnBajarTodo.Image")));
            this.btnBajarTodo.Location = new System.Drawing.Point(254, 12);
            this.btnBajarTodo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajarTodo.Name = "btnBajarTodo";
            this.btnBajarTodo.Size = new System.Drawing.Size(40, 40);
            this.btnBajarTodo.TabIndex = 140;
            this.btnBajarTodo.UseVisualStyleBackColor = false;
            this.btnBajarTodo.Click += new System.EventHandler(this.btnBajarTodo_Click);
            // 
            // btnSubirTodo
            // 
            this.btnSubirTodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubirTodo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubirTodo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Claro;
            this.btnSubirTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubirTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubirTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubirTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubirTodo.ForeColor = System.Drawing.Color.White;
            this.btnSubirTodo.Image = ((System.Drawing.Image)(resources.GetObject("btnSubirTodo.Image")));
            this.btnSubirTodo.Location = new System.Drawing.Point(209, 12);
            this.btnSubirTodo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubirTodo.Name = "btnSubirTodo";
            this.btnSubirTodo.Size = new System.Drawing.Size(40, 40);
            this.btnSubirTodo.TabIndex = 139;
            this.btnSubirTodo.UseVisualStyleBackColor = false;
            this.btnSubirTodo.Click += new System.EventHandler(this.btnSubirTodo_Click);
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(12, 362);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(282, 23);
            this.btnOrdAlfabSel.TabIndex = 138;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.Click += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Controles.Properties.Resources.mover_abajo;
            this.btnBajar.Location = new System.Drawing.Point(152, 12);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(40, 40);
            this.btnBajar.TabIndex = 137;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Controles.Properties.Resources.mover_arriba;
            this.btnSubir.Location = new System.Drawing.Point(109, 12);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(40, 40);
            this.btnSubir.TabIndex = 136;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.lbxDisponibles);
            this.pnldisponibles.Controls.Add(this.label1);
            this.pnldisponibles.Location = new System.Drawing.Point(0, 2);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(227, 393);
            this.pnldisponibles.TabIndex = 136;
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(14, 360);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(203, 23);
            this.btnOrdAlfabDisp.TabIndex = 137;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.Click += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Image = global::Controles.Properties.Resources.todo_izquierda;
            this.btnIzqTodos.Location = new System.Drawing.Point(250, 301);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 135;
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Image = global::Controles.Properties.Resources.todo_derecha;
            this.btnDerTodos.Location = new System.Drawing.Point(250, 246);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 134;
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = global::Controles.Properties.Resources.mover_izquierda;
            this.btnIzq.Location = new System.Drawing.Point(250, 139);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 133;
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnDer
            // 
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = global::Controles.Properties.Resources.mover_derecha;
            this.btnDer.Location = new System.Drawing.Point(250, 82);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 132;
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // frmConfigColumnas
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(638, 472);
            this.ControlBox = false;
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmConfigColumnas";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar campos de la rejilla ";
            this.Load += new System.EventHandler(this.frmConfigColumnas_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlDock.ResumeLayout(false);
            this.pnlSelecionados.ResumeLayout(false);
            this.pnlSelecionados.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbxDisponibles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lbxSeleccionadas;
        private System.Windows.Forms.Label label1;
        private Controles.IxraLix.DaltaVia btnSalir;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlDock;
        private Controles.IxraLix.DaltaVia_WinForms btnIzqTodos;
        private Controles.IxraLix.DaltaVia_WinForms btnDerTodos;
        private Controles.IxraLix.DaltaVia_WinForms btnIzq;
        private Controles.IxraLix.DaltaVia_WinForms btnDer;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        private System.Windows.Forms.Panel pnldisponibles;
        private System.Windows.Forms.Panel pnlSelecionados;
        private System.Windows.Forms.Button btnOrdAlfabDisp;
        private System.Windows.Forms.Button btnOrdAlfabSel;
        private Controles.IxraLix.DaltaVia_WinForms btnSubirTodo;
        private Controles.IxraLix.DaltaVia_WinForms btnBajarTodo;
    }
}
