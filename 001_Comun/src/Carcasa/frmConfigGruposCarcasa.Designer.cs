namespace Comun.Carcasa
{
    partial class frmConfigGruposCarcasa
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigGruposCarcasa));
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.CustomContainer = new System.Windows.Forms.Panel();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.lblSeleccionadas = new System.Windows.Forms.Label();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.lblDisponibles = new System.Windows.Forms.Label();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.arbolDisponibles = new Controles.IxraLix.MNTreeView();
            this.BasicContainer = new System.Windows.Forms.Panel();
            this.btnAñadirComoGrupo = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.btnNuevoGrupo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajarTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubirTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.arbolSeleccionados = new Controles.IxraLix.MNTreeView();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuGrupos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNuevoSubgrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificarEtiqueta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEliminarGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotones.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.mnuGrupos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(204, 7);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 142;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 357);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(594, 56);
            this.pnlBotones.TabIndex = 143;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(300, 7);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 143;
            this.btnSalir.Text = "&Cancelar";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // CustomContainer
            // 
            this.CustomContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomContainer.Location = new System.Drawing.Point(0, 0);
            this.CustomContainer.MaximumSize = new System.Drawing.Size(0, 65);
            this.CustomContainer.Name = "CustomContainer";
            this.CustomContainer.Size = new System.Drawing.Size(569, 0);
            this.CustomContainer.TabIndex = 7;
            this.CustomContainer.Visible = false;
            // 
            // lblSeleccionTabla
            // 
            this.lblSeleccionTabla.AutoSize = true;
            this.lblSeleccionTabla.Location = new System.Drawing.Point(-14, -21);
            this.lblSeleccionTabla.Name = "lblSeleccionTabla";
            this.lblSeleccionTabla.Size = new System.Drawing.Size(176, 13);
            this.lblSeleccionTabla.TabIndex = 0;
            this.lblSeleccionTabla.Text = "Seleccionar campos disponibles en:";
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDerTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Image = ((System.Drawing.Image)(resources.GetObject("btnDerTodos.Image")));
            this.btnDerTodos.Location = new System.Drawing.Point(265, 219);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnDerTodos, "Añadir todo");
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = ((System.Drawing.Image)(resources.GetObject("btnIzq.Image")));
            this.btnIzq.Location = new System.Drawing.Point(265, 137);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnIzq, "Quitar");
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(11, 301);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(207, 23);
            this.btnOrdAlfabSel.TabIndex = 4;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.Click += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // lblSeleccionadas
            // 
            this.lblSeleccionadas.AutoSize = true;
            this.lblSeleccionadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeleccionadas.Location = new System.Drawing.Point(9, 12);
            this.lblSeleccionadas.Name = "lblSeleccionadas";
            this.lblSeleccionadas.Size = new System.Drawing.Size(94, 13);
            this.lblSeleccionadas.TabIndex = 0;
            this.lblSeleccionadas.Text = "Grupos Visibles";
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzqTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Image = ((System.Drawing.Image)(resources.GetObject("btnIzqTodos.Image")));
            this.btnIzqTodos.Location = new System.Drawing.Point(265, 268);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnIzqTodos, "Quitar todo");
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = ((System.Drawing.Image)(resources.GetObject("btnBajar.Image")));
            this.btnBajar.Location = new System.Drawing.Point(151, 10);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(20, 20);
            this.btnBajar.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnBajar, "Bajar");
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = ((System.Drawing.Image)(resources.GetObject("btnSubir.Image")));
            this.btnSubir.Location = new System.Drawing.Point(128, 10);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(20, 20);
            this.btnSubir.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSubir, "Subir");
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // btnDer
            // 
            this.btnDer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDer.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = ((System.Drawing.Image)(resources.GetObject("btnDer.Image")));
            this.btnDer.Location = new System.Drawing.Point(265, 88);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDer, "Añadir a grupo");
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(12, 301);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(206, 23);
            this.btnOrdAlfabDisp.TabIndex = 2;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.Click += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // lblDisponibles
            // 
            this.lblDisponibles.AutoSize = true;
            this.lblDisponibles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisponibles.Location = new System.Drawing.Point(9, 12);
            this.lblDisponibles.Name = "lblDisponibles";
            this.lblDisponibles.Size = new System.Drawing.Size(123, 13);
            this.lblDisponibles.TabIndex = 0;
            this.lblDisponibles.Text = "Módulos Disponibles";
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnldisponibles.Controls.Add(this.arbolDisponibles);
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.lblDisponibles);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(230, 333);
            this.pnldisponibles.TabIndex = 1;
            // 
            // arbolDisponibles
            // 
            this.arbolDisponibles.ClaveRegistro = "devenv\\Form\\mnTreeView1";
            this.arbolDisponibles.FullPathSelect = false;
            this.arbolDisponibles.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.Ninguno;
            this.arbolDisponibles.HideSelection = false;
            this.arbolDisponibles.Location = new System.Drawing.Point(12, 45);
            this.arbolDisponibles.Name = "arbolDisponibles";
            this.arbolDisponibles.Size = new System.Drawing.Size(207, 251);
            this.arbolDisponibles.TabIndex = 6;
            // 
            // BasicContainer
            // 
            this.BasicContainer.Controls.Add(this.btnAñadirComoGrupo);
            this.BasicContainer.Controls.Add(this.pnldisponibles);
            this.BasicContainer.Controls.Add(this.btnDer);
            this.BasicContainer.Controls.Add(this.btnIzqTodos);
            this.BasicContainer.Controls.Add(this.pnlseleccionados);
            this.BasicContainer.Controls.Add(this.btnDerTodos);
            this.BasicContainer.Controls.Add(this.btnIzq);
            this.BasicContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BasicContainer.Location = new System.Drawing.Point(0, 0);
            this.BasicContainer.Name = "BasicContainer";
            this.BasicContainer.Size = new System.Drawing.Size(569, 339);
            this.BasicContainer.TabIndex = 8;
            // 
            // btnAñadirComoGrupo
            // 
            this.btnAñadirComoGrupo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAñadirComoGrupo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnAñadirComoGrupo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnAñadirComoGrupo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAñadirComoGrupo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnAñadirComoGrupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAñadirComoGrupo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAñadirComoGrupo.ForeColor = System.Drawing.Color.White;
            this.btnAñadirComoGrupo.Image = global::Comun.Properties.Resources.configGruposCarcasa;
            this.btnAñadirComoGrupo.Location = new System.Drawing.Point(265, 39);
            this.btnAñadirComoGrupo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAñadirComoGrupo.Name = "btnAñadirComoGrupo";
            this.btnAñadirComoGrupo.Size = new System.Drawing.Size(40, 40);
            this.btnAñadirComoGrupo.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnAñadirComoGrupo, "Añadir como grupo");
            this.btnAñadirComoGrupo.UseVisualStyleBackColor = false;
            this.btnAñadirComoGrupo.Click += new System.EventHandler(this.btnAñadirComoGrupo_Click);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlseleccionados.Controls.Add(this.btnNuevoGrupo);
            this.pnlseleccionados.Controls.Add(this.btnBajarTodo);
            this.pnlseleccionados.Controls.Add(this.btnSubirTodo);
            this.pnlseleccionados.Controls.Add(this.arbolSeleccionados);
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.lblSeleccionadas);
            this.pnlseleccionados.Controls.Add(this.btnBajar);
            this.pnlseleccionados.Controls.Add(this.btnSubir);
            this.pnlseleccionados.Location = new System.Drawing.Point(335, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(230, 333);
            this.pnlseleccionados.TabIndex = 6;
            // 
            // btnNuevoGrupo
            // 
            this.btnNuevoGrupo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnNuevoGrupo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnNuevoGrupo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnNuevoGrupo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnNuevoGrupo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnNuevoGrupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevoGrupo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevoGrupo.ForeColor = System.Drawing.Color.White;
            this.btnNuevoGrupo.Image = global::Comun.Properties.Resources.crearGruposCarcasa;
            this.btnNuevoGrupo.Location = new System.Drawing.Point(105, 10);
            this.btnNuevoGrupo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnNuevoGrupo.Name = "btnNuevoGrupo";
            this.btnNuevoGrupo.Size = new System.Drawing.Size(20, 20);
            this.btnNuevoGrupo.TabIndex = 143;
            this.toolTip1.SetToolTip(this.btnNuevoGrupo, "Nuevo Grupo");
            this.btnNuevoGrupo.UseVisualStyleBackColor = false;
            this.btnNuevoGrupo.Click += new System.EventHandler(this.btnNuevoGrupo_Click);
            // 
            // btnBajarTodo
            // 
            this.btnBajarTodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajarTodo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajarTodo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnBajarTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajarTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajarTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajarTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajarTodo.ForeColor = System.Drawing.Color.White;
            this.btnBajarTodo.Image = ((System.Drawing.Image)(resources.GetObject("btnBajarTodo.Image")));
            this.btnBajarTodo.Location = new System.Drawing.Point(198, 10);
            this.btnBajarTodo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajarTodo.Name = "btnBajarTodo";
            this.btnBajarTodo.Size = new System.Drawing.Size(20, 20);
            this.btnBajarTodo.TabIndex = 142;
            this.toolTip1.SetToolTip(this.btnBajarTodo, "Bajar todo");
            this.btnBajarTodo.UseVisualStyleBackColor = false;
            this.btnBajarTodo.Click += new System.EventHandler(this.btnBajarTodo_Click);
            // 
            // btnSubirTodo
            // 
            this.btnSubirTodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubirTodo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubirTodo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnSubirTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubirTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubirTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubirTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubirTodo.ForeColor = System.Drawing.Color.White;
            this.btnSubirTodo.Image = ((System.Drawing.Image)(resources.GetObject("btnSubirTodo.Image")));
            this.btnSubirTodo.Location = new System.Drawing.Point(175, 10);
            this.btnSubirTodo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubirTodo.Name = "btnSubirTodo";
            this.btnSubirTodo.Size = new System.Drawing.Size(20, 20);
            this.btnSubirTodo.TabIndex = 141;
            this.toolTip1.SetToolTip(this.btnSubirTodo, "Subir todo");
            this.btnSubirTodo.UseVisualStyleBackColor = false;
            this.btnSubirTodo.Click += new System.EventHandler(this.btnSubirTodo_Click);
            // 
            // arbolSeleccionados
            // 
            this.arbolSeleccionados.ClaveRegistro = "devenv\\Form\\mnTreeView1";
            this.arbolSeleccionados.FullPathSelect = false;
            this.arbolSeleccionados.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.Ninguno;
            this.arbolSeleccionados.HideSelection = false;
            this.arbolSeleccionados.Location = new System.Drawing.Point(12, 45);
            this.arbolSeleccionados.Name = "arbolSeleccionados";
            this.arbolSeleccionados.Size = new System.Drawing.Size(207, 251);
            this.arbolSeleccionados.TabIndex = 5;
            this.arbolSeleccionados.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.arbolSeleccionados_AfterLabelEdit);
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.BasicContainer);
            this.pnlprincipal.Controls.Add(this.CustomContainer);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(13, 6);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(569, 339);
            this.pnlprincipal.TabIndex = 142;
            // 
            // mnuGrupos
            // 
            this.mnuGrupos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNuevoSubgrupo,
            this.mnuModificarEtiqueta,
            this.mnuEliminarGrupo});
            this.mnuGrupos.Name = "mnuGrupos";
            this.mnuGrupos.Size = new System.Drawing.Size(172, 92);
            this.mnuGrupos.Opening += new System.ComponentModel.CancelEventHandler(this.mnuGrupos_Opening);
            // 
            // mnuNuevoSubgrupo
            // 
            this.mnuNuevoSubgrupo.Name = "mnuNuevoSubgrupo";
            this.mnuNuevoSubgrupo.Size = new System.Drawing.Size(171, 22);
            this.mnuNuevoSubgrupo.Text = "Nuevo Subgrupo";
            this.mnuNuevoSubgrupo.Click += new System.EventHandler(this.mnuNuevoSubgrupo_Click);
            // 
            // mnuModificarEtiqueta
            // 
            this.mnuModificarEtiqueta.Name = "mnuModificarEtiqueta";
            this.mnuModificarEtiqueta.Size = new System.Drawing.Size(171, 22);
            this.mnuModificarEtiqueta.Text = "Modificar Etiqueta";
            this.mnuModificarEtiqueta.Click += new System.EventHandler(this.mnuModificarEtiqueta_Click);
            // 
            // mnuEliminarGrupo
            // 
            this.mnuEliminarGrupo.Name = "mnuEliminarGrupo";
            this.mnuEliminarGrupo.Size = new System.Drawing.Size(171, 22);
            this.mnuEliminarGrupo.Text = "Eliminar Grupo";
            this.mnuEliminarGrupo.Click += new System.EventHandler(this.mnuEliminarGrupo_Click);
            // 
            // frmConfigGruposCarcasa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 413);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlprincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigGruposCarcasa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Grupos";
            this.Load += new System.EventHandler(this.frmConfigCarcasa_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.BasicContainer.ResumeLayout(false);
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.mnuGrupos.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        public System.Windows.Forms.Panel CustomContainer;
        private System.Windows.Forms.Label lblSeleccionTabla;
        public Controles.IxraLix.DaltaVia_WinForms btnDerTodos;
        public Controles.IxraLix.DaltaVia_WinForms btnIzq;
        private System.Windows.Forms.Button btnOrdAlfabSel;
        protected System.Windows.Forms.Label lblSeleccionadas;
        public Controles.IxraLix.DaltaVia_WinForms btnIzqTodos;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        public Controles.IxraLix.DaltaVia_WinForms btnDer;
        private System.Windows.Forms.Button btnOrdAlfabDisp;
        protected System.Windows.Forms.Label lblDisponibles;
        private System.Windows.Forms.Panel pnldisponibles;
        public System.Windows.Forms.Panel BasicContainer;
        private System.Windows.Forms.Panel pnlseleccionados;
        public System.Windows.Forms.Panel pnlprincipal;
        private Controles.IxraLix.MNTreeView arbolDisponibles;
        private Controles.IxraLix.MNTreeView arbolSeleccionados;
        private Controles.IxraLix.DaltaVia_WinForms btnBajarTodo;
        private Controles.IxraLix.DaltaVia_WinForms btnSubirTodo;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.IxraLix.DaltaVia_WinForms btnNuevoGrupo;
        private System.Windows.Forms.ContextMenuStrip mnuGrupos;
        private System.Windows.Forms.ToolStripMenuItem mnuNuevoSubgrupo;
        private System.Windows.Forms.ToolStripMenuItem mnuModificarEtiqueta;
        private System.Windows.Forms.ToolStripMenuItem mnuEliminarGrupo;
        public Controles.IxraLix.DaltaVia_WinForms btnAñadirComoGrupo;
    }
}
