namespace Comun.Configuracion
{
    partial class IfrmConfig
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
            this.CustomContainer = new System.Windows.Forms.Panel();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCopiarEnlace = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnVistaPrevia = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnConfigAdicional = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.lblSeleccionadas = new System.Windows.Forms.Label();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.lbxSeleccionadas = new System.Windows.Forms.ListBox();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.lbxDisponibles = new System.Windows.Forms.ListBox();
            this.lblDisponibles = new System.Windows.Forms.Label();
            this.BasicContainer = new System.Windows.Forms.Panel();
            this.pnlprincipal = new Controles.IxraLix.MNPanel();
            this.pnlBotones.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.SuspendLayout();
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
            this.lblSeleccionTabla.Location = new System.Drawing.Point(0, 0);
            this.lblSeleccionTabla.Name = "lblSeleccionTabla";
            this.lblSeleccionTabla.Size = new System.Drawing.Size(176, 13);
            this.lblSeleccionTabla.TabIndex = 0;
            this.lblSeleccionTabla.Text = "Seleccionar campos disponibles en:";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCopiarEnlace);
            this.pnlBotones.Controls.Add(this.btnVistaPrevia);
            this.pnlBotones.Controls.Add(this.btnConfigAdicional);
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 357);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(594, 56);
            this.pnlBotones.TabIndex = 141;
            // 
            // btnCopiarEnlace
            // 
            this.btnCopiarEnlace.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCopiarEnlace.FlatAppearance.BorderSize = 0;
            this.btnCopiarEnlace.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCopiarEnlace.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCopiarEnlace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopiarEnlace.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopiarEnlace.ForeColor = System.Drawing.Color.White;
            this.btnCopiarEnlace.Location = new System.Drawing.Point(449, 7);
            this.btnCopiarEnlace.Name = "btnCopiarEnlace";
            this.btnCopiarEnlace.Size = new System.Drawing.Size(90, 40);
            this.btnCopiarEnlace.TabIndex = 148;
            this.btnCopiarEnlace.Text = "&CopiarEnlace";
            this.btnCopiarEnlace.UseVisualStyleBackColor = false;
            this.btnCopiarEnlace.Visible = false;
            this.btnCopiarEnlace.Click += new System.EventHandler(this.btnCopiarEnlace_Click);
            // 
            // btnVistaPrevia
            // 
            this.btnVistaPrevia.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnVistaPrevia.FlatAppearance.BorderSize = 0;
            this.btnVistaPrevia.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnVistaPrevia.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnVistaPrevia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVistaPrevia.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVistaPrevia.ForeColor = System.Drawing.Color.White;
            this.btnVistaPrevia.Location = new System.Drawing.Point(353, 7);
            this.btnVistaPrevia.Name = "btnVistaPrevia";
            this.btnVistaPrevia.Size = new System.Drawing.Size(90, 40);
            this.btnVistaPrevia.TabIndex = 147;
            this.btnVistaPrevia.Text = "&Vista Previa";
            this.btnVistaPrevia.UseVisualStyleBackColor = false;
            this.btnVistaPrevia.Visible = false;
            this.btnVistaPrevia.Click += new System.EventHandler(this.btnVistaPrevia_Click);
            // 
            // btnConfigAdicional
            // 
            this.btnConfigAdicional.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnConfigAdicional.FlatAppearance.BorderSize = 0;
            this.btnConfigAdicional.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnConfigAdicional.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnConfigAdicional.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigAdicional.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigAdicional.ForeColor = System.Drawing.Color.White;
            this.btnConfigAdicional.Location = new System.Drawing.Point(13, 7);
            this.btnConfigAdicional.Name = "btnConfigAdicional";
            this.btnConfigAdicional.Size = new System.Drawing.Size(90, 40);
            this.btnConfigAdicional.TabIndex = 144;
            this.btnConfigAdicional.Text = "&Pestañas Personalizadas";
            this.btnConfigAdicional.UseVisualStyleBackColor = false;
            this.btnConfigAdicional.Visible = false;
            this.btnConfigAdicional.Click += new System.EventHandler(this.mnPesPersonalizadas_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(257, 7);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 143;
            this.btnSalir.Text = "&Cancelar";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(161, 7);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 142;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnIzq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = global::Comun.Properties.Resources.izquierda;
            this.btnIzq.Location = new System.Drawing.Point(265, 125);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 3;
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnDerTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Image = global::Comun.Properties.Resources.todo_derecha;
            this.btnDerTodos.Location = new System.Drawing.Point(265, 196);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 4;
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.lblSeleccionadas);
            this.pnlseleccionados.Controls.Add(this.btnBajar);
            this.pnlseleccionados.Controls.Add(this.btnSubir);
            this.pnlseleccionados.Controls.Add(this.lbxSeleccionadas);
            this.pnlseleccionados.Location = new System.Drawing.Point(335, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(230, 333);
            this.pnlseleccionados.TabIndex = 6;
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.lblSeleccionadas.Size = new System.Drawing.Size(48, 13);
            this.lblSeleccionadas.TabIndex = 0;
            this.lblSeleccionadas.Text = "activos";
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Comun.Properties.Resources.mover_abajo;
            this.btnBajar.Location = new System.Drawing.Point(178, 2);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(40, 40);
            this.btnBajar.TabIndex = 2;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Comun.Properties.Resources.mover_arriba;
            this.btnSubir.Location = new System.Drawing.Point(135, 2);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(40, 40);
            this.btnSubir.TabIndex = 1;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // lbxSeleccionadas
            // 
            this.lbxSeleccionadas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxSeleccionadas.FormattingEnabled = true;
            this.lbxSeleccionadas.Location = new System.Drawing.Point(12, 45);
            this.lbxSeleccionadas.Name = "lbxSeleccionadas";
            this.lbxSeleccionadas.Size = new System.Drawing.Size(207, 251);
            this.lbxSeleccionadas.TabIndex = 3;
            this.lbxSeleccionadas.SelectedIndexChanged += new System.EventHandler(this.lbxSeleccionadas_SelectedIndexChanged);
            this.lbxSeleccionadas.DoubleClick += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnIzqTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Image = global::Comun.Properties.Resources.todo_izquierda;
            this.btnIzqTodos.Location = new System.Drawing.Point(265, 256);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 5;
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnDer
            // 
            this.btnDer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnDer.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = global::Comun.Properties.Resources.derecha;
            this.btnDer.Location = new System.Drawing.Point(265, 67);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 2;
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.lbxDisponibles);
            this.pnldisponibles.Controls.Add(this.lblDisponibles);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(230, 333);
            this.pnldisponibles.TabIndex = 1;
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(12, 301);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(206, 23);
            this.btnOrdAlfabDisp.TabIndex = 2;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.Click += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // lbxDisponibles
            // 
            this.lbxDisponibles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxDisponibles.FormattingEnabled = true;
            this.lbxDisponibles.Location = new System.Drawing.Point(12, 45);
            this.lbxDisponibles.Name = "lbxDisponibles";
            this.lbxDisponibles.Size = new System.Drawing.Size(206, 251);
            this.lbxDisponibles.Sorted = true;
            this.lbxDisponibles.TabIndex = 1;
            this.lbxDisponibles.DoubleClick += new System.EventHandler(this.btnDer_Click);
            // 
            // lblDisponibles
            // 
            this.lblDisponibles.AutoSize = true;
            this.lblDisponibles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisponibles.Location = new System.Drawing.Point(9, 12);
            this.lblDisponibles.Name = "lblDisponibles";
            this.lblDisponibles.Size = new System.Drawing.Size(70, 13);
            this.lblDisponibles.TabIndex = 0;
            this.lblDisponibles.Text = "disponibles";
            // 
            // BasicContainer
            // 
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
            // pnlprincipal
            // 
            this.pnlprincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.BasicContainer);
            this.pnlprincipal.Controls.Add(this.CustomContainer);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(13, 12);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(569, 339);
            this.pnlprincipal.TabIndex = 0;
            // 
            // IfrmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(594, 413);
            this.Controls.Add(this.pnlprincipal);
            this.Controls.Add(this.pnlBotones);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IfrmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.IfrmConfig_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.BasicContainer.ResumeLayout(false);
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel CustomContainer;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnConfigAdicional;
        private Controles.IxraLix.DaltaVia_WinForms btnCopiarEnlace;
        private Controles.IxraLix.DaltaVia_WinForms btnVistaPrevia;
        public System.Windows.Forms.Panel BasicContainer;
        private System.Windows.Forms.Panel pnldisponibles;
        private System.Windows.Forms.Button btnOrdAlfabDisp;
        private System.Windows.Forms.ListBox lbxDisponibles;
        protected System.Windows.Forms.Label lblDisponibles;
        public Controles.IxraLix.DaltaVia_WinForms btnDer;
        public Controles.IxraLix.DaltaVia_WinForms btnIzqTodos;
        private System.Windows.Forms.Panel pnlseleccionados;
        private System.Windows.Forms.Button btnOrdAlfabSel;
        protected System.Windows.Forms.Label lblSeleccionadas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        private System.Windows.Forms.ListBox lbxSeleccionadas;
        public Controles.IxraLix.DaltaVia_WinForms btnDerTodos;
        public Controles.IxraLix.DaltaVia_WinForms btnIzq;
        public Controles.IxraLix.MNPanel pnlprincipal;
        public System.Windows.Forms.Label lblSeleccionTabla;
    }
}
