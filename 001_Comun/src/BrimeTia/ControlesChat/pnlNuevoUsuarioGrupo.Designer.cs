namespace Comun.BrimeTia.ControlesChat
{
    partial class pnlNuevoUsuarioGrupo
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
            this.lblNombre = new Controles.LabelMN();
            this.pnlCerrar = new Controles.IxraLix.MNPanel();
            this.pctCerrar = new System.Windows.Forms.PictureBox();
            this.PnlFoto = new Controles.IxraLix.MNPanel();
            this.pctFoto = new System.Windows.Forms.PictureBox();
            this.pnlCerrar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctCerrar)).BeginInit();
            this.PnlFoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctFoto)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.campoTipoFicherocli = null;
            this.lblNombre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNombre.LlaveEtiexcel = null;
            this.lblNombre.LlaveIni = null;
            this.lblNombre.Location = new System.Drawing.Point(24, 0);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblNombre.SeccionIni = null;
            this.lblNombre.Size = new System.Drawing.Size(54, 23);
            this.lblNombre.TabIndex = 2;
            this.lblNombre.TablaEtiexcel = null;
            this.lblNombre.Text = "lblNombre";
            this.lblNombre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlCerrar
            // 
            this.pnlCerrar.BorderColor = System.Drawing.Color.Empty;
            this.pnlCerrar.Controls.Add(this.pctCerrar);
            this.pnlCerrar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCerrar.Location = new System.Drawing.Point(88, 0);
            this.pnlCerrar.Name = "pnlCerrar";
            this.pnlCerrar.Padding = new System.Windows.Forms.Padding(3, 5, 5, 5);
            this.pnlCerrar.Size = new System.Drawing.Size(24, 24);
            this.pnlCerrar.TabIndex = 1;
            // 
            // pctCerrar
            // 
            this.pctCerrar.BackgroundImage = global::Comun.Properties.Resources.Chat_Cerrar;
            this.pctCerrar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pctCerrar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctCerrar.Location = new System.Drawing.Point(3, 5);
            this.pctCerrar.Name = "pctCerrar";
            this.pctCerrar.Size = new System.Drawing.Size(16, 14);
            this.pctCerrar.TabIndex = 0;
            this.pctCerrar.TabStop = false;
            this.pctCerrar.Click += new System.EventHandler(this.pctCerrar_Click);
            // 
            // PnlFoto
            // 
            this.PnlFoto.BorderColor = System.Drawing.Color.Empty;
            this.PnlFoto.Controls.Add(this.pctFoto);
            this.PnlFoto.Dock = System.Windows.Forms.DockStyle.Left;
            this.PnlFoto.Location = new System.Drawing.Point(0, 0);
            this.PnlFoto.Name = "PnlFoto";
            this.PnlFoto.Size = new System.Drawing.Size(24, 24);
            this.PnlFoto.TabIndex = 0;
            // 
            // pctFoto
            // 
            this.pctFoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pctFoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctFoto.Location = new System.Drawing.Point(0, 0);
            this.pctFoto.Name = "pctFoto";
            this.pctFoto.Size = new System.Drawing.Size(24, 24);
            this.pctFoto.TabIndex = 1;
            this.pctFoto.TabStop = false;
            // 
            // pnlNuevoUsuarioGrupo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.pnlCerrar);
            this.Controls.Add(this.PnlFoto);
            this.MaximumSize = new System.Drawing.Size(300, 24);
            this.Name = "pnlNuevoUsuarioGrupo";
            this.Size = new System.Drawing.Size(112, 24);
            this.pnlCerrar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctCerrar)).EndInit();
            this.PnlFoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctFoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controles.IxraLix.MNPanel PnlFoto;
        private Controles.IxraLix.MNPanel pnlCerrar;
        private Controles.LabelMN lblNombre;
        private System.Windows.Forms.PictureBox pctCerrar;
        private System.Windows.Forms.PictureBox pctFoto;
    }
}
