namespace Comun.HerramientasChequeo
{
    partial class frmChequeoDescuadreTotalesFE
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
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGridDescuadreTot = new Comun.HerramientasChequeo.paneles.pnlGridDescuadreTotales();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 305);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(693, 51);
            this.pnlBotones.TabIndex = 9;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(0, 5);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 7;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // pnlGridDescuadreTot
            // 
            this.pnlGridDescuadreTot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridDescuadreTot.Location = new System.Drawing.Point(0, 0);
            this.pnlGridDescuadreTot.Name = "pnlGridDescuadreTot";
            this.pnlGridDescuadreTot.Size = new System.Drawing.Size(693, 305);
            this.pnlGridDescuadreTot.TabIndex = 10;
            // 
            // frmChequeoDescuadreTotalesFE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 356);
            this.Controls.Add(this.pnlGridDescuadreTot);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmChequeoDescuadreTotalesFE";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chequeo descuadres en totales en Facturas Emitidas";
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private Comun.HerramientasChequeo.paneles.pnlGridDescuadreTotales pnlGridDescuadreTot;
    }
}
