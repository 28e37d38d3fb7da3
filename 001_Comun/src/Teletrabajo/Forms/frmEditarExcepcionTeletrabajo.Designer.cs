namespace Comun.Teletrabajo.Forms
{
    partial class frmEditarExcepcionTeletrabajo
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
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.txtDescripcion = new Controles.MNCampo();
            this.txtUsusarios = new Controles.MNCampo();
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.chkDesactivar = new System.Windows.Forms.RadioButton();
            this.chkMinutos = new System.Windows.Forms.RadioButton();
            this.labelMN1 = new Controles.LabelMN();
            this.mnMinutos = new Controles.IxraLix.MNNumEdit();
            this.mnPanel2 = new Controles.IxraLix.MNPanel();
            this.btnUsuarios = new System.Windows.Forms.Button();
            this.pnlContenido.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.mnPanel1.SuspendLayout();
            this.mnPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlContenido.Controls.Add(this.mnPanel1);
            this.pnlContenido.Controls.Add(this.mnPanel2);
            this.pnlContenido.Controls.Add(this.txtDescripcion);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 10);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(375, 166);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 176);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.OcultarBorde = true;
            this.pnlBotones.Size = new System.Drawing.Size(375, 53);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(190, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(94, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDescripcion.Etiqueta = "1. Selecciona un nombre para la Excepción";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDescripcion.Location = new System.Drawing.Point(1, 1);
            this.txtDescripcion.MaxLength = 0;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(373, 52);
            this.txtDescripcion.SoloLectura = false;
            this.txtDescripcion.TabIndex = 0;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Textbox;
            this.txtDescripcion.Valor = "";
            // 
            // txtUsusarios
            // 
            this.txtUsusarios.AutoHideBorder = false;
            this.txtUsusarios.BackColor = System.Drawing.SystemColors.Window;
            this.txtUsusarios.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtUsusarios.ColumnasQueOcupa = 0;
            this.txtUsusarios.Etiqueta = "2. Selecciona los usuarios";
            this.txtUsusarios.FilasQueOcupa = 0;
            this.txtUsusarios.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtUsusarios.Location = new System.Drawing.Point(0, 0);
            this.txtUsusarios.MaxLength = 0;
            this.txtUsusarios.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtUsusarios.Name = "txtUsusarios";
            this.txtUsusarios.Size = new System.Drawing.Size(337, 53);
            this.txtUsusarios.SoloLectura = true;
            this.txtUsusarios.TabIndex = 1;
            this.txtUsusarios.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Textbox;
            this.txtUsusarios.Valor = "";
            // 
            // mnPanel1
            // 
            this.mnPanel1.AutoSize = true;
            this.mnPanel1.BackColor = System.Drawing.Color.White;
            this.mnPanel1.Controls.Add(this.mnMinutos);
            this.mnPanel1.Controls.Add(this.chkMinutos);
            this.mnPanel1.Controls.Add(this.chkDesactivar);
            this.mnPanel1.Controls.Add(this.labelMN1);
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanel1.Location = new System.Drawing.Point(1, 109);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.OcultarBorde = true;
            this.mnPanel1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.mnPanel1.Size = new System.Drawing.Size(373, 56);
            this.mnPanel1.TabIndex = 2;
            // 
            // chkDesactivar
            // 
            this.chkDesactivar.AutoSize = true;
            this.chkDesactivar.Checked = true;
            this.chkDesactivar.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDesactivar.Location = new System.Drawing.Point(4, 18);
            this.chkDesactivar.Name = "chkDesactivar";
            this.chkDesactivar.Size = new System.Drawing.Size(369, 17);
            this.chkDesactivar.TabIndex = 0;
            this.chkDesactivar.TabStop = true;
            this.chkDesactivar.Text = "No realizar capturas de pantalla a los usuarios seleccionados";
            this.chkDesactivar.UseVisualStyleBackColor = true;
            // 
            // chkMinutos
            // 
            this.chkMinutos.AutoSize = true;
            this.chkMinutos.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkMinutos.Location = new System.Drawing.Point(4, 35);
            this.chkMinutos.Name = "chkMinutos";
            this.chkMinutos.Size = new System.Drawing.Size(369, 17);
            this.chkMinutos.TabIndex = 1;
            this.chkMinutos.Text = TEXTO_INACTIVIDAD_MINUTOS;
            this.chkMinutos.UseVisualStyleBackColor = true;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMN1.Font = new System.Drawing.Font("Roboto", 8.25F);
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(4, 0);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(140, 18);
            this.labelMN1.TabIndex = 2;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "3. Selecciona la Excepción";
            // 
            // mnMinutos
            // 
            this.mnMinutos.AllowNegativeNumbers = false;
            this.mnMinutos.AllowNull = true;
            this.mnMinutos.AllowSpace = false;
            this.mnMinutos.BorderColor = System.Drawing.Color.Transparent;
            this.mnMinutos.DecimalValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.mnMinutos.DecimalValueNullable = ((object)(new decimal(new int[] {
            15,
            0,
            0,
            0})));
            this.mnMinutos.DoubleValue = ((double)(15D));
            this.mnMinutos.DoubleValueNullable = ((object)(((double)(15D))));
            this.mnMinutos.DValue = ((double)(0D));
            this.mnMinutos.HideBoxBorder = false;
            this.mnMinutos.IntValue = 15;
            this.mnMinutos.IntValueNullable = ((object)(15));
            this.mnMinutos.Location = new System.Drawing.Point(X_MINUTOS_INACTIVIDAD, 34);
            this.mnMinutos.MaxDigitosDecimales = 0;
            this.mnMinutos.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.mnMinutos.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mnMinutos.Name = "mnMinutos";
            this.mnMinutos.simbolo = null;
            this.mnMinutos.Size = new System.Drawing.Size(24, 20);
            this.mnMinutos.SuspendeOnTextChange = false;
            this.mnMinutos.TabIndex = 19;
            this.mnMinutos.Text = "15";
            // 
            // mnPanel2
            // 
            this.mnPanel2.AutoSize = true;
            this.mnPanel2.BackColor = System.Drawing.Color.White;
            this.mnPanel2.Controls.Add(this.btnUsuarios);
            this.mnPanel2.Controls.Add(this.txtUsusarios);
            this.mnPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnPanel2.Location = new System.Drawing.Point(1, 53);
            this.mnPanel2.Name = "mnPanel2";
            this.mnPanel2.OcultarBorde = true;
            this.mnPanel2.Size = new System.Drawing.Size(373, 56);
            this.mnPanel2.TabIndex = 3;
            // 
            // btnUsuarios
            // 
            this.btnUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuarios.BackColor = System.Drawing.Color.LightGray;
            this.btnUsuarios.FlatAppearance.BorderSize = 0;
            this.btnUsuarios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsuarios.Location = new System.Drawing.Point(341, 18);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(24, 23);
            this.btnUsuarios.TabIndex = 42;
            this.btnUsuarios.Text = "...";
            this.btnUsuarios.UseVisualStyleBackColor = false;
            this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // frmEditarExcepcionTeletrabajo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(395, 239);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarExcepcionTeletrabajo";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excepción";
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.mnPanel1.ResumeLayout(false);
            this.mnPanel1.PerformLayout();
            this.mnPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.MNPanel mnPanel1;
        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.RadioButton chkMinutos;
        private System.Windows.Forms.RadioButton chkDesactivar;
        private Controles.IxraLix.MNNumEdit mnMinutos;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo txtUsusarios;
        private Controles.MNCampo txtDescripcion;
        private Controles.IxraLix.MNPanel mnPanel2;
        private System.Windows.Forms.Button btnUsuarios;
    }
}
