namespace Comun
{
    partial class frmLoginWelleTo
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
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
            this.bgwLogin = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel2 = new System.Windows.Forms.Panel();
            this.imgVerClave = new System.Windows.Forms.PictureBox();
            this.lnkContrasena = new System.Windows.Forms.LinkLabel();
            this.mnContrasena = new Controles.MNCampo();
            this.mnNombre = new Controles.MNCampo();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgVerClave)).BeginInit();
            this.SuspendLayout();
            // 
            // bgwLogin
            // 
            this.bgwLogin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLogin_DoWork);
            this.bgwLogin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLogin_RunWorkerCompleted);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSalir);
            this.panel1.Controls.Add(this.btnAceptar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 147);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(334, 54);
            this.panel1.TabIndex = 22;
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
            this.btnSalir.Location = new System.Drawing.Point(174, 5);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 4;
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
            this.btnAceptar.Location = new System.Drawing.Point(69, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.imgVerClave);
            this.panel2.Controls.Add(this.lnkContrasena);
            this.panel2.Controls.Add(this.mnContrasena);
            this.panel2.Controls.Add(this.mnNombre);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(310, 129);
            this.panel2.TabIndex = 23;
            // 
            // imgVerClave
            // 
            this.imgVerClave.Image = global::Comun.Properties.Resources.icono_ojo_cerrado_blanco;
            this.imgVerClave.Location = new System.Drawing.Point(255, 82);
            this.imgVerClave.Name = "imgVerClave";
            this.imgVerClave.Size = new System.Drawing.Size(34, 24);
            this.imgVerClave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgVerClave.TabIndex = 6;
            this.imgVerClave.TabStop = false;
            this.imgVerClave.Click += new System.EventHandler(this.imgVerClave_Click);
            this.imgVerClave.Paint += new System.Windows.Forms.PaintEventHandler(this.imgVerClave_Paint);
            // 
            // lnkContrasena
            // 
            this.lnkContrasena.AutoSize = true;
            this.lnkContrasena.LinkColor = System.Drawing.Color.DarkGray;
            this.lnkContrasena.Location = new System.Drawing.Point(180, 113);
            this.lnkContrasena.Name = "lnkContrasena";
            this.lnkContrasena.Size = new System.Drawing.Size(113, 13);
            this.lnkContrasena.TabIndex = 2;
            this.lnkContrasena.TabStop = true;
            this.lnkContrasena.Text = "Recuperar contraseña";
            this.lnkContrasena.Visible = false;
            this.lnkContrasena.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkContrasena_LinkClicked);
            // 
            // mnContrasena
            // 
            this.mnContrasena.AutoHideBorder = false;
            this.mnContrasena.BackColor = System.Drawing.SystemColors.Window;
            this.mnContrasena.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnContrasena.ColumnasQueOcupa = 0;
            this.mnContrasena.Etiqueta = "Contraseña:";
            this.mnContrasena.FilasQueOcupa = 0;
            this.mnContrasena.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnContrasena.Location = new System.Drawing.Point(20, 64);
            this.mnContrasena.MaxLength = 32;
            this.mnContrasena.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnContrasena.Name = "mnContrasena";
            this.mnContrasena.Size = new System.Drawing.Size(235, 46);
            this.mnContrasena.SoloLectura = false;
            this.mnContrasena.TabIndex = 1;
            this.mnContrasena.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Contraseña;
            this.mnContrasena.Valor = "";
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre:";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(20, 12);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(269, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 0;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // frmLoginWelleTo
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(334, 201);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoginWelleTo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control de acceso";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLoginWelleTo_FormClosing);
            this.Load += new System.EventHandler(this.frmLoginWelleTo_Load);
            this.Shown += new System.EventHandler(this.frmLoginWelleTo_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgVerClave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bgwLogin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Controles.MNCampo mnContrasena;
        private Controles.MNCampo mnNombre;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private System.Windows.Forms.LinkLabel lnkContrasena;
        private System.Windows.Forms.PictureBox imgVerClave;
    }
}
