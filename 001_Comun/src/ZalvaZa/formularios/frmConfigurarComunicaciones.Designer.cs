namespace Comun.ZalvaZa.formularios
{
    partial class frmConfigurarComunicaciones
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
            this.pnlDatos = new Controles.IxraLix.MNPanel();
            this.grpPlantillas = new System.Windows.Forms.GroupBox();
            this.btnPlantillaFax = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPlantillaCorreo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPlantillaCarta = new Controles.IxraLix.DaltaVia_WinForms();
            this.txtPlantillaFax = new System.Windows.Forms.TextBox();
            this.txtPlantillaCorreo = new System.Windows.Forms.TextBox();
            this.txtPlantillaCarta = new System.Windows.Forms.TextBox();
            this.grpChecks = new System.Windows.Forms.GroupBox();
            this.chkFax = new System.Windows.Forms.CheckBox();
            this.chkCorreo = new System.Windows.Forms.CheckBox();
            this.chkCarta = new System.Windows.Forms.CheckBox();
            this.pnlBotonera = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatos.SuspendLayout();
            this.grpPlantillas.SuspendLayout();
            this.grpChecks.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.grpPlantillas);
            this.pnlDatos.Controls.Add(this.grpChecks);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(484, 151);
            this.pnlDatos.TabIndex = 0;
            // 
            // grpPlantillas
            // 
            this.grpPlantillas.Controls.Add(this.btnPlantillaFax);
            this.grpPlantillas.Controls.Add(this.btnPlantillaCorreo);
            this.grpPlantillas.Controls.Add(this.btnPlantillaCarta);
            this.grpPlantillas.Controls.Add(this.txtPlantillaFax);
            this.grpPlantillas.Controls.Add(this.txtPlantillaCorreo);
            this.grpPlantillas.Controls.Add(this.txtPlantillaCarta);
            this.grpPlantillas.Location = new System.Drawing.Point(150, 15);
            this.grpPlantillas.Name = "grpPlantillas";
            this.grpPlantillas.Size = new System.Drawing.Size(322, 120);
            this.grpPlantillas.TabIndex = 1;
            this.grpPlantillas.TabStop = false;
            this.grpPlantillas.Text = "Plantilla";
            // 
            // btnPlantillaFax
            // 
            this.btnPlantillaFax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnPlantillaFax.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Seleccionar;
            this.btnPlantillaFax.FlatAppearance.BorderSize = 0;
            this.btnPlantillaFax.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPlantillaFax.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnPlantillaFax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlantillaFax.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlantillaFax.ForeColor = System.Drawing.Color.White;
            this.btnPlantillaFax.Location = new System.Drawing.Point(288, 86);
            this.btnPlantillaFax.Name = "btnPlantillaFax";
            this.btnPlantillaFax.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaFax.TabIndex = 5;
            this.btnPlantillaFax.UseVisualStyleBackColor = false;
            this.btnPlantillaFax.Click += new System.EventHandler(this.btnPlantillaFax_Click);
            // 
            // btnPlantillaCorreo
            // 
            this.btnPlantillaCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnPlantillaCorreo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Seleccionar;
            this.btnPlantillaCorreo.FlatAppearance.BorderSize = 0;
            this.btnPlantillaCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPlantillaCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnPlantillaCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlantillaCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlantillaCorreo.ForeColor = System.Drawing.Color.White;
            this.btnPlantillaCorreo.Location = new System.Drawing.Point(288, 51);
            this.btnPlantillaCorreo.Name = "btnPlantillaCorreo";
            this.btnPlantillaCorreo.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaCorreo.TabIndex = 4;
            this.btnPlantillaCorreo.UseVisualStyleBackColor = false;
            this.btnPlantillaCorreo.Click += new System.EventHandler(this.btnPlantillaCorreo_Click);
            // 
            // btnPlantillaCarta
            // 
            this.btnPlantillaCarta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnPlantillaCarta.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Seleccionar;
            this.btnPlantillaCarta.FlatAppearance.BorderSize = 0;
            this.btnPlantillaCarta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPlantillaCarta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnPlantillaCarta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlantillaCarta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlantillaCarta.ForeColor = System.Drawing.Color.White;
            this.btnPlantillaCarta.Location = new System.Drawing.Point(288, 16);
            this.btnPlantillaCarta.Name = "btnPlantillaCarta";
            this.btnPlantillaCarta.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaCarta.TabIndex = 3;
            this.btnPlantillaCarta.UseVisualStyleBackColor = false;
            this.btnPlantillaCarta.Click += new System.EventHandler(this.btnPlantillaCarta_Click);
            // 
            // txtPlantillaFax
            // 
            this.txtPlantillaFax.Location = new System.Drawing.Point(6, 88);
            this.txtPlantillaFax.Name = "txtPlantillaFax";
            this.txtPlantillaFax.ReadOnly = true;
            this.txtPlantillaFax.Size = new System.Drawing.Size(275, 20);
            this.txtPlantillaFax.TabIndex = 2;
            // 
            // txtPlantillaCorreo
            // 
            this.txtPlantillaCorreo.Location = new System.Drawing.Point(6, 53);
            this.txtPlantillaCorreo.Name = "txtPlantillaCorreo";
            this.txtPlantillaCorreo.ReadOnly = true;
            this.txtPlantillaCorreo.Size = new System.Drawing.Size(275, 20);
            this.txtPlantillaCorreo.TabIndex = 1;
            // 
            // txtPlantillaCarta
            // 
            this.txtPlantillaCarta.Location = new System.Drawing.Point(6, 18);
            this.txtPlantillaCarta.Name = "txtPlantillaCarta";
            this.txtPlantillaCarta.ReadOnly = true;
            this.txtPlantillaCarta.Size = new System.Drawing.Size(275, 20);
            this.txtPlantillaCarta.TabIndex = 0;
            // 
            // grpChecks
            // 
            this.grpChecks.Controls.Add(this.chkFax);
            this.grpChecks.Controls.Add(this.chkCorreo);
            this.grpChecks.Controls.Add(this.chkCarta);
            this.grpChecks.Location = new System.Drawing.Point(15, 15);
            this.grpChecks.Name = "grpChecks";
            this.grpChecks.Size = new System.Drawing.Size(130, 120);
            this.grpChecks.TabIndex = 0;
            this.grpChecks.TabStop = false;
            this.grpChecks.Text = "Vías de Comunicación";
            // 
            // chkFax
            // 
            this.chkFax.AutoSize = true;
            this.chkFax.Location = new System.Drawing.Point(15, 90);
            this.chkFax.Name = "chkFax";
            this.chkFax.Size = new System.Drawing.Size(43, 17);
            this.chkFax.TabIndex = 2;
            this.chkFax.Text = "Fax";
            this.chkFax.UseVisualStyleBackColor = true;
            this.chkFax.CheckedChanged += new System.EventHandler(this.chkFax_CheckedChanged);
            // 
            // chkCorreo
            // 
            this.chkCorreo.AutoSize = true;
            this.chkCorreo.Location = new System.Drawing.Point(15, 55);
            this.chkCorreo.Name = "chkCorreo";
            this.chkCorreo.Size = new System.Drawing.Size(57, 17);
            this.chkCorreo.TabIndex = 1;
            this.chkCorreo.Text = "Correo";
            this.chkCorreo.UseVisualStyleBackColor = true;
            this.chkCorreo.CheckedChanged += new System.EventHandler(this.chkCorreo_CheckedChanged);
            // 
            // chkCarta
            // 
            this.chkCarta.AutoSize = true;
            this.chkCarta.Location = new System.Drawing.Point(15, 20);
            this.chkCarta.Name = "chkCarta";
            this.chkCarta.Size = new System.Drawing.Size(51, 17);
            this.chkCarta.TabIndex = 0;
            this.chkCarta.Text = "Carta";
            this.chkCarta.UseVisualStyleBackColor = true;
            this.chkCarta.CheckedChanged += new System.EventHandler(this.chkCarta_CheckedChanged);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 151);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(484, 60);
            this.pnlBotonera.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(254, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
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
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(140, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmConfigurarComunicaciones
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(484, 211);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurarComunicaciones";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurar Comunicaciones";
            this.pnlDatos.ResumeLayout(false);
            this.grpPlantillas.ResumeLayout(false);
            this.grpPlantillas.PerformLayout();
            this.grpChecks.ResumeLayout(false);
            this.grpChecks.PerformLayout();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Controles.IxraLix.MNPanel pnlDatos;
        private Controles.IxraLix.MNPanel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.GroupBox grpPlantillas;
        private System.Windows.Forms.TextBox txtPlantillaCorreo;
        private System.Windows.Forms.TextBox txtPlantillaCarta;
        private System.Windows.Forms.TextBox txtPlantillaFax;
        private System.Windows.Forms.GroupBox grpChecks;
        private System.Windows.Forms.CheckBox chkFax;
        private System.Windows.Forms.CheckBox chkCorreo;
        private System.Windows.Forms.CheckBox chkCarta;
        private Controles.IxraLix.DaltaVia_WinForms btnPlantillaFax;
        private Controles.IxraLix.DaltaVia_WinForms btnPlantillaCarta;
        private Controles.IxraLix.DaltaVia_WinForms btnPlantillaCorreo;
    }
}
