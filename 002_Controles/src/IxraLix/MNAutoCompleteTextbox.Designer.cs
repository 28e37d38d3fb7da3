namespace Controles.IxraLix
{
    public partial class MNAutoCompleteTextbox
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
            this.pnlBorde = new System.Windows.Forms.Panel();
            this.pnlComponentes = new System.Windows.Forms.Panel();
            this.lblTecleaParaBuscar = new LabelMN();
            this.txt = new PopupControl.ComboBox();
            this.cmb = new PopupControl.ComboBox();
            this.pnlBorde.SuspendLayout();
            this.pnlComponentes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBorde
            // 
            this.pnlBorde.BackColor = System.Drawing.Color.Black;
            this.pnlBorde.Controls.Add(this.pnlComponentes);
            this.pnlBorde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorde.Location = new System.Drawing.Point(0, 0);
            this.pnlBorde.Name = "pnlBorde";
            this.pnlBorde.Size = new System.Drawing.Size(150, 21);
            this.pnlBorde.TabIndex = 2;
            // 
            // pnlComponentes
            // 
            this.pnlComponentes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlComponentes.BackColor = System.Drawing.Color.White;
            this.pnlComponentes.Controls.Add(this.lblTecleaParaBuscar);
            this.pnlComponentes.Controls.Add(this.txt);
            this.pnlComponentes.Controls.Add(this.cmb);
            this.pnlComponentes.Location = new System.Drawing.Point(1, 1);
            this.pnlComponentes.Name = "pnlComponentes";
            this.pnlComponentes.Size = new System.Drawing.Size(148, 19);
            this.pnlComponentes.TabIndex = 2;
            // 
            // lblTecleaParaBuscar
            // 
            this.lblTecleaParaBuscar.BackColor = System.Drawing.Color.White;
            this.lblTecleaParaBuscar.campoTipoFicherocli = null;
            this.lblTecleaParaBuscar.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblTecleaParaBuscar.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblTecleaParaBuscar.LlaveEtiexcel = null;
            this.lblTecleaParaBuscar.LlaveIni = null;
            this.lblTecleaParaBuscar.Location = new System.Drawing.Point(3, 2);
            this.lblTecleaParaBuscar.Name = "lblTecleaParaBuscar";
            this.lblTecleaParaBuscar.SeccionIni = null;
            this.lblTecleaParaBuscar.Size = new System.Drawing.Size(150, 20);
            this.lblTecleaParaBuscar.TabIndex = 1;
            this.lblTecleaParaBuscar.TablaEtiexcel = null;
            this.lblTecleaParaBuscar.Text = "Escribe para buscar";
            this.lblTecleaParaBuscar.Click += new System.EventHandler(this.lblTecleaParaBuscar_Click);
            this.lblTecleaParaBuscar.DoubleClick += new System.EventHandler(this.lblTecleaParaBuscar_DoubleClick);
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.BackColor = System.Drawing.Color.White;
            this.txt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.txt.Location = new System.Drawing.Point(-1, -1);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(150, 21);
            this.txt.TabIndex = 0;
            this.txt.DoubleClick += new System.EventHandler(this.txt_DoubleClick);
            this.txt.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // cmb
            // 
            this.cmb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cmb.FormattingEnabled = true;
            this.cmb.Location = new System.Drawing.Point(-1, -1);
            this.cmb.Name = "cmb";
            this.cmb.Size = new System.Drawing.Size(1, 21);
            this.cmb.TabIndex = 0;
            this.cmb.TabStop = false;
            this.cmb.DropDown += new System.EventHandler(this.cmb_DropDown);
            this.cmb.DropDownClosed += new System.EventHandler(this.cmb_DropDownClosed);
            // 
            // MNAutoCompleteTextbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBorde);
            this.Name = "MNAutoCompleteTextbox";
            this.Size = new System.Drawing.Size(150, 21);
            this.Load += new System.EventHandler(this.MNAutoCompleteTextbox_Load);
            this.pnlBorde.ResumeLayout(false);
            this.pnlComponentes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PopupControl.ComboBox cmb;
        private PopupControl.ComboBox txt;
        private LabelMN lblTecleaParaBuscar;
        private System.Windows.Forms.Panel pnlBorde;
        private System.Windows.Forms.Panel pnlComponentes;
    }
}
