namespace Comun.Agenda
{
    partial class pnlFiltrosAgenda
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
            this.btnFiltroEmpresa = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBorde = new Controles.IxraLix.MNPanel();
            this.SuspendLayout();
            // 
            // btnFiltroEmpresa
            // 
            this.btnFiltroEmpresa.BackColor = System.Drawing.Color.White;
            this.btnFiltroEmpresa.DibujarFoco = false;
            this.btnFiltroEmpresa.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFiltroEmpresa.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.BotonPrincipal;
            this.btnFiltroEmpresa.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnFiltroEmpresa.FlatAppearance.BorderSize = 0;
            this.btnFiltroEmpresa.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnFiltroEmpresa.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnFiltroEmpresa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltroEmpresa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltroEmpresa.ForeColor = System.Drawing.Color.Black;
            this.btnFiltroEmpresa.Location = new System.Drawing.Point(0, 0);
            this.btnFiltroEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.btnFiltroEmpresa.Name = "btnFiltroEmpresa";
            this.btnFiltroEmpresa.Size = new System.Drawing.Size(180, 40);
            this.btnFiltroEmpresa.TabIndex = 0;
            this.btnFiltroEmpresa.Text = "Empresa";
            this.btnFiltroEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFiltroEmpresa.UseVisualStyleBackColor = false;
            this.btnFiltroEmpresa.Click += new System.EventHandler(this.btnFiltroEmpresa_Click);
            // 
            // pnlBorde
            // 
            this.pnlBorde.BackColor = System.Drawing.Color.LightGray;
            this.pnlBorde.BorderColor = System.Drawing.Color.LightGray;
            this.pnlBorde.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBorde.Location = new System.Drawing.Point(0, 40);
            this.pnlBorde.Name = "pnlBorde";
            this.pnlBorde.Size = new System.Drawing.Size(180, 1);
            this.pnlBorde.TabIndex = 3;
            // 
            // pnlFiltrosAgenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlBorde);
            this.Controls.Add(this.btnFiltroEmpresa);
            this.Name = "pnlFiltrosAgenda";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.Size = new System.Drawing.Size(200, 150);
            this.ResumeLayout(false);
        }

        private Controles.IxraLix.DaltaVia_WinForms btnFiltroEmpresa;
        private Controles.IxraLix.MNPanel pnlBorde;
    }
}
