namespace Comun.Historial {
    partial class frmConfiguracionPIA {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnGuardar = new Controles.IxraLix.DaltaVia();
            this.lblMesFinal = new Controles.LabelMN();
            this.lblMesInicial = new Controles.LabelMN();
            this.cmbFinal = new Controles.IxraLix.MNComboBox(this.components);
            this.cmbInicial = new Controles.IxraLix.MNComboBox(this.components);
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(168, 94);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TieneIconoNuevo = false;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Appearance.Options.UseTextOptions = true;
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.Location = new System.Drawing.Point(63, 94);
            this.btnGuardar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGuardar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 4;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TieneIconoNuevo = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // lblMesFinal
            // 
            this.lblMesFinal.AutoSize = true;
            this.lblMesFinal.campoTipoFicherocli = null;
            this.lblMesFinal.LlaveEtiexcel = null;
            this.lblMesFinal.LlaveIni = null;
            this.lblMesFinal.Location = new System.Drawing.Point(165, 28);
            this.lblMesFinal.Name = "lblMesFinal";
            this.lblMesFinal.SeccionIni = null;
            this.lblMesFinal.Size = new System.Drawing.Size(49, 13);
            this.lblMesFinal.TabIndex = 3;
            this.lblMesFinal.TablaEtiexcel = null;
            this.lblMesFinal.Text = "Mes final";
            // 
            // lblMesInicial
            // 
            this.lblMesInicial.AutoSize = true;
            this.lblMesInicial.campoTipoFicherocli = null;
            this.lblMesInicial.LlaveEtiexcel = null;
            this.lblMesInicial.LlaveIni = null;
            this.lblMesInicial.Location = new System.Drawing.Point(12, 28);
            this.lblMesInicial.Name = "lblMesInicial";
            this.lblMesInicial.SeccionIni = null;
            this.lblMesInicial.Size = new System.Drawing.Size(56, 13);
            this.lblMesInicial.TabIndex = 2;
            this.lblMesInicial.TablaEtiexcel = null;
            this.lblMesInicial.Text = "Mes inicial";
            // 
            // cmbFinal
            // 
            this.cmbFinal.BorderColor = System.Drawing.Color.Transparent;
            this.cmbFinal.FormattingEnabled = true;
            this.cmbFinal.HideBoxBorder = false;
            this.cmbFinal.Items.AddRange(new object[] {
            "Enero",
            "Febrero",
            "Marzo",
            "Abril",
            "Mayo",
            "Junio",
            "Julio",
            "Agosto",
            "Septiembre",
            "Octubre",
            "Noviembre",
            "Diciembre"});
            this.cmbFinal.Location = new System.Drawing.Point(168, 44);
            this.cmbFinal.Name = "cmbFinal";
            this.cmbFinal.Size = new System.Drawing.Size(150, 21);
            this.cmbFinal.TabIndex = 1;
            // 
            // cmbInicial
            // 
            this.cmbInicial.BorderColor = System.Drawing.Color.Transparent;
            this.cmbInicial.FormattingEnabled = true;
            this.cmbInicial.HideBoxBorder = false;
            this.cmbInicial.Items.AddRange(new object[] {
            "Enero",
            "Febrero",
            "Marzo",
            "Abril",
            "Mayo",
            "Junio",
            "Julio",
            "Agosto",
            "Septiembre",
            "Octubre",
            "Noviembre",
            "Diciembre"});
            this.cmbInicial.Location = new System.Drawing.Point(12, 44);
            this.cmbInicial.Name = "cmbInicial";
            this.cmbInicial.Size = new System.Drawing.Size(150, 21);
            this.cmbInicial.TabIndex = 0;
            // 
            // frmConfiguracionPIA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 155);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.lblMesFinal);
            this.Controls.Add(this.lblMesInicial);
            this.Controls.Add(this.cmbFinal);
            this.Controls.Add(this.cmbInicial);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfiguracionPIA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración PIA";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controles.IxraLix.MNComboBox cmbInicial;
        private Controles.IxraLix.MNComboBox cmbFinal;
        private Controles.LabelMN lblMesInicial;
        private Controles.LabelMN lblMesFinal;
        private Controles.IxraLix.DaltaVia btnGuardar;
        private Controles.IxraLix.DaltaVia btnCancelar;
    }
}
