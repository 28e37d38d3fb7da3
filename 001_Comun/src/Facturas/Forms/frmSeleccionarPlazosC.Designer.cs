namespace Comun.Facturas.Forms
{
    partial class frmSeleccionarPlazosC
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbBuscar = new Controles.MNCampo();
            this.txtBuscar = new Controles.MNCampo();
            this.lblBuscar = new System.Windows.Forms.Label();
            this.pnlBotones1 = new System.Windows.Forms.Panel();
            this.panelBotones2 = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia();
            this.btnModificar = new Controles.IxraLix.DaltaVia();
            this.btnBajas = new Controles.IxraLix.DaltaVia();
            this.btnAltas = new Controles.IxraLix.DaltaVia();
            this.timerInterval = new System.Windows.Forms.Timer(this.components);
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlBotones1.SuspendLayout();
            this.panelBotones2.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.gridDatos);
            this.pnlDatos.Controls.Add(this.panel1);
            this.pnlDatos.Controls.Add(this.pnlBotonera);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(3);
            this.pnlDatos.Size = new System.Drawing.Size(569, 417);
            this.pnlDatos.TabIndex = 0;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeColumns = false;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridDatos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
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
            this.gridDatos.Location = new System.Drawing.Point(3, 52);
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
            this.gridDatos.Size = new System.Drawing.Size(563, 309);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 0;
            this.gridDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.cmbBuscar);
            this.panel1.Controls.Add(this.txtBuscar);
            this.panel1.Controls.Add(this.lblBuscar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(563, 49);
            this.panel1.TabIndex = 4;
            // 
            // cmbBuscar
            // 
            this.cmbBuscar.AutoHideBorder = false;
            this.cmbBuscar.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBuscar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbBuscar.ColumnasQueOcupa = 0;
            this.cmbBuscar.Etiqueta = "";
            this.cmbBuscar.FilasQueOcupa = 0;
            this.cmbBuscar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbBuscar.Location = new System.Drawing.Point(419, -3);
            this.cmbBuscar.MaxLength = 0;
            this.cmbBuscar.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbBuscar.Name = "cmbBuscar";
            this.cmbBuscar.Size = new System.Drawing.Size(135, 46);
            this.cmbBuscar.SoloLectura = false;
            this.cmbBuscar.TabIndex = 6;
            this.cmbBuscar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbBuscar.Valor = "";
            // 
            // txtBuscar
            // 
            this.txtBuscar.AutoHideBorder = false;
            this.txtBuscar.BackColor = System.Drawing.SystemColors.Window;
            this.txtBuscar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtBuscar.ColumnasQueOcupa = 0;
            this.txtBuscar.Etiqueta = "";
            this.txtBuscar.FilasQueOcupa = 0;
            this.txtBuscar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtBuscar.Location = new System.Drawing.Point(55, -3);
            this.txtBuscar.MaxLength = 0;
            this.txtBuscar.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(358, 43);
            this.txtBuscar.SoloLectura = false;
            this.txtBuscar.TabIndex = 5;
            this.txtBuscar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtBuscar.Valor = "";
            // 
            // lblBuscar
            // 
            this.lblBuscar.AutoSize = true;
            this.lblBuscar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuscar.Location = new System.Drawing.Point(6, 17);
            this.lblBuscar.Name = "lblBuscar";
            this.lblBuscar.Size = new System.Drawing.Size(50, 13);
            this.lblBuscar.TabIndex = 3;
            this.lblBuscar.Text = "Buscar:";
            // 
            // pnlBotones1
            // 
            this.pnlBotones1.BackColor = System.Drawing.Color.White;
            this.pnlBotones1.Controls.Add(this.panelBotones2);
            this.pnlBotones1.Controls.Add(this.btnModificar);
            this.pnlBotones1.Controls.Add(this.btnBajas);
            this.pnlBotones1.Controls.Add(this.btnAltas);
            this.pnlBotones1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones1.Location = new System.Drawing.Point(1, -1);
            this.pnlBotones1.Name = "pnlBotones1";
            this.pnlBotones1.Size = new System.Drawing.Size(561, 53);
            this.pnlBotones1.TabIndex = 1;
            // 
            // panelBotones2
            // 
            this.panelBotones2.Controls.Add(this.btnSalir);
            this.panelBotones2.Controls.Add(this.btnSeleccionar);
            this.panelBotones2.Location = new System.Drawing.Point(322, 0);
            this.panelBotones2.Name = "panelBotones2";
            this.panelBotones2.Size = new System.Drawing.Size(244, 53);
            this.panelBotones2.TabIndex = 2;
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(144, 10);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 2;
            this.btnSalir.Text = "Salir";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Appearance.Options.UseTextOptions = true;
            this.btnSeleccionar.Location = new System.Drawing.Point(3, 7);
            this.btnSeleccionar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccionar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 1;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Location = new System.Drawing.Point(199, 7);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Appearance.Options.UseTextOptions = true;
            this.btnBajas.Location = new System.Drawing.Point(103, 7);
            this.btnBajas.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBajas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Bajas";
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnAltas
            // 
            this.btnAltas.Appearance.Options.UseTextOptions = true;
            this.btnAltas.Location = new System.Drawing.Point(7, 7);
            this.btnAltas.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAltas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Altas";
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // timerInterval
            // 
            this.timerInterval.Interval = 1000;
            this.timerInterval.Tick += new System.EventHandler(this.timerInterval_Tick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.pnlBotones1);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(3, 361);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Padding = new System.Windows.Forms.Padding(1);
            this.pnlBotonera.Size = new System.Drawing.Size(563, 53);
            this.pnlBotonera.TabIndex = 3;
            // 
            // frmSeleccionarPlazosC
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(569, 417);
            this.Controls.Add(this.pnlDatos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarPlazosC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Plazos de Cobro";
            this.Load += new System.EventHandler(this.frmSeleccionarPlazosC_Load);
            this.pnlDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlBotones1.ResumeLayout(false);
            this.panelBotones2.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDatos;
        private System.Windows.Forms.Panel pnlBotones1;
        private Controles.IxraLix.DaltaVia btnAltas;
        private System.Windows.Forms.Panel panelBotones2;
        private Controles.IxraLix.DaltaVia btnSeleccionar;
        private Controles.IxraLix.DaltaVia btnSalir;
        private Controles.IxraLix.GarraNix gridDatos;
        private Controles.IxraLix.DaltaVia btnBajas;
        private Controles.IxraLix.DaltaVia btnModificar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblBuscar;
        private System.Windows.Forms.Timer timerInterval;
        private Controles.MNCampo cmbBuscar;
        private Controles.MNCampo txtBuscar;
        private System.Windows.Forms.Panel pnlBotonera;
    }
}
