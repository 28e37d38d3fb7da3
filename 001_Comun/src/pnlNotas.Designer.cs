namespace Comun
{
    partial class pnlNotas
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDatos = new Controles.RichHtmlEditor();
            this.tabDetalles = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).BeginInit();
            this.tabDetalles.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtDatos);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 325);
            this.panel1.TabIndex = 3;
            // 
            // txtDatos
            // 
            this.txtDatos.AceptarTabulaciones = true;
            this.txtDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDatos.estilo = Controles.RichHtmlEditor.Estilo.Completo;
            this.txtDatos.INDENT = 10;
            this.txtDatos.Location = new System.Drawing.Point(0, 0);
            this.txtDatos.Name = "txtDatos";
            this.txtDatos.Size = new System.Drawing.Size(550, 325);
            this.txtDatos.TabIndex = 7;
            this.txtDatos.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtDatos.TextoPlano = "";
            this.txtDatos.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            this.txtDatos.TextoModificado += new System.EventHandler(this.txtNotas_TextoModificado);
            this.txtDatos.Load += new System.EventHandler(this.txtDatos_Load);
            this.txtDatos.Leave += new System.EventHandler(this.txtDatos_Leave);
            // 
            // tabDetalles
            // 
            this.tabDetalles.AllowDrop = true;
            this.tabDetalles.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabDetalles.Appearance.Options.UseBackColor = true;
            this.tabDetalles.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabDetalles.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabDetalles.Location = new System.Drawing.Point(0, 0);
            this.tabDetalles.LookAndFeel.SkinName = "WelleToBotones";
            this.tabDetalles.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabDetalles.Name = "tabDetalles";
            this.tabDetalles.SelectedTabPage = this.tabNotas;
            this.tabDetalles.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabDetalles.Size = new System.Drawing.Size(550, 35);
            this.tabDetalles.TabIndex = 8;
            this.tabDetalles.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas});
            this.tabDetalles.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDetalles_SelectedPageChanged);
            // 
            // tabNotas
            // 
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(550, 5);
            this.tabNotas.Text = "Notas";
            // 
            // pnlNotas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabDetalles);
            this.Name = "pnlNotas";
            this.Size = new System.Drawing.Size(550, 360);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).EndInit();
            this.tabDetalles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Controles.RichHtmlEditor txtDatos;
        private Controles.IxraLix.MNTabControl tabDetalles;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
    }
}
