namespace Comun.Pestañas.VencimientosPolizas
{
    partial class pnlPestañaOtrosDatosVencimientos
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlOtrosDatos = new System.Windows.Forms.Panel();
            this.mnCampo4 = new Controles.MNCampo();
            this.mnCampo3 = new Controles.MNCampo();
            this.mnCampo2 = new Controles.MNCampo();
            this.mnCampo1 = new Controles.MNCampo();
            this.mnCampoFecha2 = new Controles.MNCampo();
            this.mnCampoFecha1 = new Controles.MNCampo();
            this.pnlOtrosDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOtrosDatos
            // 
            this.pnlOtrosDatos.AutoScroll = true;
            this.pnlOtrosDatos.Controls.Add(this.mnCampo4);
            this.pnlOtrosDatos.Controls.Add(this.mnCampo3);
            this.pnlOtrosDatos.Controls.Add(this.mnCampo2);
            this.pnlOtrosDatos.Controls.Add(this.mnCampo1);
            this.pnlOtrosDatos.Controls.Add(this.mnCampoFecha2);
            this.pnlOtrosDatos.Controls.Add(this.mnCampoFecha1);
            this.pnlOtrosDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOtrosDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlOtrosDatos.Name = "pnlOtrosDatos";
            this.pnlOtrosDatos.Size = new System.Drawing.Size(596, 305);
            this.pnlOtrosDatos.TabIndex = 9;
            // 
            // mnCampo4
            // 
            this.mnCampo4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampo4.AutoHideBorder = false;
            this.mnCampo4.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo4.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampo4.ColumnasQueOcupa = 0;
            this.mnCampo4.Etiqueta = "Campo 4";
            this.mnCampo4.FilasQueOcupa = 0;
            this.mnCampo4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo4.Location = new System.Drawing.Point(379, 52);
            this.mnCampo4.MaxLength = 255;
            this.mnCampo4.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampo4.Name = "mnCampo4";
            this.mnCampo4.Size = new System.Drawing.Size(205, 46);
            this.mnCampo4.SoloLectura = false;
            this.mnCampo4.TabIndex = 327;
            this.mnCampo4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnCampo4.Valor = "";
            // 
            // mnCampo3
            // 
            this.mnCampo3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampo3.AutoHideBorder = false;
            this.mnCampo3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampo3.ColumnasQueOcupa = 0;
            this.mnCampo3.Etiqueta = "Campo 3";
            this.mnCampo3.FilasQueOcupa = 0;
            this.mnCampo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo3.Location = new System.Drawing.Point(199, 51);
            this.mnCampo3.MaxLength = 255;
            this.mnCampo3.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampo3.Name = "mnCampo3";
            this.mnCampo3.Size = new System.Drawing.Size(174, 46);
            this.mnCampo3.SoloLectura = false;
            this.mnCampo3.TabIndex = 325;
            this.mnCampo3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampo3.Valor = "";
            // 
            // mnCampo2
            // 
            this.mnCampo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampo2.AutoHideBorder = false;
            this.mnCampo2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampo2.ColumnasQueOcupa = 0;
            this.mnCampo2.Etiqueta = "Campo 2";
            this.mnCampo2.FilasQueOcupa = 0;
            this.mnCampo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo2.Location = new System.Drawing.Point(379, 3);
            this.mnCampo2.MaxLength = 255;
            this.mnCampo2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampo2.Name = "mnCampo2";
            this.mnCampo2.Size = new System.Drawing.Size(205, 46);
            this.mnCampo2.SoloLectura = false;
            this.mnCampo2.TabIndex = 326;
            this.mnCampo2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnCampo2.Valor = "";
            // 
            // mnCampo1
            // 
            this.mnCampo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampo1.AutoHideBorder = false;
            this.mnCampo1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampo1.ColumnasQueOcupa = 0;
            this.mnCampo1.Etiqueta = "Campo 1";
            this.mnCampo1.FilasQueOcupa = 0;
            this.mnCampo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo1.Location = new System.Drawing.Point(199, 3);
            this.mnCampo1.MaxLength = 255;
            this.mnCampo1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampo1.Name = "mnCampo1";
            this.mnCampo1.Size = new System.Drawing.Size(174, 46);
            this.mnCampo1.SoloLectura = false;
            this.mnCampo1.TabIndex = 324;
            this.mnCampo1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampo1.Valor = "";
            // 
            // mnCampoFecha2
            // 
            this.mnCampoFecha2.AutoHideBorder = false;
            this.mnCampoFecha2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha2.ColumnasQueOcupa = 0;
            this.mnCampoFecha2.Etiqueta = "Fecha 2";
            this.mnCampoFecha2.FilasQueOcupa = 0;
            this.mnCampoFecha2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha2.Location = new System.Drawing.Point(3, 51);
            this.mnCampoFecha2.MaxLength = 255;
            this.mnCampoFecha2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoFecha2.Name = "mnCampoFecha2";
            this.mnCampoFecha2.Size = new System.Drawing.Size(190, 46);
            this.mnCampoFecha2.SoloLectura = false;
            this.mnCampoFecha2.TabIndex = 323;
            this.mnCampoFecha2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha2.Valor = null;
            // 
            // mnCampoFecha1
            // 
            this.mnCampoFecha1.AutoHideBorder = false;
            this.mnCampoFecha1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha1.ColumnasQueOcupa = 0;
            this.mnCampoFecha1.Etiqueta = "Fecha 1";
            this.mnCampoFecha1.FilasQueOcupa = 0;
            this.mnCampoFecha1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha1.Location = new System.Drawing.Point(3, 3);
            this.mnCampoFecha1.MaxLength = 255;
            this.mnCampoFecha1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoFecha1.Name = "mnCampoFecha1";
            this.mnCampoFecha1.Size = new System.Drawing.Size(190, 46);
            this.mnCampoFecha1.SoloLectura = false;
            this.mnCampoFecha1.TabIndex = 322;
            this.mnCampoFecha1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha1.Valor = null;
            // 
            // pnlPestañaOtrosDatosVencimientos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlOtrosDatos);
            this.Name = "pnlPestañaOtrosDatosVencimientos";
            this.Size = new System.Drawing.Size(596, 305);
            this.pnlOtrosDatos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlOtrosDatos;
        private Controles.MNCampo mnCampo4;
        private Controles.MNCampo mnCampo3;
        private Controles.MNCampo mnCampo2;
        private Controles.MNCampo mnCampo1;
        private Controles.MNCampo mnCampoFecha2;
        private Controles.MNCampo mnCampoFecha1;
    }
}
