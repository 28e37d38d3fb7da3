namespace Comun.Expedientes.Paneles
{
    partial class pnlIndicadoresExp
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            flpIndicadores = new System.Windows.Forms.FlowLayoutPanel();
            mnIndicador1 = new Controles.IxraLix.MNIndicador();
            mnIndicador2 = new Controles.IxraLix.MNIndicador();
            mnIndicador3 = new Controles.IxraLix.MNIndicador();
            mnIndicador4 = new Controles.IxraLix.MNIndicador();
            mnIndicador5 = new Controles.IxraLix.MNIndicador();
            lblIndicadores = new System.Windows.Forms.Label();
            pnlCabecera = new System.Windows.Forms.Panel();
            flpIndicadores.SuspendLayout();
            pnlCabecera.SuspendLayout();
            SuspendLayout();
            // 
            // flpIndicadores
            // 
            flpIndicadores.Controls.Add(mnIndicador1);
            flpIndicadores.Controls.Add(mnIndicador2);
            flpIndicadores.Controls.Add(mnIndicador3);
            flpIndicadores.Controls.Add(mnIndicador4);
            flpIndicadores.Controls.Add(mnIndicador5);
            flpIndicadores.Dock = System.Windows.Forms.DockStyle.Fill;
            flpIndicadores.Location = new System.Drawing.Point(0, 54);
            flpIndicadores.Name = "flpIndicadores";
            flpIndicadores.Size = new System.Drawing.Size(190, 286);
            flpIndicadores.TabIndex = 4;
            // 
            // mnIndicador1
            // 
            mnIndicador1.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NO;
            mnIndicador1.Location = new System.Drawing.Point(3, 3);
            mnIndicador1.Name = "mnIndicador1";
            mnIndicador1.Size = new System.Drawing.Size(202, 47);
            mnIndicador1.TabIndex = 0;
            mnIndicador1.TabStop = false;
            mnIndicador1.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador2
            // 
            mnIndicador2.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NO;
            mnIndicador2.Location = new System.Drawing.Point(3, 56);
            mnIndicador2.Name = "mnIndicador2";
            mnIndicador2.Size = new System.Drawing.Size(202, 47);
            mnIndicador2.TabIndex = 1;
            mnIndicador2.TabStop = false;
            mnIndicador2.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador3
            // 
            mnIndicador3.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NO;
            mnIndicador3.Location = new System.Drawing.Point(3, 109);
            mnIndicador3.Name = "mnIndicador3";
            mnIndicador3.Size = new System.Drawing.Size(202, 47);
            mnIndicador3.TabIndex = 2;
            mnIndicador3.TabStop = false;
            mnIndicador3.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador4
            // 
            mnIndicador4.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NO;
            mnIndicador4.Location = new System.Drawing.Point(3, 162);
            mnIndicador4.Name = "mnIndicador4";
            mnIndicador4.Size = new System.Drawing.Size(202, 47);
            mnIndicador4.TabIndex = 3;
            mnIndicador4.TabStop = false;
            mnIndicador4.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // mnIndicador5
            // 
            mnIndicador5.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.NO;
            mnIndicador5.Location = new System.Drawing.Point(3, 215);
            mnIndicador5.Name = "mnIndicador5";
            mnIndicador5.Size = new System.Drawing.Size(202, 47);
            mnIndicador5.TabIndex = 4;
            mnIndicador5.TabStop = false;
            mnIndicador5.unidades = Modelo.Configuracion.Visualizacion.Unidades.Euros;
            // 
            // lblIndicadores
            // 
            lblIndicadores.Font = new System.Drawing.Font("Roboto", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            lblIndicadores.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            lblIndicadores.Location = new System.Drawing.Point(3, 31);
            lblIndicadores.Name = "lblIndicadores";
            lblIndicadores.Size = new System.Drawing.Size(187, 19);
            lblIndicadores.TabIndex = 0;
            lblIndicadores.Text = "Indicadores";
            // 
            // pnlCabecera
            // 
            pnlCabecera.Controls.Add(lblIndicadores);
            pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            pnlCabecera.Location = new System.Drawing.Point(0, 0);
            pnlCabecera.Name = "pnlCabecera";
            pnlCabecera.Size = new System.Drawing.Size(190, 54);
            pnlCabecera.TabIndex = 3;
            // 
            // pnlIndicadoresExp
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(flpIndicadores);
            Controls.Add(pnlCabecera);
            Name = "pnlIndicadoresExp";
            Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            Size = new System.Drawing.Size(205, 340);
            flpIndicadores.ResumeLayout(false);
            pnlCabecera.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private Controles.IxraLix.MNIndicador mnIndicador4;
        private Controles.IxraLix.MNIndicador mnIndicador5;
        private System.Windows.Forms.FlowLayoutPanel flpIndicadores;
        private Controles.IxraLix.MNIndicador mnIndicador1;
        private Controles.IxraLix.MNIndicador mnIndicador2;
        private Controles.IxraLix.MNIndicador mnIndicador3;
        private System.Windows.Forms.Label lblIndicadores;
        private System.Windows.Forms.Panel pnlCabecera;
    }
}
