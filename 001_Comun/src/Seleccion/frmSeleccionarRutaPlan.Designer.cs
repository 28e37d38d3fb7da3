namespace Comun.Seleccion
{
    partial class frmSeleccionarRutaPlan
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
            this.grpRuta = new System.Windows.Forms.GroupBox();
            this.btnFolderDialog = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblRuta = new System.Windows.Forms.Label();
            this.txtRuta = new System.Windows.Forms.TextBox();
            this.grpModo = new System.Windows.Forms.GroupBox();
            this.pnlRutaSave = new System.Windows.Forms.Panel();
            this.btnSaveFolder = new Controles.IxraLix.DaltaVia_WinForms();
            this.txtRutaSave = new System.Windows.Forms.TextBox();
            this.chkRutaSave = new System.Windows.Forms.CheckBox();
            this.rdLink = new System.Windows.Forms.RadioButton();
            this.rdBorrar = new System.Windows.Forms.RadioButton();
            this.rdBorrarYAcceso = new System.Windows.Forms.RadioButton();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.marco3D1 = new Controles.Marco3D();
            this.grpRuta.SuspendLayout();
            this.grpModo.SuspendLayout();
            this.pnlRutaSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRuta
            // 
            this.grpRuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grpRuta.Controls.Add(this.btnFolderDialog);
            this.grpRuta.Controls.Add(this.lblRuta);
            this.grpRuta.Controls.Add(this.txtRuta);
            this.grpRuta.Location = new System.Drawing.Point(7, 12);
            this.grpRuta.Name = "grpRuta";
            this.grpRuta.Size = new System.Drawing.Size(482, 74);
            this.grpRuta.TabIndex = 30;
            this.grpRuta.TabStop = false;
            this.grpRuta.Text = "Ruta de Instalación";
            // 
            // btnFolderDialog
            // 
            this.btnFolderDialog.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFolderDialog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFolderDialog.FlatAppearance.BorderSize = 0;
            this.btnFolderDialog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFolderDialog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFolderDialog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFolderDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFolderDialog.ForeColor = System.Drawing.Color.White;
            this.btnFolderDialog.Location = new System.Drawing.Point(446, 35);
            this.btnFolderDialog.Name = "btnFolderDialog";
            this.btnFolderDialog.Size = new System.Drawing.Size(26, 20);
            this.btnFolderDialog.TabIndex = 32;
            this.btnFolderDialog.Text = "...";
            this.btnFolderDialog.UseVisualStyleBackColor = true;
            this.btnFolderDialog.Click += new System.EventHandler(this.btnFolderDialog_Click);
            // 
            // lblRuta
            // 
            this.lblRuta.AutoSize = true;
            this.lblRuta.Location = new System.Drawing.Point(11, 16);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(233, 13);
            this.lblRuta.TabIndex = 31;
            this.lblRuta.Text = "Seleccione la ruta de instalación de WelleTo";
            // 
            // txtRuta
            // 
            this.txtRuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRuta.Location = new System.Drawing.Point(14, 35);
            this.txtRuta.Name = "txtRuta";
            this.txtRuta.Size = new System.Drawing.Size(426, 20);
            this.txtRuta.TabIndex = 30;
            // 
            // grpModo
            // 
            this.grpModo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpModo.Controls.Add(this.pnlRutaSave);
            this.grpModo.Controls.Add(this.rdLink);
            this.grpModo.Controls.Add(this.rdBorrar);
            this.grpModo.Controls.Add(this.rdBorrarYAcceso);
            this.grpModo.Location = new System.Drawing.Point(7, 92);
            this.grpModo.Name = "grpModo";
            this.grpModo.Size = new System.Drawing.Size(482, 160);
            this.grpModo.TabIndex = 31;
            this.grpModo.TabStop = false;
            this.grpModo.Text = "Modo de Asociación";
            // 
            // pnlRutaSave
            // 
            this.pnlRutaSave.Controls.Add(this.btnSaveFolder);
            this.pnlRutaSave.Controls.Add(this.txtRutaSave);
            this.pnlRutaSave.Controls.Add(this.chkRutaSave);
            this.pnlRutaSave.Location = new System.Drawing.Point(29, 42);
            this.pnlRutaSave.Name = "pnlRutaSave";
            this.pnlRutaSave.Size = new System.Drawing.Size(448, 57);
            this.pnlRutaSave.TabIndex = 3;
            // 
            // btnSaveFolder
            // 
            this.btnSaveFolder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaveFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSaveFolder.FlatAppearance.BorderSize = 0;
            this.btnSaveFolder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSaveFolder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSaveFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveFolder.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveFolder.ForeColor = System.Drawing.Color.White;
            this.btnSaveFolder.Location = new System.Drawing.Point(415, 26);
            this.btnSaveFolder.Name = "btnSaveFolder";
            this.btnSaveFolder.Size = new System.Drawing.Size(26, 20);
            this.btnSaveFolder.TabIndex = 33;
            this.btnSaveFolder.Text = "...";
            this.btnSaveFolder.UseVisualStyleBackColor = true;
            this.btnSaveFolder.Click += new System.EventHandler(this.btnSaveFolder_Click);
            // 
            // txtRutaSave
            // 
            this.txtRutaSave.Location = new System.Drawing.Point(13, 26);
            this.txtRutaSave.Name = "txtRutaSave";
            this.txtRutaSave.Size = new System.Drawing.Size(398, 20);
            this.txtRutaSave.TabIndex = 1;
            // 
            // chkRutaSave
            // 
            this.chkRutaSave.AutoSize = true;
            this.chkRutaSave.Location = new System.Drawing.Point(13, 3);
            this.chkRutaSave.Name = "chkRutaSave";
            this.chkRutaSave.Size = new System.Drawing.Size(418, 17);
            this.chkRutaSave.TabIndex = 0;
            this.chkRutaSave.Text = "Ruta por defecto para guardar los accesos directos de archivos de nueva creación";
            this.chkRutaSave.UseVisualStyleBackColor = true;
            this.chkRutaSave.CheckedChanged += new System.EventHandler(this.chkRutaSave_CheckedChanged);
            // 
            // rdLink
            // 
            this.rdLink.AutoSize = true;
            this.rdLink.Location = new System.Drawing.Point(14, 128);
            this.rdLink.Name = "rdLink";
            this.rdLink.Size = new System.Drawing.Size(384, 17);
            this.rdLink.TabIndex = 2;
            this.rdLink.TabStop = true;
            this.rdLink.Text = "Mantener el archivo en su ubicación habitual y asociar un link a WelleTo";
            this.rdLink.UseVisualStyleBackColor = true;
            // 
            // rdBorrar
            // 
            this.rdBorrar.AutoSize = true;
            this.rdBorrar.Location = new System.Drawing.Point(14, 105);
            this.rdBorrar.Name = "rdBorrar";
            this.rdBorrar.Size = new System.Drawing.Size(353, 17);
            this.rdBorrar.TabIndex = 1;
            this.rdBorrar.TabStop = true;
            this.rdBorrar.Text = "Trasladar el archivo a WelleTo borrándolo de su ubicación original";
            this.rdBorrar.UseVisualStyleBackColor = true;
            // 
            // rdBorrarYAcceso
            // 
            this.rdBorrarYAcceso.AutoSize = true;
            this.rdBorrarYAcceso.Location = new System.Drawing.Point(14, 19);
            this.rdBorrarYAcceso.Name = "rdBorrarYAcceso";
            this.rdBorrarYAcceso.Size = new System.Drawing.Size(419, 17);
            this.rdBorrarYAcceso.TabIndex = 0;
            this.rdBorrarYAcceso.TabStop = true;
            this.rdBorrarYAcceso.Text = "Trasladar el archivo a WelleTo y dejar un acceso directo en la ubicación origina" +
    "l";
            this.rdBorrarYAcceso.UseVisualStyleBackColor = true;
            this.rdBorrarYAcceso.CheckedChanged += new System.EventHandler(this.rdBorrarYAcceso_CheckedChanged);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(242, 264);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 26;
            this.btnCancelar.Text = "Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(146, 264);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 25;
            this.btnAceptar.Text = "Aceptar";
            // 
            // marco3D1
            // 
            this.marco3D1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marco3D1.Location = new System.Drawing.Point(7, 258);
            this.marco3D1.Name = "marco3D1";
            this.marco3D1.Size = new System.Drawing.Size(482, 51);
            this.marco3D1.TabIndex = 27;
            this.marco3D1.TabStop = false;
            this.marco3D1.Text = "marco3D1";
            // 
            // frmSeleccionarRutaPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 316);
            this.Controls.Add(this.grpRuta);
            this.Controls.Add(this.grpModo);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.marco3D1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarRutaPlan";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            this.Load += new System.EventHandler(this.frmSeleccionarRutaPlan_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSeleccionarRutaPlan_FormClosing);
            this.grpRuta.ResumeLayout(false);
            this.grpRuta.PerformLayout();
            this.grpModo.ResumeLayout(false);
            this.grpModo.PerformLayout();
            this.pnlRutaSave.ResumeLayout(false);
            this.pnlRutaSave.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.Marco3D marco3D1;
        private System.Windows.Forms.GroupBox grpRuta;
        private Controles.IxraLix.DaltaVia_WinForms btnFolderDialog;
        private System.Windows.Forms.Label lblRuta;
        private System.Windows.Forms.TextBox txtRuta;
        private System.Windows.Forms.GroupBox grpModo;
        private System.Windows.Forms.RadioButton rdLink;
        private System.Windows.Forms.RadioButton rdBorrar;
        private System.Windows.Forms.RadioButton rdBorrarYAcceso;
        private System.Windows.Forms.Panel pnlRutaSave;
        private Controles.IxraLix.DaltaVia_WinForms btnSaveFolder;
        private System.Windows.Forms.TextBox txtRutaSave;
        private System.Windows.Forms.CheckBox chkRutaSave;
    }
}
