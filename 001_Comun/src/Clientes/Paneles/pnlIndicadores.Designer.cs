namespace Comun.Clientes.Paneles
{
    partial class pnlIndicadores
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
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
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.lblIndicadores = new System.Windows.Forms.Label();
            this.flpIndicadores = new System.Windows.Forms.FlowLayoutPanel();
            this.mnIndicador1 = new Controles.IxraLix.MNIndicador();
            this.mnIndicador2 = new Controles.IxraLix.MNIndicador();
            this.mnIndicador3 = new Controles.IxraLix.MNIndicador();
            this.mnIndicador4 = new Controles.IxraLix.MNIndicador();
            this.mnIndicador5 = new Controles.IxraLix.MNIndicador();
            this.pnlCabecera.SuspendLayout();
            this.flpIndicadores.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.Controls.Add(this.lblIndicadores);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(190, 54);
            this.pnlCabecera.TabIndex = 1;
            // 
            // lblIndicadores
            // 
            this.lblIndicadores.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblIndicadores.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblIndicadores.Location = new System.Drawing.Point(3, 31);
            this.lblIndicadores.Name = "lblIndicadores";
            this.lblIndicadores.Size = new System.Drawing.Size(187, 19);
            this.lblIndicadores.TabIndex = 0;
            this.lblIndicadores.Text = "Indicadores";
            // 
            // flpIndicadores
            // 
            this.flpIndicadores.Controls.Add(this.mnIndicador1);
            this.flpIndicadores.Controls.Add(this.mnIndicador2);
            this.flpIndicadores.Controls.Add(this.mnIndicador3);
            this.flpIndicadores.Controls.Add(this.mnIndicador4);
            this.flpIndicadores.Controls.Add(this.mnIndicador5);
            this.flpIndicadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpIndicadores.Location = new System.Drawing.Point(0, 54);
            this.flpIndicadores.Name = "flpIndicadores";
            this.flpIndicadores.Size = new System.Drawing.Size(190, 286);
            this.flpIndicadores.TabIndex = 2;
            // 
            // mnIndicador1
            // 
            this.mnIndicador1.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NoColoreado;
            this.mnIndicador1.Location = new System.Drawing.Point(3, 3);
            this.mnIndicador1.Name = "mnIndicador1";
            this.mnIndicador1.Size = new System.Drawing.Size(202, 47);
            this.mnIndicador1.TabIndex = 0;
            this.mnIndicador1.TabStop = false;
            this.mnIndicador1.ToolTip = null;
            this.mnIndicador1.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador2
            // 
            this.mnIndicador2.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NoColoreado;
            this.mnIndicador2.Location = new System.Drawing.Point(3, 56);
            this.mnIndicador2.Name = "mnIndicador2";
            this.mnIndicador2.Size = new System.Drawing.Size(202, 47);
            this.mnIndicador2.TabIndex = 1;
            this.mnIndicador2.TabStop = false;
            this.mnIndicador2.ToolTip = null;
            this.mnIndicador2.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador3
            // 
            this.mnIndicador3.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NoColoreado;
            this.mnIndicador3.Location = new System.Drawing.Point(3, 109);
            this.mnIndicador3.Name = "mnIndicador3";
            this.mnIndicador3.Size = new System.Drawing.Size(202, 47);
            this.mnIndicador3.TabIndex = 2;
            this.mnIndicador3.TabStop = false;
            this.mnIndicador3.ToolTip = null;
            this.mnIndicador3.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador4
            // 
            this.mnIndicador4.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NoColoreado;
            this.mnIndicador4.Location = new System.Drawing.Point(3, 162);
            this.mnIndicador4.Name = "mnIndicador4";
            this.mnIndicador4.Size = new System.Drawing.Size(202, 47);
            this.mnIndicador4.TabIndex = 3;
            this.mnIndicador4.TabStop = false;
            this.mnIndicador4.ToolTip = null;
            this.mnIndicador4.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador5
            // 
            this.mnIndicador5.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NoColoreado;
            this.mnIndicador5.Location = new System.Drawing.Point(3, 215);
            this.mnIndicador5.Name = "mnIndicador5";
            this.mnIndicador5.Size = new System.Drawing.Size(202, 47);
            this.mnIndicador5.TabIndex = 4;
            this.mnIndicador5.TabStop = false;
            this.mnIndicador5.ToolTip = null;
            this.mnIndicador5.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // pnlIndicadores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.flpIndicadores);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlIndicadores";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.Size = new System.Drawing.Size(205, 340);
            this.pnlCabecera.ResumeLayout(false);
            this.flpIndicadores.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Label lblIndicadores;
        private System.Windows.Forms.FlowLayoutPanel flpIndicadores;
        private Controles.IxraLix.MNIndicador mnIndicador1;
        private Controles.IxraLix.MNIndicador mnIndicador2;
        private Controles.IxraLix.MNIndicador mnIndicador3;
        private Controles.IxraLix.MNIndicador mnIndicador4;
        private Controles.IxraLix.MNIndicador mnIndicador5;
    }
}
