namespace Comun.LogIn
{
    partial class frmConfigurarDbconfig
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
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.chkAutenWindows = new System.Windows.Forms.CheckBox();
            this.mnPuerto = new Controles.MNCampo();
            this.mnClave = new Controles.MNCampo();
            this.mnUsuario = new Controles.MNCampo();
            this.mnNombre = new Controles.MNCampo();
            this.pnlBotones.SuspendLayout();
            this.pnlCentral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 288);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(390, 50);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(200, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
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
            this.btnAceptar.Location = new System.Drawing.Point(100, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlCentral
            // 
            this.pnlCentral.BackColor = System.Drawing.Color.White;
            this.pnlCentral.Controls.Add(this.chkAutenWindows);
            this.pnlCentral.Controls.Add(this.mnPuerto);
            this.pnlCentral.Controls.Add(this.mnClave);
            this.pnlCentral.Controls.Add(this.mnUsuario);
            this.pnlCentral.Controls.Add(this.mnNombre);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(390, 288);
            this.pnlCentral.TabIndex = 1;
            // 
            // chkAutenWindows
            // 
            this.chkAutenWindows.AutoSize = true;
            this.chkAutenWindows.Location = new System.Drawing.Point(40, 237);
            this.chkAutenWindows.Name = "chkAutenWindows";
            this.chkAutenWindows.Size = new System.Drawing.Size(182, 17);
            this.chkAutenWindows.TabIndex = 5;
            this.chkAutenWindows.Text = "Modo autenticación de Windows";
            this.chkAutenWindows.UseVisualStyleBackColor = true;
            // 
            // mnPuerto
            // 
            this.mnPuerto.AutoHideBorder = false;
            this.mnPuerto.BackColor = System.Drawing.SystemColors.Window;
            this.mnPuerto.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPuerto.ColumnasQueOcupa = 0;
            this.mnPuerto.Etiqueta = "Puerto SQL";
            this.mnPuerto.FilasQueOcupa = 0;
            this.mnPuerto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPuerto.Location = new System.Drawing.Point(40, 176);
            this.mnPuerto.MaxLength = 0;
            this.mnPuerto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPuerto.Name = "mnPuerto";
            this.mnPuerto.Size = new System.Drawing.Size(290, 46);
            this.mnPuerto.SoloLectura = false;
            this.mnPuerto.TabIndex = 3;
            this.mnPuerto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.mnPuerto.Valor = null;
            // 
            // mnClave
            // 
            this.mnClave.AutoHideBorder = false;
            this.mnClave.BackColor = System.Drawing.SystemColors.Window;
            this.mnClave.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnClave.ColumnasQueOcupa = 0;
            this.mnClave.Etiqueta = "Clave SQL";
            this.mnClave.FilasQueOcupa = 0;
            this.mnClave.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnClave.Location = new System.Drawing.Point(40, 124);
            this.mnClave.MaxLength = 0;
            this.mnClave.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnClave.Name = "mnClave";
            this.mnClave.Size = new System.Drawing.Size(290, 46);
            this.mnClave.SoloLectura = false;
            this.mnClave.TabIndex = 2;
            this.mnClave.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnClave.Valor = "";
            // 
            // mnUsuario
            // 
            this.mnUsuario.AutoHideBorder = false;
            this.mnUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.mnUsuario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnUsuario.ColumnasQueOcupa = 0;
            this.mnUsuario.Etiqueta = "Usuario SQL";
            this.mnUsuario.FilasQueOcupa = 0;
            this.mnUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUsuario.Location = new System.Drawing.Point(40, 72);
            this.mnUsuario.MaxLength = 0;
            this.mnUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnUsuario.Name = "mnUsuario";
            this.mnUsuario.Size = new System.Drawing.Size(290, 46);
            this.mnUsuario.SoloLectura = false;
            this.mnUsuario.TabIndex = 1;
            this.mnUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnUsuario.Valor = "";
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre de la máquina o IP";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(40, 20);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(290, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 0;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // frmConfigurarDbconfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 338);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurarDbconfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datos de configuración del Servidor";
            this.Load += new System.EventHandler(this.frmDatosConexionSql_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnlCentral.ResumeLayout(false);
            this.pnlCentral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlCentral;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.CheckBox chkAutenWindows;
        private Controles.MNCampo mnPuerto;
        private Controles.MNCampo mnClave;
        private Controles.MNCampo mnUsuario;
        private Controles.MNCampo mnNombre;
    }
}
