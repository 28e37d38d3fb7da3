namespace Comun.Clientes.Pestañas.DatosSociales.Consejeros
{
    partial class frmModificarConsejero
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
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.pnlDatosGeneralesSocComun = new pnlDatosSocialesComun();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlDatosSocialesComunInferior1 = new pnlDatosSocialesComunInferior();
            this.pnlDatosGenerales.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.pnlDatosGeneralesSocComun);
            this.pnlDatosGenerales.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(760, 243);
            this.pnlDatosGenerales.TabIndex = 0;
            // 
            // pnlDatosGeneralesSocComun
            // 
            this.pnlDatosGeneralesSocComun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGeneralesSocComun.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGeneralesSocComun.Name = "pnlDatosGeneralesSocComun";
            this.pnlDatosGeneralesSocComun.Size = new System.Drawing.Size(760, 243);
            this.pnlDatosGeneralesSocComun.TabIndex = 0;
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 551);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(784, 60);
            this.panelBotonera.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(395, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(299, 10);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInferior.BackColor = System.Drawing.Color.White;
            this.pnlInferior.Controls.Add(this.pnlDatosSocialesComunInferior1);
            this.pnlInferior.Location = new System.Drawing.Point(12, 261);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(760, 284);
            this.pnlInferior.TabIndex = 1;
            // 
            // pnlDatosSocialesComunInferior1
            // 
            this.pnlDatosSocialesComunInferior1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosSocialesComunInferior1.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosSocialesComunInferior1.Name = "pnlDatosSocialesComunInferior1";
            this.pnlDatosSocialesComunInferior1.Size = new System.Drawing.Size(760, 284);
            this.pnlDatosSocialesComunInferior1.TabIndex = 0;
            this.pnlDatosSocialesComunInferior1.Vista = pnlDatosSocialesComunInferior.ModoVista.administrador;
            // 
            // frmModificarConsejero
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(784, 611);
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlDatosGenerales);
            this.Controls.Add(this.panelBotonera);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 650);
            this.Name = "frmModificarConsejero";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta consejero delegado";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlDatosGenerales;
        private System.Windows.Forms.Panel panelBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private System.Windows.Forms.Panel pnlInferior;
    }
}
