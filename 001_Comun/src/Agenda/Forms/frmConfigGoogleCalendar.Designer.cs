namespace Comun.Agenda.Forms
{
    partial class frmConfigGoogleCalendar
    {
        private System.ComponentModel.IContainer components = null;

        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private pnlConfigGoogleCalendar pnlConfigGoogleCalendar;
        private pnlGeneralGoogleCalendar pnlGeneralGoogleCalendar;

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
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlConfigGoogleCalendar = new pnlConfigGoogleCalendar();
            this.pnlGeneralGoogleCalendar = new pnlGeneralGoogleCalendar();
            this.pnlContenido.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.BorderColor = System.Drawing.Color.Transparent;
            this.pnlContenido.Controls.Add(this.pnlConfigGoogleCalendar);
            this.pnlContenido.Controls.Add(this.pnlGeneralGoogleCalendar);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(6);
            this.pnlContenido.Size = new System.Drawing.Size(615, 338);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 338);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(615, 57);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(304, 7);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Salir";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(206, 7);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlConfigGoogleCalendar
            // 
            this.pnlConfigGoogleCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.pnlConfigGoogleCalendar.Location = new System.Drawing.Point(309, 5);
            this.pnlConfigGoogleCalendar.Name = "pnlConfigGoogleCalendar";
            this.pnlConfigGoogleCalendar.Padding = new System.Windows.Forms.Padding(3);
            this.pnlConfigGoogleCalendar.Size = new System.Drawing.Size(300, 326);
            this.pnlConfigGoogleCalendar.TabIndex = 2;
            // 
            // pnlGeneralGoogleCalendar
            // 
            this.pnlGeneralGoogleCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGeneralGoogleCalendar.Location = new System.Drawing.Point(6, 6);
            this.pnlGeneralGoogleCalendar.Name = "pnlGeneralGoogleCalendar";
            this.pnlGeneralGoogleCalendar.Size = new System.Drawing.Size(308, 326);
            this.pnlGeneralGoogleCalendar.TabIndex = 1;
            // 
            // frmConfigGoogleCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(615, 395);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigGoogleCalendar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sincronización Google Calendar";
            this.Shown += new System.EventHandler(this.frmConfigGoogleCalendar_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmConfigGoogleCalendar_KeyUp);
            this.pnlContenido.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
