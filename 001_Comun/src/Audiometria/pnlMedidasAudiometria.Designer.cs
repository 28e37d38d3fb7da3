namespace Comun.Audiometria
{
    partial class pnlMedidasAudiometria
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

        private void InitializeComponent()
        {
            this.pnlAudioFrecuencias = new System.Windows.Forms.Panel();
            this.MNCOido = new System.Windows.Forms.Label();
            this.MNCHz8000 = new Controles.MNCampo();
            this.MNCHz6000 = new Controles.MNCampo();
            this.MNCHz4000 = new Controles.MNCampo();
            this.MNCHz3000 = new Controles.MNCampo();
            this.MNCHz2000 = new Controles.MNCampo();
            this.MNCHz1000 = new Controles.MNCampo();
            this.MNCHz500 = new Controles.MNCampo();
            this.MNCHz250 = new Controles.MNCampo();
            this.MNCHz125 = new Controles.MNCampo();
            this.pnlAudioFrecuencias.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAudioFrecuencias
            // 
            this.pnlAudioFrecuencias.Controls.Add(this.MNCOido);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz8000);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz6000);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz4000);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz3000);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz2000);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz1000);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz500);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz250);
            this.pnlAudioFrecuencias.Controls.Add(this.MNCHz125);
            this.pnlAudioFrecuencias.Location = new System.Drawing.Point(0, 3);
            this.pnlAudioFrecuencias.Name = "pnlAudioFrecuencias";
            this.pnlAudioFrecuencias.Size = new System.Drawing.Size(655, 72);
            this.pnlAudioFrecuencias.TabIndex = 10;
            // 
            // MNCOido
            // 
            this.MNCOido.AutoSize = true;
            this.MNCOido.BackColor = System.Drawing.Color.Transparent;
            this.MNCOido.ForeColor = System.Drawing.Color.Gray;
            this.MNCOido.Location = new System.Drawing.Point(12, 3);
            this.MNCOido.Name = "MNCOido";
            this.MNCOido.Size = new System.Drawing.Size(31, 13);
            this.MNCOido.TabIndex = 54;
            this.MNCOido.Text = "Oído";
            // 
            // MNCHz8000
            // 
            this.MNCHz8000.AutoHideBorder = false;
            this.MNCHz8000.AutoSize = true;
            this.MNCHz8000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz8000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz8000.ColumnasQueOcupa = 0;
            this.MNCHz8000.Etiqueta = "8000";
            this.MNCHz8000.FilasQueOcupa = 0;
            this.MNCHz8000.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MNCHz8000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz8000.Location = new System.Drawing.Point(591, 23);
            this.MNCHz8000.MaxLength = 0;
            this.MNCHz8000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz8000.Name = "MNCHz8000";
            this.MNCHz8000.Size = new System.Drawing.Size(54, 46);
            this.MNCHz8000.SoloLectura = false;
            this.MNCHz8000.TabIndex = 108;
            this.MNCHz8000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz8000.Valor = null;
            // 
            // MNCHz6000
            // 
            this.MNCHz6000.AutoHideBorder = false;
            this.MNCHz6000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz6000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz6000.ColumnasQueOcupa = 0;
            this.MNCHz6000.Etiqueta = "6000";
            this.MNCHz6000.FilasQueOcupa = 0;
            this.MNCHz6000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz6000.Location = new System.Drawing.Point(515, 23);
            this.MNCHz6000.MaxLength = 0;
            this.MNCHz6000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz6000.Name = "MNCHz6000";
            this.MNCHz6000.Size = new System.Drawing.Size(54, 46);
            this.MNCHz6000.SoloLectura = false;
            this.MNCHz6000.TabIndex = 107;
            this.MNCHz6000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz6000.Valor = null;
            // 
            // MNCHz4000
            // 
            this.MNCHz4000.AutoHideBorder = false;
            this.MNCHz4000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz4000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz4000.ColumnasQueOcupa = 0;
            this.MNCHz4000.Etiqueta = "4000";
            this.MNCHz4000.FilasQueOcupa = 0;
            this.MNCHz4000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz4000.Location = new System.Drawing.Point(438, 23);
            this.MNCHz4000.MaxLength = 0;
            this.MNCHz4000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz4000.Name = "MNCHz4000";
            this.MNCHz4000.Size = new System.Drawing.Size(54, 46);
            this.MNCHz4000.SoloLectura = false;
            this.MNCHz4000.TabIndex = 106;
            this.MNCHz4000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz4000.Valor = null;
            // 
            // MNCHz3000
            // 
            this.MNCHz3000.AutoHideBorder = false;
            this.MNCHz3000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz3000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz3000.ColumnasQueOcupa = 0;
            this.MNCHz3000.Etiqueta = "3000";
            this.MNCHz3000.FilasQueOcupa = 0;
            this.MNCHz3000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz3000.Location = new System.Drawing.Point(364, 23);
            this.MNCHz3000.MaxLength = 0;
            this.MNCHz3000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz3000.Name = "MNCHz3000";
            this.MNCHz3000.Size = new System.Drawing.Size(54, 46);
            this.MNCHz3000.SoloLectura = false;
            this.MNCHz3000.TabIndex = 105;
            this.MNCHz3000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz3000.Valor = null;
            // 
            // MNCHz2000
            // 
            this.MNCHz2000.AutoHideBorder = false;
            this.MNCHz2000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz2000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz2000.ColumnasQueOcupa = 0;
            this.MNCHz2000.Etiqueta = "2000";
            this.MNCHz2000.FilasQueOcupa = 0;
            this.MNCHz2000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz2000.Location = new System.Drawing.Point(292, 23);
            this.MNCHz2000.MaxLength = 0;
            this.MNCHz2000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz2000.Name = "MNCHz2000";
            this.MNCHz2000.Size = new System.Drawing.Size(54, 46);
            this.MNCHz2000.SoloLectura = false;
            this.MNCHz2000.TabIndex = 104;
            this.MNCHz2000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz2000.Valor = null;
            // 
            // MNCHz1000
            // 
            this.MNCHz1000.AutoHideBorder = false;
            this.MNCHz1000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz1000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz1000.ColumnasQueOcupa = 0;
            this.MNCHz1000.Etiqueta = "1000";
            this.MNCHz1000.FilasQueOcupa = 0;
            this.MNCHz1000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz1000.Location = new System.Drawing.Point(219, 23);
            this.MNCHz1000.MaxLength = 0;
            this.MNCHz1000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz1000.Name = "MNCHz1000";
            this.MNCHz1000.Size = new System.Drawing.Size(54, 46);
            this.MNCHz1000.SoloLectura = false;
            this.MNCHz1000.TabIndex = 103;
            this.MNCHz1000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz1000.Valor = null;
            // 
            // MNCHz500
            // 
            this.MNCHz500.AutoHideBorder = false;
            this.MNCHz500.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz500.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz500.ColumnasQueOcupa = 0;
            this.MNCHz500.Etiqueta = "500";
            this.MNCHz500.FilasQueOcupa = 0;
            this.MNCHz500.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz500.Location = new System.Drawing.Point(145, 23);
            this.MNCHz500.MaxLength = 0;
            this.MNCHz500.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz500.Name = "MNCHz500";
            this.MNCHz500.Size = new System.Drawing.Size(54, 46);
            this.MNCHz500.SoloLectura = false;
            this.MNCHz500.TabIndex = 102;
            this.MNCHz500.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz500.Valor = null;
            // 
            // MNCHz250
            // 
            this.MNCHz250.AutoHideBorder = false;
            this.MNCHz250.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz250.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz250.ColumnasQueOcupa = 0;
            this.MNCHz250.Etiqueta = "250";
            this.MNCHz250.FilasQueOcupa = 0;
            this.MNCHz250.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz250.Location = new System.Drawing.Point(73, 23);
            this.MNCHz250.MaxLength = 0;
            this.MNCHz250.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz250.Name = "MNCHz250";
            this.MNCHz250.Size = new System.Drawing.Size(54, 46);
            this.MNCHz250.SoloLectura = false;
            this.MNCHz250.TabIndex = 101;
            this.MNCHz250.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz250.Valor = null;
            // 
            // MNCHz125
            // 
            this.MNCHz125.AutoHideBorder = false;
            this.MNCHz125.BackColor = System.Drawing.SystemColors.Window;
            this.MNCHz125.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCHz125.ColumnasQueOcupa = 0;
            this.MNCHz125.Etiqueta = "125";
            this.MNCHz125.FilasQueOcupa = 0;
            this.MNCHz125.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCHz125.Location = new System.Drawing.Point(3, 23);
            this.MNCHz125.MaxLength = 0;
            this.MNCHz125.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCHz125.Name = "MNCHz125";
            this.MNCHz125.Size = new System.Drawing.Size(54, 46);
            this.MNCHz125.SoloLectura = false;
            this.MNCHz125.TabIndex = 100;
            this.MNCHz125.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCHz125.Valor = null;
            // 
            // pnlMedidasAudiometria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAudioFrecuencias);
            this.Name = "pnlMedidasAudiometria";
            this.Size = new System.Drawing.Size(737, 75);
            this.pnlAudioFrecuencias.ResumeLayout(false);
            this.pnlAudioFrecuencias.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlAudioFrecuencias;
        private Controles.MNCampo MNCHz8000;
        private Controles.MNCampo MNCHz6000;
        private Controles.MNCampo MNCHz4000;
        private Controles.MNCampo MNCHz3000;
        private Controles.MNCampo MNCHz2000;
        private Controles.MNCampo MNCHz1000;
        private Controles.MNCampo MNCHz500;
        private Controles.MNCampo MNCHz250;
        private Controles.MNCampo MNCHz150;
        private Controles.MNCampo MNCHz125;
        private System.Windows.Forms.Label MNCOido;
    }
}
