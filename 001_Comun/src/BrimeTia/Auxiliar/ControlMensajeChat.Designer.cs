namespace Comun.BrimeTia.Auxiliar
{
    partial class ControlMensajeChat
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFecha = new System.Windows.Forms.Label();
            this.txt = new System.Windows.Forms.TextBox();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.pnlDocking = new System.Windows.Forms.Panel();
            this.pnlRemitente = new System.Windows.Forms.Panel();
            this.lblRemitente = new System.Windows.Forms.Label();
            this.pnlVisto = new Controles.IxraLix.MNPanel();
            this.visto = new System.Windows.Forms.PictureBox();
            this.pnlFill.SuspendLayout();
            this.pnlDocking.SuspendLayout();
            this.pnlRemitente.SuspendLayout();
            this.pnlVisto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visto)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFecha
            // 
            this.lblFecha.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFecha.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblFecha.Location = new System.Drawing.Point(62, 5);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(55, 0);
            this.lblFecha.TabIndex = 1;
            this.lblFecha.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt
            // 
            this.txt.BackColor = System.Drawing.Color.White;
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt.Location = new System.Drawing.Point(0, 19);
            this.txt.Multiline = true;
            this.txt.Name = "txt";
            this.txt.ReadOnly = true;
            this.txt.Size = new System.Drawing.Size(62, 0);
            this.txt.TabIndex = 2;
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.pnlDocking);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(10, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(180, 52);
            this.pnlFill.TabIndex = 3;
            // 
            // pnlDocking
            // 
            this.pnlDocking.Controls.Add(this.txt);
            this.pnlDocking.Controls.Add(this.pnlRemitente);
            this.pnlDocking.Controls.Add(this.lblFecha);
            this.pnlDocking.Controls.Add(this.pnlVisto);
            this.pnlDocking.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDocking.Location = new System.Drawing.Point(0, 0);
            this.pnlDocking.MaximumSize = new System.Drawing.Size(450, 0);
            this.pnlDocking.Name = "pnlDocking";
            this.pnlDocking.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.pnlDocking.Size = new System.Drawing.Size(140, 0);
            this.pnlDocking.TabIndex = 4;
            // 
            // pnlRemitente
            // 
            this.pnlRemitente.Controls.Add(this.lblRemitente);
            this.pnlRemitente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemitente.Location = new System.Drawing.Point(0, 5);
            this.pnlRemitente.Name = "pnlRemitente";
            this.pnlRemitente.Size = new System.Drawing.Size(62, 14);
            this.pnlRemitente.TabIndex = 5;
            // 
            // lblRemitente
            // 
            this.lblRemitente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemitente.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblRemitente.ForeColor = System.Drawing.Color.Black;
            this.lblRemitente.Location = new System.Drawing.Point(0, 0);
            this.lblRemitente.Name = "lblRemitente";
            this.lblRemitente.Size = new System.Drawing.Size(62, 14);
            this.lblRemitente.TabIndex = 2;
            this.lblRemitente.Text = "Remitente";
            this.lblRemitente.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlVisto
            // 
            this.pnlVisto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlVisto.BorderColor = System.Drawing.Color.Empty;
            this.pnlVisto.Controls.Add(this.visto);
            this.pnlVisto.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlVisto.Location = new System.Drawing.Point(117, 5);
            this.pnlVisto.Name = "pnlVisto";
            this.pnlVisto.Size = new System.Drawing.Size(18, 0);
            this.pnlVisto.TabIndex = 4;
            // 
            // visto
            // 
            this.visto.BackgroundImage = global::Comun.Properties.Resources.adjuntos_negro;
            this.visto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.visto.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.visto.Location = new System.Drawing.Point(0, -16);
            this.visto.Name = "visto";
            this.visto.Size = new System.Drawing.Size(18, 16);
            this.visto.TabIndex = 3;
            this.visto.TabStop = false;
            // 
            // ControlMensajeChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFill);
            this.MinimumSize = new System.Drawing.Size(200, 0);
            this.Name = "ControlMensajeChat";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(200, 52);
            this.pnlFill.ResumeLayout(false);
            this.pnlDocking.ResumeLayout(false);
            this.pnlDocking.PerformLayout();
            this.pnlRemitente.ResumeLayout(false);
            this.pnlVisto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.TextBox txt;
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.Panel pnlDocking;
        private System.Windows.Forms.PictureBox visto;
        private Controles.IxraLix.MNPanel pnlVisto;
        private System.Windows.Forms.Panel pnlRemitente;
        private System.Windows.Forms.Label lblRemitente;
    }
}
