namespace Comun.CloudClienteServidor.Interno
{
	partial class frmListadoEmpresas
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnlContenido = new System.Windows.Forms.Panel();
			this.grid = new Controles.IxraLix.GarraNix();
			this.pnlBotones = new System.Windows.Forms.Panel();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnLicencia = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnUsuarios = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnMigraciones = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCopiasSeguridad = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnOpciones = new Controles.IxraLix.DaltaVia_WinForms();
			this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip();
			this.mnuCrearUsu = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEliminar = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReiniciarOneDrive = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCorreoActivacion = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActualizar19_6_3_0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActualizar19_9_3_0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActualizar19_10_3_0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActualizarVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLogsWeb = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlContenido.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlBotones.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.mnuOpciones.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContenido
			// 
			this.pnlContenido.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlContenido.BackColor = System.Drawing.Color.White;
			this.pnlContenido.Controls.Add(this.grid);
			this.pnlContenido.Location = new System.Drawing.Point(13, 13);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new System.Drawing.Size(909, 329);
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
			this.grid.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.grid.Columnas = null;
			this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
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
			this.grid.Location = new System.Drawing.Point(0, 0);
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
			this.grid.Size = new System.Drawing.Size(909, 329);
			this.grid.StandardTab = true;
			this.grid.TabIndex = 0;
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			// 
			// pnlBotones
			// 
			this.pnlBotones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlBotones.Controls.Add(this.btnCancelar);
			this.pnlBotones.Controls.Add(this.flowLayoutPanel1);
			this.pnlBotones.Location = new System.Drawing.Point(13, 349);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(909, 50);
			this.pnlBotones.TabIndex = 1;
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnCancelar.FlatAppearance.BorderSize = 0;
			this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(819, 5);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 40);
			this.btnCancelar.TabIndex = 1;
			this.btnCancelar.Text = "&Salir";
			this.btnCancelar.UseVisualStyleBackColor = false;
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.Controls.Add(this.btnAltas);
			this.flowLayoutPanel1.Controls.Add(this.btnLicencia);
			this.flowLayoutPanel1.Controls.Add(this.btnUsuarios);
			this.flowLayoutPanel1.Controls.Add(this.btnMigraciones);
			this.flowLayoutPanel1.Controls.Add(this.btnCopiasSeguridad);
			this.flowLayoutPanel1.Controls.Add(this.btnOpciones);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(788, 50);
			this.flowLayoutPanel1.TabIndex = 0;
			// 
			// btnAltas
			// 
			this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAltas.FlatAppearance.BorderSize = 0;
			this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAltas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAltas.ForeColor = System.Drawing.Color.White;
			this.btnAltas.Location = new System.Drawing.Point(0, 5);
			this.btnAltas.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
			this.btnAltas.Name = "btnAltas";
			this.btnAltas.Size = new System.Drawing.Size(90, 40);
			this.btnAltas.TabIndex = 0;
			this.btnAltas.Text = "&Alta";
			this.btnAltas.UseVisualStyleBackColor = false;
			this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
			// 
			// btnLicencia
			// 
			this.btnLicencia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnLicencia.FlatAppearance.BorderSize = 0;
			this.btnLicencia.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnLicencia.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnLicencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLicencia.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLicencia.ForeColor = System.Drawing.Color.White;
			this.btnLicencia.Location = new System.Drawing.Point(95, 5);
			this.btnLicencia.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
			this.btnLicencia.Name = "btnLicencia";
			this.btnLicencia.Size = new System.Drawing.Size(90, 40);
			this.btnLicencia.TabIndex = 2;
			this.btnLicencia.Text = "Gestión &Licencia";
			this.btnLicencia.UseVisualStyleBackColor = false;
			this.btnLicencia.Click += new System.EventHandler(this.btnLicencia_Click);
			// 
			// btnUsuarios
			// 
			this.btnUsuarios.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnUsuarios.FlatAppearance.BorderSize = 0;
			this.btnUsuarios.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnUsuarios.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnUsuarios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUsuarios.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUsuarios.ForeColor = System.Drawing.Color.White;
			this.btnUsuarios.Location = new System.Drawing.Point(190, 5);
			this.btnUsuarios.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
			this.btnUsuarios.Name = "btnUsuarios";
			this.btnUsuarios.Size = new System.Drawing.Size(90, 40);
			this.btnUsuarios.TabIndex = 3;
			this.btnUsuarios.Text = "Gestión &Usuarios";
			this.btnUsuarios.UseVisualStyleBackColor = false;
			this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
			// 
			// btnMigraciones
			// 
			this.btnMigraciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnMigraciones.FlatAppearance.BorderSize = 0;
			this.btnMigraciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnMigraciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnMigraciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMigraciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMigraciones.ForeColor = System.Drawing.Color.White;
			this.btnMigraciones.Location = new System.Drawing.Point(285, 5);
			this.btnMigraciones.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
			this.btnMigraciones.Name = "btnMigraciones";
			this.btnMigraciones.Size = new System.Drawing.Size(90, 40);
			this.btnMigraciones.TabIndex = 5;
			this.btnMigraciones.Text = "&Migraciones";
			this.btnMigraciones.UseVisualStyleBackColor = false;
			this.btnMigraciones.Click += new System.EventHandler(this.btnMigraciones_Click);
			// 
			// btnCopiasSeguridad
			// 
			this.btnCopiasSeguridad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnCopiasSeguridad.FlatAppearance.BorderSize = 0;
			this.btnCopiasSeguridad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnCopiasSeguridad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnCopiasSeguridad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCopiasSeguridad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCopiasSeguridad.ForeColor = System.Drawing.Color.White;
			this.btnCopiasSeguridad.Location = new System.Drawing.Point(380, 5);
			this.btnCopiasSeguridad.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
			this.btnCopiasSeguridad.Name = "btnCopiasSeguridad";
			this.btnCopiasSeguridad.Size = new System.Drawing.Size(90, 40);
			this.btnCopiasSeguridad.TabIndex = 7;
			this.btnCopiasSeguridad.Text = "&Copias Seguridad";
			this.btnCopiasSeguridad.UseVisualStyleBackColor = false;
			this.btnCopiasSeguridad.Click += new System.EventHandler(this.btnCopiasSeguridad_Click);
			// 
			// btnOpciones
			// 
			this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnOpciones.FlatAppearance.BorderSize = 0;
			this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpciones.ForeColor = System.Drawing.Color.White;
			this.btnOpciones.Location = new System.Drawing.Point(475, 5);
			this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
			this.btnOpciones.Name = "btnOpciones";
			this.btnOpciones.Size = new System.Drawing.Size(90, 40);
			this.btnOpciones.TabIndex = 6;
			this.btnOpciones.Text = "&Opciones";
			this.btnOpciones.UseVisualStyleBackColor = false;
			this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
			// 
			// mnuOpciones
			// 
			this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCrearUsu,
            this.mnuEliminar,
            this.mnuReiniciarOneDrive,
            this.mnuCorreoActivacion,
            this.mnuActualizar19_6_3_0,
            this.mnuActualizar19_9_3_0,
            this.mnuActualizar19_10_3_0,
            this.mnuActualizarVersion,
            this.mnuLogsWeb});
			this.mnuOpciones.Name = "mnuOpciones";
			this.mnuOpciones.Size = new System.Drawing.Size(307, 224);
			// 
			// mnuCrearUsu
			// 
			this.mnuCrearUsu.Name = "mnuCrearUsu";
			this.mnuCrearUsu.Size = new System.Drawing.Size(306, 22);
			this.mnuCrearUsu.Text = "Solicitar creación empresa";
			this.mnuCrearUsu.Click += new System.EventHandler(this.mnuCrearUsu_Click);
			// 
			// mnuEliminar
			// 
			this.mnuEliminar.Name = "mnuEliminar";
			this.mnuEliminar.Size = new System.Drawing.Size(306, 22);
			this.mnuEliminar.Text = "Eliminar cuenta";
			this.mnuEliminar.Click += new System.EventHandler(this.btnBaja_Click);
			// 
			// mnuReiniciarOneDrive
			// 
			this.mnuReiniciarOneDrive.Name = "mnuReiniciarOneDrive";
			this.mnuReiniciarOneDrive.Size = new System.Drawing.Size(306, 22);
			this.mnuReiniciarOneDrive.Text = "Cambiar cuenta de OneDrive/Doc. Separada";
			this.mnuReiniciarOneDrive.Click += new System.EventHandler(this.mnuReiniciarOneDrive_Click);
			// 
			// mnuCorreoActivacion
			// 
			this.mnuCorreoActivacion.Name = "mnuCorreoActivacion";
			this.mnuCorreoActivacion.Size = new System.Drawing.Size(306, 22);
			this.mnuCorreoActivacion.Text = "Reenviar correo activación";
			this.mnuCorreoActivacion.Click += new System.EventHandler(this.btnCorreoActivacion_Click);
			// 
			// mnuActualizar19_6_3_0
			// 
			this.mnuActualizar19_6_3_0.Name = "mnuActualizar19_6_3_0";
			this.mnuActualizar19_6_3_0.Size = new System.Drawing.Size(306, 22);
			this.mnuActualizar19_6_3_0.Text = "Actualizar a 19.6.3.0";
			this.mnuActualizar19_6_3_0.Click += new System.EventHandler(this.mnuActualizar19_6_3_0_Click);
			// 
			// mnuActualizar19_9_3_0
			// 
			this.mnuActualizar19_9_3_0.Name = "mnuActualizar19_9_3_0";
			this.mnuActualizar19_9_3_0.Size = new System.Drawing.Size(306, 22);
			this.mnuActualizar19_9_3_0.Text = "Actualizar a 19.9.3.0";
			this.mnuActualizar19_9_3_0.Click += new System.EventHandler(this.mnuActualizar19_9_3_0_Click);
			// 
			// mnuActualizar19_10_3_0
			// 
			this.mnuActualizar19_10_3_0.Name = "mnuActualizar19_10_3_0";
			this.mnuActualizar19_10_3_0.Size = new System.Drawing.Size(306, 22);
			this.mnuActualizar19_10_3_0.Text = "Actualizar a 19.10.3.0";
			this.mnuActualizar19_10_3_0.Click += new System.EventHandler(this.mnuActualizar19_10_3_0_Click);
			// 
			// mnuActualizarVersion
			// 
			this.mnuActualizarVersion.Name = "mnuActualizarVersion";
			this.mnuActualizarVersion.Size = new System.Drawing.Size(306, 22);
			this.mnuActualizarVersion.Text = "Actualizar a la versión ...";
			// 
			// mnuLogsWeb
			// 
			this.mnuLogsWeb.Name = "mnuLogsWeb";
			this.mnuLogsWeb.Size = new System.Drawing.Size(306, 22);
			this.mnuLogsWeb.Text = "Logs Web";
			this.mnuLogsWeb.Click += new System.EventHandler(this.mnuLogsWeb_Click);
			// 
			// frmListadoEmpresas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.cerrarConEscape = true;
			this.ClientSize = new System.Drawing.Size(934, 411);
			this.Controls.Add(this.pnlBotones);
			this.Controls.Add(this.pnlContenido);
			this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Secundario;
			this.KeyPreview = true;
			this.Name = "frmListadoEmpresas";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Listado Empresas Cloud Cliente/Servidor";
			this.Load += new System.EventHandler(this.frmListadoEmpresas_Load);
			this.pnlContenido.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlBotones.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.mnuOpciones.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlContenido;
		private Controles.IxraLix.GarraNix grid;
		private System.Windows.Forms.Panel pnlBotones;
		private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
		private Controles.IxraLix.DaltaVia_WinForms btnAltas;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private Controles.IxraLix.DaltaVia_WinForms btnUsuarios;
		private Controles.IxraLix.DaltaVia_WinForms btnLicencia;
		private Controles.IxraLix.DaltaVia_WinForms btnMigraciones;
		private Controles.IxraLix.DaltaVia_WinForms btnOpciones;
		private System.Windows.Forms.ContextMenuStrip mnuOpciones;
		private System.Windows.Forms.ToolStripMenuItem mnuEliminar;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoActivacion;
		private System.Windows.Forms.ToolStripMenuItem mnuReiniciarOneDrive;
		private System.Windows.Forms.ToolStripMenuItem mnuActualizar19_6_3_0;
		private System.Windows.Forms.ToolStripMenuItem mnuActualizar19_9_3_0;
		private System.Windows.Forms.ToolStripMenuItem mnuActualizar19_10_3_0;
		private Controles.IxraLix.DaltaVia_WinForms btnCopiasSeguridad;
		private System.Windows.Forms.ToolStripMenuItem mnuActualizarVersion;
		private System.Windows.Forms.ToolStripMenuItem mnuCrearUsu;
		private System.Windows.Forms.ToolStripMenuItem mnuLogsWeb;
	}
}
