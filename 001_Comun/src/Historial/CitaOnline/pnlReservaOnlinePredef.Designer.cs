namespace Comun.Historial.CitaOnline {
    partial class pnlReservaOnlinePredef {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent() {
            this.lblImagen = new Controles.LabelMN();
            this.lblDescripcion = new Controles.LabelMN();
            this.txtImagen = new System.Windows.Forms.TextBox();
            this.btnImagen = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlNotas = new Comun.Pestañas.pnlPestañaNotas();
            this.pnlImagen = new Controles.IxraLix.MNPanel();
            this.pnlDescripcion = new Controles.IxraLix.MNPanel();
            this.pnlDescripcionAjuste = new Controles.IxraLix.MNPanel();
            this.pnlImagen.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlDescripcionAjuste.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblImagen
            // 
            this.lblImagen.AutoSize = true;
            this.lblImagen.campoTipoFicherocli = null;
            this.lblImagen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblImagen.LlaveEtiexcel = null;
            this.lblImagen.LlaveIni = null;
            this.lblImagen.Location = new System.Drawing.Point(18, 14);
            this.lblImagen.Name = "lblImagen";
            this.lblImagen.SeccionIni = null;
            this.lblImagen.Size = new System.Drawing.Size(356, 13);
            this.lblImagen.TabIndex = 0;
            this.lblImagen.TablaEtiexcel = null;
            this.lblImagen.Text = "1. Selecciona una imagen de este servicio para la web de Reserva Online";
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.campoTipoFicherocli = null;
            this.lblDescripcion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblDescripcion.LlaveEtiexcel = null;
            this.lblDescripcion.LlaveIni = null;
            this.lblDescripcion.Location = new System.Drawing.Point(18, 6);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.SeccionIni = null;
            this.lblDescripcion.Size = new System.Drawing.Size(398, 13);
            this.lblDescripcion.TabIndex = 1;
            this.lblDescripcion.TablaEtiexcel = null;
            this.lblDescripcion.Text = "2. Indica una descripción detallada de este servicio para la web de Reserva Online";
            // 
            // txtImagen
            // 
            this.txtImagen.Location = new System.Drawing.Point(21, 30);
            this.txtImagen.Name = "txtImagen";
            this.txtImagen.ReadOnly = true;
            this.txtImagen.Size = new System.Drawing.Size(400, 20);
            this.txtImagen.TabIndex = 2;
            // 
            // btnImagen
            // 
            this.btnImagen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnImagen.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Gris;
            this.btnImagen.FlatAppearance.BorderSize = 0;
            this.btnImagen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImagen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImagen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImagen.ForeColor = System.Drawing.Color.White;
            this.btnImagen.Location = new System.Drawing.Point(432, 30);
            this.btnImagen.Name = "btnImagen";
            this.btnImagen.Size = new System.Drawing.Size(24, 22);
            this.btnImagen.TabIndex = 37;
            this.btnImagen.UseVisualStyleBackColor = false;
            this.btnImagen.Click += new System.EventHandler(this.btnImagen_Click);
            // 
            // pnlNotas
            // 
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.Location = new System.Drawing.Point(0, 27);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(675, 158);
            this.pnlNotas.TabIndex = 3;
            this.pnlNotas.TituloNotasMaximizda = "";
            // 
            // pnlImagen
            // 
            this.pnlImagen.Controls.Add(this.lblImagen);
            this.pnlImagen.Controls.Add(this.txtImagen);
            this.pnlImagen.Controls.Add(this.btnImagen);
            this.pnlImagen.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlImagen.Name = "pnlImagen";
            this.pnlImagen.Size = new System.Drawing.Size(675, 65);
            this.pnlImagen.TabIndex = 38;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.pnlNotas);
            this.pnlDescripcion.Controls.Add(this.pnlDescripcionAjuste);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescripcion.Location = new System.Drawing.Point(0, 65);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(675, 185);
            this.pnlDescripcion.TabIndex = 39;
            // 
            // pnlDescripcionAjuste
            // 
            this.pnlDescripcionAjuste.Controls.Add(this.lblDescripcion);
            this.pnlDescripcionAjuste.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcionAjuste.Location = new System.Drawing.Point(0, 0);
            this.pnlDescripcionAjuste.Name = "pnlDescripcionAjuste";
            this.pnlDescripcionAjuste.Size = new System.Drawing.Size(675, 27);
            this.pnlDescripcionAjuste.TabIndex = 4;
            // 
            // pnlReservaOnlinePredef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlDescripcion);
            this.Controls.Add(this.pnlImagen);
            this.Name = "pnlReservaActuPredef";
            this.Size = new System.Drawing.Size(675, 250);
            this.pnlImagen.ResumeLayout(false);
            this.pnlImagen.PerformLayout();
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlDescripcionAjuste.ResumeLayout(false);
            this.pnlDescripcionAjuste.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.LabelMN lblImagen;
        private Controles.LabelMN lblDescripcion;
        private System.Windows.Forms.TextBox txtImagen;
        private Comun.Pestañas.pnlPestañaNotas pnlNotas;
        private Controles.IxraLix.DaltaVia_WinForms btnImagen;
        private Controles.IxraLix.MNPanel pnlImagen;
        private Controles.IxraLix.MNPanel pnlDescripcion;
        private Controles.IxraLix.MNPanel pnlDescripcionAjuste;
    }
}
