namespace Comun.Oportunidades
{
    partial class pnlDatosRellenarActuacionRapida
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatos = new Controles.IxraLix.MNFlowLayoutPanel();
            this.lblEtiqueta = new Controles.LabelMN();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 19);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(150, 131);
            this.pnlDatos.TabIndex = 1;
            // 
            // lblEtiqueta
            // 
            this.lblEtiqueta.campoTipoFicherocli = null;
            this.lblEtiqueta.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEtiqueta.Estilo = Controles.LabelMN.EEstiloLabel.esLabelGrupoForm;
            this.lblEtiqueta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEtiqueta.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135))))); 
            this.lblEtiqueta.LlaveEtiexcel = null;
            this.lblEtiqueta.LlaveIni = null;
            this.lblEtiqueta.Location = new System.Drawing.Point(0, 0);
            this.lblEtiqueta.Name = "lblEtiqueta";
            this.lblEtiqueta.SeccionIni = null;
            this.lblEtiqueta.Size = new System.Drawing.Size(150, 19);
            this.lblEtiqueta.TabIndex = 0;
            this.lblEtiqueta.TablaEtiexcel = null;
            this.lblEtiqueta.Text = "Datos a rellenar";
            // 
            // pnlDatosRellenarActuacionRapida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.lblEtiqueta);
            this.Name = "pnlDatosRellenarActuacionRapida";
            this.ResumeLayout(false);

        }
        private Controles.IxraLix.MNFlowLayoutPanel pnlDatos;
        #endregion

        private Controles.LabelMN lblEtiqueta;
    }
}
