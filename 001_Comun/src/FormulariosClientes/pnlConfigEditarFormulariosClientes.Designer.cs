namespace Comun.FormulariosClientes
{
    partial class pnlConfigEditarFormulariosClientes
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.btnLogoSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.txtLogo = new System.Windows.Forms.TextBox();
            this.labelMN1 = new Controles.LabelMN();
            this.mnCmbTemplate = new Controles.MNCampo();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelMN2 = new Controles.LabelMN();
            this.mnCmbTipobd = new Controles.MNCampo();
            this.lblMensaje2 = new Controles.LabelMN();
            this.lblMensaje = new Controles.LabelMN();
            this.mnChkVisible = new Controles.MNCampo();
            this.mnTxtDescripcion = new Controles.MNCampo();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.btnLogoSubir);
            this.pnlContenedor.Controls.Add(this.txtLogo);
            this.pnlContenedor.Controls.Add(this.labelMN1);
            this.pnlContenedor.Controls.Add(this.mnCmbTemplate);
            this.pnlContenedor.Controls.Add(this.linkLabel1);
            this.pnlContenedor.Controls.Add(this.labelMN2);
            this.pnlContenedor.Controls.Add(this.mnCmbTipobd);
            this.pnlContenedor.Controls.Add(this.lblMensaje2);
            this.pnlContenedor.Controls.Add(this.lblMensaje);
            this.pnlContenedor.Controls.Add(this.mnChkVisible);
            this.pnlContenedor.Controls.Add(this.mnTxtDescripcion);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(577, 328);
            this.pnlContenedor.TabIndex = 0;
            // 
            // btnLogoSubir
            // 
            this.btnLogoSubir.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnLogoSubir.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Gris;
            this.btnLogoSubir.FlatAppearance.BorderSize = 0;
            this.btnLogoSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnLogoSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnLogoSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogoSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogoSubir.ForeColor = System.Drawing.Color.White;
            this.btnLogoSubir.Location = new System.Drawing.Point(270, 122);
            this.btnLogoSubir.Name = "btnLogoSubir";
            this.btnLogoSubir.Size = new System.Drawing.Size(24, 22);
            this.btnLogoSubir.TabIndex = 43;
            this.btnLogoSubir.UseVisualStyleBackColor = false;
            this.btnLogoSubir.Click += new System.EventHandler(this.btnLogoSubir_Click);
            // 
            // txtLogo
            // 
            this.txtLogo.BackColor = System.Drawing.Color.White;
            this.txtLogo.Enabled = false;
            this.txtLogo.Location = new System.Drawing.Point(14, 123);
            this.txtLogo.Name = "txtLogo";
            this.txtLogo.Size = new System.Drawing.Size(250, 20);
            this.txtLogo.TabIndex = 42;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(3, 90);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(176, 13);
            this.labelMN1.TabIndex = 41;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "2. Selecciona el logo de tu empresa";
            // 
            // mnCmbTemplate
            // 
            this.mnCmbTemplate.AutoHideBorder = false;
            this.mnCmbTemplate.BackColor = System.Drawing.Color.White;
            this.mnCmbTemplate.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbTemplate.ColumnasQueOcupa = 0;
            this.mnCmbTemplate.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnCmbTemplate.Etiqueta = "";
            this.mnCmbTemplate.FilasQueOcupa = 0;
            this.mnCmbTemplate.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbTemplate.Location = new System.Drawing.Point(9, 182);
            this.mnCmbTemplate.MaxLength = 0;
            this.mnCmbTemplate.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbTemplate.Name = "mnCmbTemplate";
            this.mnCmbTemplate.Size = new System.Drawing.Size(283, 43);
            this.mnCmbTemplate.SoloLectura = false;
            this.mnCmbTemplate.TabIndex = 40;
            this.mnCmbTemplate.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbTemplate.Valor = "";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(338, 212);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(63, 13);
            this.linkLabel1.TabIndex = 39;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Vista Previa";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkVistaPrevia2_LinkClicked);
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(3, 166);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(136, 13);
            this.labelMN2.TabIndex = 38;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "3. Selecciona una template";
            // 
            // mnCmbTipobd
            // 
            this.mnCmbTipobd.AutoHideBorder = false;
            this.mnCmbTipobd.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbTipobd.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbTipobd.ColumnasQueOcupa = 0;
            this.mnCmbTipobd.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnCmbTipobd.Etiqueta = "";
            this.mnCmbTipobd.FilasQueOcupa = 0;
            this.mnCmbTipobd.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbTipobd.Location = new System.Drawing.Point(9, 266);
            this.mnCmbTipobd.MaxLength = 0;
            this.mnCmbTipobd.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbTipobd.Name = "mnCmbTipobd";
            this.mnCmbTipobd.Size = new System.Drawing.Size(283, 43);
            this.mnCmbTipobd.SoloLectura = false;
            this.mnCmbTipobd.TabIndex = 6;
            this.mnCmbTipobd.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbTipobd.Valor = "";
            // 
            // lblMensaje2
            // 
            this.lblMensaje2.AutoSize = true;
            this.lblMensaje2.campoTipoFicherocli = null;
            this.lblMensaje2.LlaveEtiexcel = null;
            this.lblMensaje2.LlaveIni = null;
            this.lblMensaje2.Location = new System.Drawing.Point(3, 250);
            this.lblMensaje2.Name = "lblMensaje2";
            this.lblMensaje2.SeccionIni = null;
            this.lblMensaje2.Size = new System.Drawing.Size(364, 13);
            this.lblMensaje2.TabIndex = 5;
            this.lblMensaje2.TablaEtiexcel = null;
            this.lblMensaje2.Text = "4. Selecciona en qué base de datos se creará la ficha al cubrir el Formulario";
            // 
            // lblMensaje
            // 
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.campoTipoFicherocli = null;
            this.lblMensaje.LlaveEtiexcel = null;
            this.lblMensaje.LlaveIni = null;
            this.lblMensaje.Location = new System.Drawing.Point(3, 14);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.SeccionIni = null;
            this.lblMensaje.Size = new System.Drawing.Size(211, 13);
            this.lblMensaje.TabIndex = 3;
            this.lblMensaje.TablaEtiexcel = null;
            this.lblMensaje.Text = "1. Selecciona un nombre para el Formulario";
            // 
            // mnChkVisible
            // 
            this.mnChkVisible.AutoHideBorder = false;
            this.mnChkVisible.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkVisible.CambiarUbicacionEtiqueta = true;
            this.mnChkVisible.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnChkVisible.ColumnasQueOcupa = 0;
            this.mnChkVisible.Etiqueta = "Habilitado";
            this.mnChkVisible.FilasQueOcupa = 0;
            this.mnChkVisible.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkVisible.LeftLabel = 25;
            this.mnChkVisible.Location = new System.Drawing.Point(344, 30);
            this.mnChkVisible.MaxLength = 0;
            this.mnChkVisible.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnChkVisible.Name = "mnChkVisible";
            this.mnChkVisible.Size = new System.Drawing.Size(89, 43);
            this.mnChkVisible.SoloLectura = false;
            this.mnChkVisible.TabIndex = 2;
            this.mnChkVisible.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnChkVisible.TopLabel = 22;
            this.mnChkVisible.Valor = false;
            // 
            // mnTxtDescripcion
            // 
            this.mnTxtDescripcion.AutoHideBorder = false;
            this.mnTxtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtDescripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTxtDescripcion.ColumnasQueOcupa = 0;
            this.mnTxtDescripcion.Etiqueta = "";
            this.mnTxtDescripcion.FilasQueOcupa = 0;
            this.mnTxtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtDescripcion.Location = new System.Drawing.Point(9, 30);
            this.mnTxtDescripcion.MaxLength = 0;
            this.mnTxtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtDescripcion.Name = "mnTxtDescripcion";
            this.mnTxtDescripcion.Size = new System.Drawing.Size(286, 43);
            this.mnTxtDescripcion.SoloLectura = false;
            this.mnTxtDescripcion.TabIndex = 1;
            this.mnTxtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTxtDescripcion.Valor = "";
            // 
            // pnlConfigEditarFormulariosClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlConfigEditarFormulariosClientes";
            this.Size = new System.Drawing.Size(577, 328);
            this.pnlContenedor.ResumeLayout(false);
            this.pnlContenedor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContenedor;
        private Controles.MNCampo mnTxtDescripcion;
        private Controles.MNCampo mnChkVisible;
        private Controles.LabelMN lblMensaje;
        private Controles.LabelMN lblMensaje2;
        private Controles.MNCampo mnCmbTipobd;
        private Controles.IxraLix.DaltaVia_WinForms btnLogoSubir;
        private System.Windows.Forms.TextBox txtLogo;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo mnCmbTemplate;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private Controles.LabelMN labelMN2;
    }
}
