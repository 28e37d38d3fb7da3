namespace Comun.Correo {
    partial class pnlCuerpoEmail {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPlano = new System.Windows.Forms.RichTextBox();
            this.txtHTML = new Controles.IxraLix.MNWebBrowser();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtPlano);
            this.panel1.Controls.Add(this.txtHTML);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(529, 306);
            this.panel1.TabIndex = 4;
            this.panel1.Visible = false;
            // 
            // txtPlano
            // 
            this.txtPlano.BackColor = System.Drawing.Color.White;
            this.txtPlano.DetectUrls = false;
            this.txtPlano.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPlano.Location = new System.Drawing.Point(0, 0);
            this.txtPlano.MinimumSize = new System.Drawing.Size(527, 304);
            this.txtPlano.Name = "txtPlano";
            this.txtPlano.ReadOnly = true;
            this.txtPlano.Size = new System.Drawing.Size(527, 304);
            this.txtPlano.TabIndex = 0;
            this.txtPlano.TabStop = false;
            this.txtPlano.Text = "";
            this.txtPlano.Visible = false;
            // 
            // txtHTML
            // 
            this.txtHTML.AllowWebBrowserDrop = false;
            this.txtHTML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHTML.Location = new System.Drawing.Point(0, 0);
            this.txtHTML.MinimumSize = new System.Drawing.Size(527, 304);
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.ScriptErrorsSuppressed = true;
            this.txtHTML.Size = new System.Drawing.Size(527, 304);
            this.txtHTML.TabIndex = 0;
            this.txtHTML.TabStop = false;
            // 
            // pnlCuerpoEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(529, 306);
            this.Name = "pnlCuerpoEmail";
            this.Size = new System.Drawing.Size(529, 306);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox txtPlano;
        private Controles.IxraLix.MNWebBrowser txtHTML;
    }
}
