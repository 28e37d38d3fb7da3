namespace Comun.ModelosAEAT
{
    partial class frmModeloAEAT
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
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.tabModeloEAT = new Controles.IxraLix.MNTabControl();
            this.pgResumen = new DevExpress.XtraTab.XtraTabPage();
            this.mnFlowPanel = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pgRegistros = new DevExpress.XtraTab.XtraTabPage();
            this.pnlTabRegistros = new System.Windows.Forms.Panel();
            this.pnlInferiorRegistros = new System.Windows.Forms.Panel();
            this.btnSiguiente = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAnterior = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajaHoja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaHoja = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesRegistros = new System.Windows.Forms.Panel();
            this.pnlCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabModeloEAT)).BeginInit();
            this.tabModeloEAT.SuspendLayout();
            this.pgResumen.SuspendLayout();
            this.pgRegistros.SuspendLayout();
            this.pnlInferiorRegistros.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlBotonesRegistros.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCentral
            // 
            this.pnlCentral.Controls.Add(this.tabModeloEAT);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(960, 506);
            this.pnlCentral.TabIndex = 0;
            // 
            // tabModeloEAT
            // 
            this.tabModeloEAT.AllowDrop = true;
            this.tabModeloEAT.Appearance.BackColor = System.Drawing.Color.White;
            this.tabModeloEAT.Appearance.Options.UseBackColor = true;
            this.tabModeloEAT.ClaveRegistro = "devenv\\Form\\tabModelosEAT";
            this.tabModeloEAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabModeloEAT.LookAndFeel.SkinName = "WelleToBotones";
            this.tabModeloEAT.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabModeloEAT.Location = new System.Drawing.Point(0, 0);
            this.tabModeloEAT.Name = "tabModeloEAT";
            this.tabModeloEAT.SelectedTabPage = this.pgResumen;
            this.tabModeloEAT.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabModeloEAT.Size = new System.Drawing.Size(960, 506);
            this.tabModeloEAT.TabIndex = 0;
            this.tabModeloEAT.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgResumen,
            this.pgRegistros});
            // 
            // pgResumen
            // 
            this.pgResumen.Controls.Add(this.mnFlowPanel);
            this.pgResumen.Name = "pgResumen";
            this.pgResumen.Size = new System.Drawing.Size(960, 476);
            this.pgResumen.Text = "Resumen";
            // 
            // mnFlowPanel
            // 
            this.mnFlowPanel.BackColor = System.Drawing.Color.White;
            this.mnFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.mnFlowPanel.Name = "mnFlowPanel";
            this.mnFlowPanel.Size = new System.Drawing.Size(960, 476);
            this.mnFlowPanel.TabIndex = 0;
            // 
            // pgRegistros
            // 
            this.pgRegistros.Controls.Add(this.pnlTabRegistros);
            this.pgRegistros.Controls.Add(this.pnlInferiorRegistros);
            this.pgRegistros.Name = "pgRegistros";
            this.pgRegistros.Size = new System.Drawing.Size(960, 476);
            this.pgRegistros.Text = "Registros";
            // 
            // pnlTabRegistros
            // 
            this.pnlTabRegistros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabRegistros.Location = new System.Drawing.Point(0, 0);
            this.pnlTabRegistros.Name = "pnlTabRegistros";
            this.pnlTabRegistros.Size = new System.Drawing.Size(960, 431);
            this.pnlTabRegistros.TabIndex = 0;
            // 
            // pnlInferiorRegistros
            // 
            this.pnlInferiorRegistros.Controls.Add(this.pnlBotonesRegistros);
            this.pnlInferiorRegistros.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferiorRegistros.Location = new System.Drawing.Point(0, 431);
            this.pnlInferiorRegistros.Name = "pnlInferiorRegistros";
            this.pnlInferiorRegistros.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlInferiorRegistros.Size = new System.Drawing.Size(960, 45);
            this.pnlInferiorRegistros.TabIndex = 1;
            // 
            // btnSiguiente
            // 
            this.btnSiguiente.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSiguiente.FlatAppearance.BorderSize = 0;
            this.btnSiguiente.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSiguiente.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSiguiente.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSiguiente.ForeColor = System.Drawing.Color.White;
            this.btnSiguiente.Location = new System.Drawing.Point(860, 2);
            this.btnSiguiente.Name = "btnSiguiente";
            this.btnSiguiente.Size = new System.Drawing.Size(90, 40);
            this.btnSiguiente.TabIndex = 3;
            this.btnSiguiente.Text = "&Siguiente";
            this.btnSiguiente.UseVisualStyleBackColor = false;
            this.btnSiguiente.Click += new System.EventHandler(this.btnSiguiente_Click);
            // 
            // btnAnterior
            // 
            this.btnAnterior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAnterior.FlatAppearance.BorderSize = 0;
            this.btnAnterior.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAnterior.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnterior.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnterior.ForeColor = System.Drawing.Color.White;
            this.btnAnterior.Location = new System.Drawing.Point(765, 2);
            this.btnAnterior.Name = "btnAnterior";
            this.btnAnterior.Size = new System.Drawing.Size(90, 40);
            this.btnAnterior.TabIndex = 2;
            this.btnAnterior.Text = "A&nterior";
            this.btnAnterior.UseVisualStyleBackColor = false;
            this.btnAnterior.Click += new System.EventHandler(this.btnAnterior_Click);
            // 
            // btnBajaHoja
            // 
            this.btnBajaHoja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajaHoja.FlatAppearance.BorderSize = 0;
            this.btnBajaHoja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajaHoja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajaHoja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajaHoja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajaHoja.ForeColor = System.Drawing.Color.White;
            this.btnBajaHoja.Location = new System.Drawing.Point(105, 2);
            this.btnBajaHoja.Name = "btnBajaHoja";
            this.btnBajaHoja.Size = new System.Drawing.Size(90, 40);
            this.btnBajaHoja.TabIndex = 1;
            this.btnBajaHoja.Text = "&Bajas";
            this.btnBajaHoja.UseVisualStyleBackColor = false;
            this.btnBajaHoja.Click += new System.EventHandler(this.btnBajaHoja_Click);
            // 
            // btnAltaHoja
            // 
            this.btnAltaHoja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltaHoja.FlatAppearance.BorderSize = 0;
            this.btnAltaHoja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltaHoja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltaHoja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaHoja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaHoja.ForeColor = System.Drawing.Color.White;
            this.btnAltaHoja.Location = new System.Drawing.Point(10, 2);
            this.btnAltaHoja.Name = "btnAltaHoja";
            this.btnAltaHoja.Size = new System.Drawing.Size(90, 40);
            this.btnAltaHoja.TabIndex = 0;
            this.btnAltaHoja.Text = "Al&tas";
            this.btnAltaHoja.UseVisualStyleBackColor = false;
            this.btnAltaHoja.Click += new System.EventHandler(this.btnAltaHoja_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 506);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(960, 45);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(485, 2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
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
            this.btnAceptar.Location = new System.Drawing.Point(385, 2);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotonesRegistros
            // 
            this.pnlBotonesRegistros.Controls.Add(this.btnAltaHoja);
            this.pnlBotonesRegistros.Controls.Add(this.btnBajaHoja);
            this.pnlBotonesRegistros.Controls.Add(this.btnAnterior);
            this.pnlBotonesRegistros.Controls.Add(this.btnSiguiente);
            this.pnlBotonesRegistros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesRegistros.Location = new System.Drawing.Point(10, 0);
            this.pnlBotonesRegistros.Name = "pnlBotonesRegistros";
            this.pnlBotonesRegistros.Size = new System.Drawing.Size(950, 45);
            this.pnlBotonesRegistros.TabIndex = 4;
            // 
            // frmModeloAEAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(960, 551);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmModeloAEAT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmModeloAEAT_Load);
            this.pnlCentral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabModeloEAT)).EndInit();
            this.tabModeloEAT.ResumeLayout(false);
            this.pgResumen.ResumeLayout(false);
            this.pgRegistros.ResumeLayout(false);
            this.pnlInferiorRegistros.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlBotonesRegistros.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.MNFlowLayoutPanel mnFlowPanel;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNTabControl tabModeloEAT;
        private DevExpress.XtraTab.XtraTabPage pgResumen;
        private DevExpress.XtraTab.XtraTabPage pgRegistros;
        private System.Windows.Forms.Panel pnlTabRegistros;
        private System.Windows.Forms.Panel pnlInferiorRegistros;
        private Controles.IxraLix.DaltaVia_WinForms btnSiguiente;
        private Controles.IxraLix.DaltaVia_WinForms btnAnterior;
        private Controles.IxraLix.DaltaVia_WinForms btnBajaHoja;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaHoja;
        private System.Windows.Forms.Panel pnlBotonesRegistros;
    }
}
