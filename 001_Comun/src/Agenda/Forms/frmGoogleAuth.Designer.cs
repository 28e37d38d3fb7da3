namespace Comun.Agenda.Forms
{
    partial class frmGoogleAuth
    {
        private System.ComponentModel.IContainer components = null;

        private pnlTokenGoogleCalendar pnlTokenGoogleCalendar;
        private Controles.IxraLix.MNPanel mnPanel1;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;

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
            this.pnlTokenGoogleCalendar = new pnlTokenGoogleCalendar();
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTokenGoogleCalendar
            // 
            this.pnlTokenGoogleCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTokenGoogleCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTokenGoogleCalendar.Location = new System.Drawing.Point(0, 0);
            this.pnlTokenGoogleCalendar.Name = "pnlTokenGoogleCalendar";
            this.pnlTokenGoogleCalendar.Size = new System.Drawing.Size(603, 320);
            this.pnlTokenGoogleCalendar.TabIndex = 0;
            // 
            // mnPanel1
            // 
            this.mnPanel1.BorderColor = System.Drawing.Color.LightGray;
            this.mnPanel1.Controls.Add(this.btnSalir);
            this.mnPanel1.Controls.Add(this.btnGuardar);
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mnPanel1.Location = new System.Drawing.Point(0, 270);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new System.Drawing.Size(603, 50);
            this.mnPanel1.TabIndex = 1;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(313, 7);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(199, 7);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmGoogleAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 320);
            this.Controls.Add(this.mnPanel1);
            this.Controls.Add(this.pnlTokenGoogleCalendar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGoogleAuth";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conexión Google Calendar";
            this.Load += new System.EventHandler(this.frmGoogleAuth_Load);
            this.mnPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.ShowIcon = false;
        }
    }
}
