namespace Comun.ModelosAEAT.Paneles
{
    partial class pnlDelegacionModelo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

            #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.pnlFila2 = new System.Windows.Forms.Panel();
            this.mnAdministracion = new Controles.MNCampo();
            this.mnCodigoAdm = new Controles.MNCampo();
            this.pnlFila1 = new System.Windows.Forms.Panel();
            this.mnDelegacion = new Controles.MNCampo();
            this.pnlContenedor.SuspendLayout();
            this.pnlFila2.SuspendLayout();
            this.pnlFila1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.pnlFila2);
            this.pnlContenedor.Controls.Add(this.pnlFila1);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlContenedor.Size = new System.Drawing.Size(930, 131);
            this.pnlContenedor.TabIndex = 0;
            // 
            // pnlFila2
            // 
            this.pnlFila2.Controls.Add(this.mnAdministracion);
            this.pnlFila2.Controls.Add(this.mnCodigoAdm);
            this.pnlFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila2.Location = new System.Drawing.Point(0, 66);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.Padding = new System.Windows.Forms.Padding(20, 10, 40, 0);
            this.pnlFila2.Size = new System.Drawing.Size(930, 56);
            this.pnlFila2.TabIndex = 1;
            // 
            // mnAdministracion
            // 
            this.mnAdministracion.AutoHideBorder = false;
            this.mnAdministracion.BackColor = System.Drawing.SystemColors.Window;
            this.mnAdministracion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAdministracion.ColumnasQueOcupa = 0;
            this.mnAdministracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnAdministracion.Etiqueta = "Administración de";
            this.mnAdministracion.FilasQueOcupa = 0;
            this.mnAdministracion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAdministracion.Location = new System.Drawing.Point(20, 10);
            this.mnAdministracion.MaxLength = 0;
            this.mnAdministracion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAdministracion.Name = "mnAdministracion";
            this.mnAdministracion.Size = new System.Drawing.Size(750, 46);
            this.mnAdministracion.SoloLectura = false;
            this.mnAdministracion.TabIndex = 0;
            this.mnAdministracion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoEntero;
            this.mnAdministracion.Valor = "";
            // 
            // mnCodigoAdm
            // 
            this.mnCodigoAdm.AutoHideBorder = false;
            this.mnCodigoAdm.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodigoAdm.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodigoAdm.ColumnasQueOcupa = 0;
            this.mnCodigoAdm.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnCodigoAdm.Etiqueta = "Código Administración";
            this.mnCodigoAdm.FilasQueOcupa = 0;
            this.mnCodigoAdm.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodigoAdm.Location = new System.Drawing.Point(770, 10);
            this.mnCodigoAdm.MaxLength = 0;
            this.mnCodigoAdm.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCodigoAdm.Name = "mnCodigoAdm";
            this.mnCodigoAdm.Size = new System.Drawing.Size(120, 46);
            this.mnCodigoAdm.SoloLectura = false;
            this.mnCodigoAdm.TabIndex = 1;
            this.mnCodigoAdm.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoNumero;
            this.mnCodigoAdm.Valor = null;
            // 
            // pnlFila1
            // 
            this.pnlFila1.Controls.Add(this.mnDelegacion);
            this.pnlFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila1.Location = new System.Drawing.Point(0, 10);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.Padding = new System.Windows.Forms.Padding(20, 10, 40, 0);
            this.pnlFila1.Size = new System.Drawing.Size(930, 56);
            this.pnlFila1.TabIndex = 0;
            // 
            // mnDelegacion
            // 
            this.mnDelegacion.AutoHideBorder = false;
            this.mnDelegacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDelegacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDelegacion.ColumnasQueOcupa = 0;
            this.mnDelegacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnDelegacion.Etiqueta = "Delegación";
            this.mnDelegacion.FilasQueOcupa = 0;
            this.mnDelegacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDelegacion.Location = new System.Drawing.Point(20, 10);
            this.mnDelegacion.MaxLength = 0;
            this.mnDelegacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDelegacion.Name = "mnDelegacion";
            this.mnDelegacion.Size = new System.Drawing.Size(870, 46);
            this.mnDelegacion.SoloLectura = false;
            this.mnDelegacion.TabIndex = 1;
            this.mnDelegacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoEntero;
            this.mnDelegacion.Valor = "";
            // 
            // pnlDelegacionModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlDelegacionModelo";
            this.Size = new System.Drawing.Size(930, 131);
            this.pnlContenedor.ResumeLayout(false);
            this.pnlFila2.ResumeLayout(false);
            this.pnlFila1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContenedor;
        private System.Windows.Forms.Panel pnlFila2;
        private Controles.MNCampo mnAdministracion;
        private Controles.MNCampo mnCodigoAdm;
        private System.Windows.Forms.Panel pnlFila1;
        private Controles.MNCampo mnDelegacion;
    }
}
