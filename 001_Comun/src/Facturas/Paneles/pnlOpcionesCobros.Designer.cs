namespace Comun.Facturas.Paneles
{
    partial class pnlOpcionesCobros
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera los recursos que se estén utilizando.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlOpcionesCobros));
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.labelMN2 = new Controles.LabelMN();
            this.chkEliminarCobro = new System.Windows.Forms.CheckBox();
            this.labelMN1 = new Controles.LabelMN();
            this.chkGenerarCobro = new System.Windows.Forms.CheckBox();
            this.mnPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnPanel1
            // 
            this.mnPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.mnPanel1.Controls.Add(this.chkGenerarCobro);
            this.mnPanel1.Controls.Add(this.labelMN2);
            this.mnPanel1.Controls.Add(this.chkEliminarCobro);
            this.mnPanel1.Controls.Add(this.labelMN1);
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanel1.Location = new System.Drawing.Point(0, 0);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.mnPanel1.Size = new System.Drawing.Size(500, 110);
            this.mnPanel1.TabIndex = 2;
            // 
            // labelMN2
            // 
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(8, 27);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(474, 35);
            this.labelMN2.TabIndex = 7;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = resources.GetString("labelMN2.Text");
            // 
            // chkEliminarCobro
            // 
            this.chkEliminarCobro.AutoSize = true;
            this.chkEliminarCobro.Location = new System.Drawing.Point(8, 62);
            this.chkEliminarCobro.Name = "chkEliminarCobro";
            this.chkEliminarCobro.Size = new System.Drawing.Size(308, 17);
            this.chkEliminarCobro.TabIndex = 6;
            this.chkEliminarCobro.Text = "Eliminar los cobros sin marca de cobro/impagado/remesado";
            this.chkEliminarCobro.UseVisualStyleBackColor = true;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(8, 8);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(331, 13);
            this.labelMN1.TabIndex = 5;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Existen cobros asociados a la factura que quiere abonar.";
            // 
            // chkGenerarCobro
            // 
            this.chkGenerarCobro.AutoSize = true;
            this.chkGenerarCobro.Location = new System.Drawing.Point(8, 83);
            this.chkGenerarCobro.Name = "chkGenerarCobro";
            this.chkGenerarCobro.Size = new System.Drawing.Size(406, 17);
            this.chkGenerarCobro.TabIndex = 8;
            this.chkGenerarCobro.Text = "Generar los cobros negativos correpondientes a los cobros cobrados/remesados";
            this.chkGenerarCobro.UseVisualStyleBackColor = true;
            // 
            // pnlOpcionesCobros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mnPanel1);
            this.Name = "pnlOpcionesCobros";
            this.Size = new System.Drawing.Size(500, 110);
            this.mnPanel1.ResumeLayout(false);
            this.mnPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Controles.IxraLix.MNPanel mnPanel1;
        private System.Windows.Forms.CheckBox chkEliminarCobro;
        private Controles.LabelMN labelMN1;
        private Controles.LabelMN labelMN2;
        private System.Windows.Forms.CheckBox chkGenerarCobro;
    }
}
