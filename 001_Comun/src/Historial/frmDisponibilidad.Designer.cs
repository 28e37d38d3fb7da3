namespace Comun.Historial {
  partial class frmDisponibilidad {

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.timerFiltrar = new System.Windows.Forms.Timer(this.components);
      this.pnlSuperior = new System.Windows.Forms.Panel();
      this.gridDatos = new Controles.IxraLix.GarraNix();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblHastaHora = new System.Windows.Forms.Label();
      this.lblHoraDesde = new System.Windows.Forms.Label();
      this.timeHasta = new Controles.TimeTextBox();
      this.timeDesde = new Controles.TimeTextBox();
      this.lblHasta = new System.Windows.Forms.Label();
      this.lblDesde = new System.Windows.Forms.Label();
      this.dateHasta = new PopupControl.DateTimePicker();
      this.dateDesde = new PopupControl.DateTimePicker();
      this.lblDias = new System.Windows.Forms.Label();
      this.lblUsuario = new System.Windows.Forms.Label();
      this.pnlBotones = new System.Windows.Forms.Panel();
      this.btnCancelar = new Controles.IxraLix.DaltaVia();
      this.btnSeleccionar = new Controles.IxraLix.DaltaVia();
      this.comboUsuarios = new Controles.IxraLix.MNComboBox(this.components);
      this.comboDias = new Controles.IxraLix.MNComboBox(this.components);
      this.pnlSuperior.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
      this.panel2.SuspendLayout();
      this.pnlBotones.SuspendLayout();
      this.SuspendLayout();
      // 
      // timerFiltrar
      // 
      this.timerFiltrar.Interval = 1000;
      this.timerFiltrar.Tick += new System.EventHandler(this.timerFiltrar_Tick);
      // 
      // pnlSuperior
      // 
      this.pnlSuperior.Controls.Add(this.gridDatos);
      this.pnlSuperior.Controls.Add(this.panel2);
      this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
      this.pnlSuperior.Name = "pnlSuperior";
      this.pnlSuperior.Size = new System.Drawing.Size(511, 472);
      this.pnlSuperior.TabIndex = 4;
      // 
      // gridDatos
      // 
      this.gridDatos.AllowUserToAddRows = false;
      this.gridDatos.AllowUserToDeleteRows = false;
      this.gridDatos.AllowUserToOrderColumns = true;
      this.gridDatos.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
      this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
      this.gridDatos.BackgroundColor = System.Drawing.Color.White;
      this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      this.gridDatos.ClaveRegistro = "devenv\\Disponibilidad\\garraNix1";
      this.gridDatos.Columnas = null;
      this.gridDatos.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridDatos.Location = new System.Drawing.Point(8, 116);
      this.gridDatos.MultiSelect = false;
      this.gridDatos.Name = "gridDatos";
      this.gridDatos.NombreColumnaPrincipal = "";
      this.gridDatos.ReadOnly = true;
      this.gridDatos.RowHeadersVisible = false;
      dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
      this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
      this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.gridDatos.Size = new System.Drawing.Size(497, 276);
      this.gridDatos.StandardTab = true;
      this.gridDatos.TabIndex = 1;
      this.gridDatos.DoubleClick += new System.EventHandler(this.gridDatos_DoubleClick);
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.White;
      this.panel2.Controls.Add(this.comboDias);
      this.panel2.Controls.Add(this.comboUsuarios);
      this.panel2.Controls.Add(this.lblHastaHora);
      this.panel2.Controls.Add(this.lblHoraDesde);
      this.panel2.Controls.Add(this.timeHasta);
      this.panel2.Controls.Add(this.timeDesde);
      this.panel2.Controls.Add(this.lblHasta);
      this.panel2.Controls.Add(this.lblDesde);
      this.panel2.Controls.Add(this.dateHasta);
      this.panel2.Controls.Add(this.dateDesde);
      this.panel2.Controls.Add(this.lblDias);
      this.panel2.Controls.Add(this.lblUsuario);
      this.panel2.Location = new System.Drawing.Point(8, 8);
      this.panel2.Margin = new System.Windows.Forms.Padding(100, 3, 3, 3);
      this.panel2.Name = "panel2";
      this.panel2.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
      this.panel2.Size = new System.Drawing.Size(497, 100);
      this.panel2.TabIndex = 0;
      // 
      // lblHastaHora
      // 
      this.lblHastaHora.AutoSize = true;
      this.lblHastaHora.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHastaHora.Location = new System.Drawing.Point(402, 52);
      this.lblHastaHora.Name = "lblHastaHora";
      this.lblHastaHora.Size = new System.Drawing.Size(15, 13);
      this.lblHastaHora.TabIndex = 11;
      this.lblHastaHora.Text = "A";
      // 
      // lblHoraDesde
      // 
      this.lblHoraDesde.AutoSize = true;
      this.lblHoraDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHoraDesde.Location = new System.Drawing.Point(294, 52);
      this.lblHoraDesde.Name = "lblHoraDesde";
      this.lblHoraDesde.Size = new System.Drawing.Size(23, 13);
      this.lblHoraDesde.TabIndex = 10;
      this.lblHoraDesde.Text = "De";
      // 
      // timeHasta
      // 
      this.timeHasta.BorderColor = System.Drawing.Color.Black;
      this.timeHasta.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
      this.timeHasta.Location = new System.Drawing.Point(405, 67);
      this.timeHasta.Mask = "00:00";
      this.timeHasta.MaximoHoras = 25;
      this.timeHasta.Name = "timeHasta";
      this.timeHasta.Size = new System.Drawing.Size(82, 20);
      this.timeHasta.TabIndex = 9;
      this.timeHasta.Text = "0000";
      this.timeHasta.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
      this.timeHasta.TotalSeconds = 0;
      this.timeHasta.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      // 
      // timeDesde
      // 
      this.timeDesde.BorderColor = System.Drawing.Color.Black;
      this.timeDesde.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
      this.timeDesde.Location = new System.Drawing.Point(297, 67);
      this.timeDesde.Mask = "00:00";
      this.timeDesde.MaximoHoras = 25;
      this.timeDesde.Name = "timeDesde";
      this.timeDesde.Size = new System.Drawing.Size(82, 20);
      this.timeDesde.TabIndex = 8;
      this.timeDesde.Text = "0000";
      this.timeDesde.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
      this.timeDesde.TotalSeconds = 0;
      this.timeDesde.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      // 
      // lblHasta
      // 
      this.lblHasta.AutoSize = true;
      this.lblHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHasta.Location = new System.Drawing.Point(402, 6);
      this.lblHasta.Name = "lblHasta";
      this.lblHasta.Size = new System.Drawing.Size(40, 13);
      this.lblHasta.TabIndex = 7;
      this.lblHasta.Text = "Hasta";
      // 
      // lblDesde
      // 
      this.lblDesde.AutoSize = true;
      this.lblDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDesde.Location = new System.Drawing.Point(294, 6);
      this.lblDesde.Name = "lblDesde";
      this.lblDesde.Size = new System.Drawing.Size(43, 13);
      this.lblDesde.TabIndex = 6;
      this.lblDesde.Text = "Desde";
      // 
      // dateHasta
      // 
      this.dateHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateHasta.Location = new System.Drawing.Point(405, 22);
      this.dateHasta.Name = "dateHasta";
      this.dateHasta.Size = new System.Drawing.Size(82, 20);
      this.dateHasta.TabIndex = 5;
      // 
      // dateDesde
      // 
      this.dateDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateDesde.Location = new System.Drawing.Point(297, 22);
      this.dateDesde.Name = "dateDesde";
      this.dateDesde.Size = new System.Drawing.Size(82, 20);
      this.dateDesde.TabIndex = 4;
      // 
      // lblDias
      // 
      this.lblDias.AutoSize = true;
      this.lblDias.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDias.Location = new System.Drawing.Point(7, 52);
      this.lblDias.Name = "lblDias";
      this.lblDias.Size = new System.Drawing.Size(81, 13);
      this.lblDias.TabIndex = 3;
      this.lblDias.Text = "Días semana";
      // 
      // lblUsuario
      // 
      this.lblUsuario.AutoSize = true;
      this.lblUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblUsuario.Location = new System.Drawing.Point(7, 6);
      this.lblUsuario.Name = "lblUsuario";
      this.lblUsuario.Size = new System.Drawing.Size(50, 13);
      this.lblUsuario.TabIndex = 2;
      this.lblUsuario.Text = "Usuario";
      // 
      // pnlBotones
      // 
      this.pnlBotones.Controls.Add(this.btnCancelar);
      this.pnlBotones.Controls.Add(this.btnSeleccionar);
      this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBotones.Location = new System.Drawing.Point(0, 404);
      this.pnlBotones.Name = "pnlBotones";
      this.pnlBotones.Size = new System.Drawing.Size(511, 68);
      this.pnlBotones.TabIndex = 5;
      // 
      // btnCancelar
      // 
      this.btnCancelar.Appearance.Options.UseTextOptions = true;
      this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancelar.Location = new System.Drawing.Point(265, 14);
      this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
      this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
      this.btnCancelar.Name = "btnCancelar";
      this.btnCancelar.Size = new System.Drawing.Size(90, 40);
      this.btnCancelar.TabIndex = 5;
      this.btnCancelar.Text = "Cancelar";
      this.btnCancelar.TieneIconoNuevo = false;
      this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
      // 
      // btnSeleccionar
      // 
      this.btnSeleccionar.Appearance.Options.UseTextOptions = true;
      this.btnSeleccionar.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnSeleccionar.Location = new System.Drawing.Point(165, 14);
      this.btnSeleccionar.LookAndFeel.SkinName = "WelleToBotones";
      this.btnSeleccionar.LookAndFeel.UseDefaultLookAndFeel = false;
      this.btnSeleccionar.Name = "btnSeleccionar";
      this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
      this.btnSeleccionar.TabIndex = 3;
      this.btnSeleccionar.Text = "Seleccionar";
      this.btnSeleccionar.TieneIconoNuevo = false;
      this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
      // 
      // comboUsuarios
      // 
      this.comboUsuarios.BorderColor = System.Drawing.Color.Black;
      this.comboUsuarios.FormattingEnabled = true;
      this.comboUsuarios.HideBoxBorder = false;
      this.comboUsuarios.Location = new System.Drawing.Point(10, 21);
      this.comboUsuarios.Name = "comboUsuarios";
      this.comboUsuarios.Size = new System.Drawing.Size(257, 21);
      this.comboUsuarios.TabIndex = 2;
      // 
      // comboDias
      // 
      this.comboDias.BorderColor = System.Drawing.Color.Black;
      this.comboDias.FormattingEnabled = true;
      this.comboDias.HideBoxBorder = false;
      this.comboDias.Location = new System.Drawing.Point(10, 66);
      this.comboDias.Name = "comboDias";
      this.comboDias.Size = new System.Drawing.Size(257, 21);
      this.comboDias.TabIndex = 2;
      // 
      // frmDisponibilidad
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
      this.ClientSize = new System.Drawing.Size(511, 472);
      this.ControlBox = false;
      this.Controls.Add(this.pnlBotones);
      this.Controls.Add(this.pnlSuperior);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(527, 511);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(527, 508);
      this.Name = "frmDisponibilidad";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Disponibilidad";
      this.Load += new System.EventHandler(this.frmDisponibilidad_Load);
      this.Shown += new System.EventHandler(this.frmDisponibilidad_Shown);
      this.pnlSuperior.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.pnlBotones.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Timer timerFiltrar;
    private System.Windows.Forms.Panel pnlSuperior;
    private Controles.IxraLix.GarraNix gridDatos;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblHastaHora;
    private System.Windows.Forms.Label lblHoraDesde;
    private Controles.TimeTextBox timeHasta;
    private Controles.TimeTextBox timeDesde;
    private System.Windows.Forms.Label lblHasta;
    private System.Windows.Forms.Label lblDesde;
    private PopupControl.DateTimePicker dateHasta;
    private PopupControl.DateTimePicker dateDesde;
    private System.Windows.Forms.Label lblDias;
    private System.Windows.Forms.Label lblUsuario;
    private System.Windows.Forms.Panel pnlBotones;
    private Controles.IxraLix.DaltaVia btnCancelar;
    private Controles.IxraLix.DaltaVia btnSeleccionar;
    private Controles.IxraLix.MNComboBox comboDias;
    private Controles.IxraLix.MNComboBox comboUsuarios;
  }
}
