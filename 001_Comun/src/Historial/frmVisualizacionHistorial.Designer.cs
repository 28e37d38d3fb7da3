namespace Comun.Historial
{
    partial class frmVisualizacionHistorial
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new Controles.IxraLix.MNPanel();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlOpcionesAdicionales = new Controles.IxraLix.MNPanel();
            this.chkTipoLlamada = new System.Windows.Forms.CheckBox();
            this.chkConCorreo = new System.Windows.Forms.CheckBox();
            this.chkTipoCorreo = new System.Windows.Forms.CheckBox();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltro = new Controles.IxraLix.MNPanel();
            this.lblTipo = new Controles.LabelMN();
            this.cbTipo = new Controles.MNCampo();
            this.pnlBotonesArriba = new Controles.IxraLix.MNPanel();
            this.chkPestañasPorTipo = new System.Windows.Forms.CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlOpcionesAdicionales.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlFiltro.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Window;
            this.pnlMain.BorderColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.pnlContenido);
            this.pnlMain.Controls.Add(this.pnlOpcionesAdicionales);
            this.pnlMain.Controls.Add(this.pnlBotones);
            this.pnlMain.Controls.Add(this.pnlFiltro);
            this.pnlMain.Controls.Add(this.pnlBotonesArriba);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
            this.pnlMain.Size = new System.Drawing.Size(630, 521);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.gridDatos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(8, 105);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.pnlContenido.Size = new System.Drawing.Size(614, 251);
            this.pnlContenido.TabIndex = 1;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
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
            this.gridDatos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridDatos.Location = new System.Drawing.Point(3, 3);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(608, 238);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 0;
            // 
            // pnlOpcionesAdicionales
            // 
            this.pnlOpcionesAdicionales.Controls.Add(this.chkPestañasPorTipo);
            this.pnlOpcionesAdicionales.Controls.Add(this.chkTipoLlamada);
            this.pnlOpcionesAdicionales.Controls.Add(this.chkConCorreo);
            this.pnlOpcionesAdicionales.Controls.Add(this.chkTipoCorreo);
            this.pnlOpcionesAdicionales.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOpcionesAdicionales.Location = new System.Drawing.Point(8, 356);
            this.pnlOpcionesAdicionales.Name = "pnlOpcionesAdicionales";
            this.pnlOpcionesAdicionales.Size = new System.Drawing.Size(614, 111);
            this.pnlOpcionesAdicionales.TabIndex = 1;
            // 
            // chkTipoLlamada
            // 
            this.chkTipoLlamada.AutoSize = true;
            this.chkTipoLlamada.Location = new System.Drawing.Point(6, 59);
            this.chkTipoLlamada.Name = "chkTipoLlamada";
            this.chkTipoLlamada.Size = new System.Drawing.Size(331, 17);
            this.chkTipoLlamada.TabIndex = 2;
            this.chkTipoLlamada.Text = "Mostrar las Llamadas en una sola Pestaña (Emitidas y Recibidas)";
            this.chkTipoLlamada.UseVisualStyleBackColor = true;
            // 
            // chkConCorreo
            // 
            this.chkConCorreo.AutoSize = true;
            this.chkConCorreo.Location = new System.Drawing.Point(36, 36);
            this.chkConCorreo.Name = "chkConCorreo";
            this.chkConCorreo.Size = new System.Drawing.Size(240, 17);
            this.chkConCorreo.TabIndex = 1;
            this.chkConCorreo.Text = "Mostrar las Actuaciones con Correo asociado";
            this.chkConCorreo.UseVisualStyleBackColor = true;
            // 
            // chkTipoCorreo
            // 
            this.chkTipoCorreo.AutoSize = true;
            this.chkTipoCorreo.Location = new System.Drawing.Point(6, 13);
            this.chkTipoCorreo.Name = "chkTipoCorreo";
            this.chkTipoCorreo.Size = new System.Drawing.Size(499, 17);
            this.chkTipoCorreo.TabIndex = 0;
            this.chkTipoCorreo.Text = "Mostrar las Actuaciones en una sola Pestaña con Tipo Actuación Correo Enviado o Correo Recibido";
            this.chkTipoCorreo.UseVisualStyleBackColor = true;
            this.chkTipoCorreo.CheckedChanged += new System.EventHandler(this.chkTipoCorreo_CheckedChanged);
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(8, 467);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(614, 46);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(325, 3);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Text = "&Cancelar";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(215, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BorderColor = System.Drawing.Color.Transparent;
            this.pnlFiltro.Controls.Add(this.lblTipo);
            this.pnlFiltro.Controls.Add(this.cbTipo);
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.Location = new System.Drawing.Point(8, 45);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Size = new System.Drawing.Size(614, 60);
            this.pnlFiltro.TabIndex = 0;
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.campoTipoFicherocli = null;
            this.lblTipo.Estilo = Controles.LabelMN.EEstiloLabel.Etiqueta;
            this.lblTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipo.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblTipo.LlaveEtiexcel = null;
            this.lblTipo.LlaveIni = null;
            this.lblTipo.Location = new System.Drawing.Point(4, 23);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.SeccionIni = null;
            this.lblTipo.Size = new System.Drawing.Size(174, 15);
            this.lblTipo.TabIndex = 1;
            this.lblTipo.TablaEtiexcel = null;
            this.lblTipo.Text = "Mostrar Historial agrupado por";
            // 
            // cbTipo
            // 
            this.cbTipo.AutoHideBorder = false;
            this.cbTipo.BackColor = System.Drawing.SystemColors.Window;
            this.cbTipo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbTipo.ColumnasQueOcupa = 0;
            this.cbTipo.Etiqueta = "";
            this.cbTipo.FilasQueOcupa = 0;
            this.cbTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbTipo.Location = new System.Drawing.Point(184, 3);
            this.cbTipo.MaxLength = 0;
            this.cbTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbTipo.Name = "cbTipo";
            this.cbTipo.Size = new System.Drawing.Size(430, 46);
            this.cbTipo.SoloLectura = false;
            this.cbTipo.TabIndex = 0;
            this.cbTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbTipo.Valor = "";
            // 
            // pnlBotonesArriba
            // 
            this.pnlBotonesArriba.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotonesArriba.Location = new System.Drawing.Point(8, 8);
            this.pnlBotonesArriba.Name = "pnlBotonesArriba";
            this.pnlBotonesArriba.Size = new System.Drawing.Size(614, 37);
            this.pnlBotonesArriba.TabIndex = 2;
            this.pnlBotonesArriba.Visible = false;
            // 
            // chkPestañasPorTipo
            // 
            this.chkPestañasPorTipo.AutoSize = true;
            this.chkPestañasPorTipo.Location = new System.Drawing.Point(6, 83);
            this.chkPestañasPorTipo.Name = "chkPestañasPorTipo";
            this.chkPestañasPorTipo.Size = new System.Drawing.Size(316, 17);
            this.chkPestañasPorTipo.TabIndex = 3;
            this.chkPestañasPorTipo.Text = "Mostrar pestañas por tipo de actuación en Control de Historial";
            this.chkPestañasPorTipo.UseVisualStyleBackColor = true;
            // 
            // frmVisualizacionHistorial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 521);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmVisualizacionHistorial";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historial Agrupado";
            this.Load += new System.EventHandler(this.frmVisualizacionHistorial_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlOpcionesAdicionales.ResumeLayout(false);
            this.pnlOpcionesAdicionales.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlFiltro.ResumeLayout(false);
            this.pnlFiltro.PerformLayout();
            this.ResumeLayout(false);

        }

        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.MNPanel pnlFiltro;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNPanel pnlMain;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.MNCampo cbTipo;
        private Controles.LabelMN lblTipo;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.GarraNix gridDatos;
        private Controles.IxraLix.MNPanel pnlOpcionesAdicionales;
        private System.Windows.Forms.CheckBox chkTipoLlamada;
        private System.Windows.Forms.CheckBox chkConCorreo;
        private System.Windows.Forms.CheckBox chkTipoCorreo;
        private Controles.IxraLix.MNPanel pnlBotonesArriba;
        private System.Windows.Forms.CheckBox chkPestañasPorTipo;
    }
}
