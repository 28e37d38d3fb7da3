namespace Comun.Seleccion
{
    partial class ctrlSeleccionUsuarios
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUsuarios = new DevExpress.XtraEditors.SimpleButton();
            this.txtUsuario = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlBotonGris = new System.Windows.Forms.Panel();
            this.btnUsuarios2 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBotonGris.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUsuarios
            // 
            this.btnUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuarios.Appearance.Options.UseTextOptions = true;
            this.btnUsuarios.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUsuarios.Location = new System.Drawing.Point(3, 1);
            this.btnUsuarios.LookAndFeel.SkinName = "WelleToBotones";
            this.btnUsuarios.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnUsuarios.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(20, 21);
            this.btnUsuarios.TabIndex = 1;
            this.btnUsuarios.Text = "...";
            this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuario.Location = new System.Drawing.Point(3, 1);
            this.txtUsuario.Margin = new System.Windows.Forms.Padding(0);
            this.txtUsuario.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.SelectionStart = 0;
            this.txtUsuario.Size = new System.Drawing.Size(192, 20);
            this.txtUsuario.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnUsuarios);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(235, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(26, 24);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtUsuario);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(199, 24);
            this.panel2.TabIndex = 0;
            // 
            // pnlBotonGris
            // 
            this.pnlBotonGris.Controls.Add(this.btnUsuarios2);
            this.pnlBotonGris.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonGris.Location = new System.Drawing.Point(199, 0);
            this.pnlBotonGris.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotonGris.Name = "pnlBotonGris";
            this.pnlBotonGris.Size = new System.Drawing.Size(36, 24);
            this.pnlBotonGris.TabIndex = 2;
            this.pnlBotonGris.Visible = false;
            // 
            // btnUsuarios2
            // 
            this.btnUsuarios2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuarios2.Location = new System.Drawing.Point(3, 0);
            this.btnUsuarios2.Name = "btnUsuarios2";
            this.btnUsuarios2.Size = new System.Drawing.Size(30, 24);
            this.btnUsuarios2.TabIndex = 3;
            this.btnUsuarios2.Text = "...";
            this.btnUsuarios2.UseVisualStyleBackColor = true;
            this.btnUsuarios2.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // ctrlSeleccionUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlBotonGris);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ctrlSeleccionUsuarios";
            this.Size = new System.Drawing.Size(261, 24);
            this.Click += new System.EventHandler(this.btnUsuarios_Click);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlBotonGris.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton btnUsuarios;
        private Controles.IxraLix.MNAutoCompleteTextbox txtUsuario;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlBotonGris;
        private System.Windows.Forms.Button btnUsuarios2;
    }
}
