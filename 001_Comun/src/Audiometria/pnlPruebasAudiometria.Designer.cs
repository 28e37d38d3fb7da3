namespace Comun.Audiometria
{
    partial class pnlPruebasAudiometria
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
            this.lblRinneOD = new System.Windows.Forms.Label();
            this.MNCRinneODHz250 = new Controles.MNCampo();
            this.MNCRinneODHz500 = new Controles.MNCampo();
            this.MNCRinneODHz1000 = new Controles.MNCampo();
            this.MNCRinneODHz2000 = new Controles.MNCampo();
            this.MNCRinneODHz4000 = new Controles.MNCampo();
            this.lblRinneOI = new System.Windows.Forms.Label();
            this.MNCRinneOIHz250 = new Controles.MNCampo();
            this.MNCRinneOIHz500 = new Controles.MNCampo();
            this.MNCRinneOIHz1000 = new Controles.MNCampo();
            this.MNCRinneOIHz2000 = new Controles.MNCampo();
            this.MNCRinneOIHz4000 = new Controles.MNCampo();
            this.lblWeber = new System.Windows.Forms.Label();
            this.MNCWeberHz250 = new Controles.MNCampo();
            this.MNCWeberHz500 = new Controles.MNCampo();
            this.MNCWeberHz1000 = new Controles.MNCampo();
            this.MNCWeberHz2000 = new Controles.MNCampo();
            this.MNCWeberHz4000 = new Controles.MNCampo();
            this.lblEnmascOD = new System.Windows.Forms.Label();
            this.MNCEnmascODHz250 = new Controles.MNCampo();
            this.MNCEnmascODHz500 = new Controles.MNCampo();
            this.MNCEnmascODHz1000 = new Controles.MNCampo();
            this.MNCEnmascODHz2000 = new Controles.MNCampo();
            this.MNCEnmascODHz4000 = new Controles.MNCampo();
            this.lblEnmascOI = new System.Windows.Forms.Label();
            this.MNCEnmascOIHz250 = new Controles.MNCampo();
            this.MNCEnmascOIHz500 = new Controles.MNCampo();
            this.MNCEnmascOIHz1000 = new Controles.MNCampo();
            this.MNCEnmascOIHz2000 = new Controles.MNCampo();
            this.MNCEnmascOIHz4000 = new Controles.MNCampo();
            this.SuspendLayout();
            // 
            // lblRinneOD
            // 
            this.lblRinneOD.AutoSize = true;
            this.lblRinneOD.BackColor = System.Drawing.Color.Transparent;
            this.lblRinneOD.ForeColor = System.Drawing.Color.Gray;
            this.lblRinneOD.Location = new System.Drawing.Point(3, 26);
            this.lblRinneOD.Name = "lblRinneOD";
            this.lblRinneOD.Size = new System.Drawing.Size(60, 13);
            this.lblRinneOD.TabIndex = 0;
            this.lblRinneOD.Text = "Rinne OD";
            // 
            // MNCRinneODHz250
            // 
            this.MNCRinneODHz250.AutoHideBorder = false;
            this.MNCRinneODHz250.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneODHz250.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneODHz250.ColumnasQueOcupa = 0;
            this.MNCRinneODHz250.Etiqueta = "250";
            this.MNCRinneODHz250.FilasQueOcupa = 0;
            this.MNCRinneODHz250.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneODHz250.Location = new System.Drawing.Point(75, 4);
            this.MNCRinneODHz250.MaxLength = 0;
            this.MNCRinneODHz250.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneODHz250.Name = "MNCRinneODHz250";
            this.MNCRinneODHz250.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneODHz250.SoloLectura = false;
            this.MNCRinneODHz250.TabIndex = 100;
            this.MNCRinneODHz250.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneODHz250.Valor = null;
            // 
            // MNCRinneODHz500
            // 
            this.MNCRinneODHz500.AutoHideBorder = false;
            this.MNCRinneODHz500.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneODHz500.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneODHz500.ColumnasQueOcupa = 0;
            this.MNCRinneODHz500.Etiqueta = "500";
            this.MNCRinneODHz500.FilasQueOcupa = 0;
            this.MNCRinneODHz500.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneODHz500.Location = new System.Drawing.Point(143, 4);
            this.MNCRinneODHz500.MaxLength = 0;
            this.MNCRinneODHz500.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneODHz500.Name = "MNCRinneODHz500";
            this.MNCRinneODHz500.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneODHz500.SoloLectura = false;
            this.MNCRinneODHz500.TabIndex = 101;
            this.MNCRinneODHz500.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneODHz500.Valor = null;
            // 
            // MNCRinneODHz1000
            // 
            this.MNCRinneODHz1000.AutoHideBorder = false;
            this.MNCRinneODHz1000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneODHz1000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneODHz1000.ColumnasQueOcupa = 0;
            this.MNCRinneODHz1000.Etiqueta = "1000";
            this.MNCRinneODHz1000.FilasQueOcupa = 0;
            this.MNCRinneODHz1000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneODHz1000.Location = new System.Drawing.Point(211, 4);
            this.MNCRinneODHz1000.MaxLength = 0;
            this.MNCRinneODHz1000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneODHz1000.Name = "MNCRinneODHz1000";
            this.MNCRinneODHz1000.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneODHz1000.SoloLectura = false;
            this.MNCRinneODHz1000.TabIndex = 102;
            this.MNCRinneODHz1000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneODHz1000.Valor = null;
            // 
            // MNCRinneODHz2000
            // 
            this.MNCRinneODHz2000.AutoHideBorder = false;
            this.MNCRinneODHz2000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneODHz2000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneODHz2000.ColumnasQueOcupa = 0;
            this.MNCRinneODHz2000.Etiqueta = "2000";
            this.MNCRinneODHz2000.FilasQueOcupa = 0;
            this.MNCRinneODHz2000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneODHz2000.Location = new System.Drawing.Point(279, 4);
            this.MNCRinneODHz2000.MaxLength = 0;
            this.MNCRinneODHz2000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneODHz2000.Name = "MNCRinneODHz2000";
            this.MNCRinneODHz2000.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneODHz2000.SoloLectura = false;
            this.MNCRinneODHz2000.TabIndex = 103;
            this.MNCRinneODHz2000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneODHz2000.Valor = null;
            // 
            // MNCRinneODHz4000
            // 
            this.MNCRinneODHz4000.AutoHideBorder = false;
            this.MNCRinneODHz4000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneODHz4000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneODHz4000.ColumnasQueOcupa = 0;
            this.MNCRinneODHz4000.Etiqueta = "4000";
            this.MNCRinneODHz4000.FilasQueOcupa = 0;
            this.MNCRinneODHz4000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneODHz4000.Location = new System.Drawing.Point(347, 4);
            this.MNCRinneODHz4000.MaxLength = 0;
            this.MNCRinneODHz4000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneODHz4000.Name = "MNCRinneODHz4000";
            this.MNCRinneODHz4000.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneODHz4000.SoloLectura = false;
            this.MNCRinneODHz4000.TabIndex = 104;
            this.MNCRinneODHz4000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneODHz4000.Valor = null;
            // 
            // lblRinneOI
            // 
            this.lblRinneOI.AutoSize = true;
            this.lblRinneOI.BackColor = System.Drawing.Color.Transparent;
            this.lblRinneOI.ForeColor = System.Drawing.Color.Gray;
            this.lblRinneOI.Location = new System.Drawing.Point(3, 92);
            this.lblRinneOI.Name = "lblRinneOI";
            this.lblRinneOI.Size = new System.Drawing.Size(60, 13);
            this.lblRinneOI.TabIndex = 1;
            this.lblRinneOI.Text = "Rinne OI";
            // 
            // MNCRinneOIHz250
            // 
            this.MNCRinneOIHz250.AutoHideBorder = false;
            this.MNCRinneOIHz250.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneOIHz250.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneOIHz250.ColumnasQueOcupa = 0;
            this.MNCRinneOIHz250.Etiqueta = "250";
            this.MNCRinneOIHz250.FilasQueOcupa = 0;
            this.MNCRinneOIHz250.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneOIHz250.Location = new System.Drawing.Point(75, 70);
            this.MNCRinneOIHz250.MaxLength = 0;
            this.MNCRinneOIHz250.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneOIHz250.Name = "MNCRinneOIHz250";
            this.MNCRinneOIHz250.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneOIHz250.SoloLectura = false;
            this.MNCRinneOIHz250.TabIndex = 105;
            this.MNCRinneOIHz250.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneOIHz250.Valor = null;
            // 
            // MNCRinneOIHz500
            // 
            this.MNCRinneOIHz500.AutoHideBorder = false;
            this.MNCRinneOIHz500.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneOIHz500.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneOIHz500.ColumnasQueOcupa = 0;
            this.MNCRinneOIHz500.Etiqueta = "500";
            this.MNCRinneOIHz500.FilasQueOcupa = 0;
            this.MNCRinneOIHz500.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneOIHz500.Location = new System.Drawing.Point(143, 70);
            this.MNCRinneOIHz500.MaxLength = 0;
            this.MNCRinneOIHz500.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneOIHz500.Name = "MNCRinneOIHz500";
            this.MNCRinneOIHz500.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneOIHz500.SoloLectura = false;
            this.MNCRinneOIHz500.TabIndex = 106;
            this.MNCRinneOIHz500.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneOIHz500.Valor = null;
            // 
            // MNCRinneOIHz1000
            // 
            this.MNCRinneOIHz1000.AutoHideBorder = false;
            this.MNCRinneOIHz1000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneOIHz1000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneOIHz1000.ColumnasQueOcupa = 0;
            this.MNCRinneOIHz1000.Etiqueta = "1000";
            this.MNCRinneOIHz1000.FilasQueOcupa = 0;
            this.MNCRinneOIHz1000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneOIHz1000.Location = new System.Drawing.Point(211, 70);
            this.MNCRinneOIHz1000.MaxLength = 0;
            this.MNCRinneOIHz1000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneOIHz1000.Name = "MNCRinneOIHz1000";
            this.MNCRinneOIHz1000.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneOIHz1000.SoloLectura = false;
            this.MNCRinneOIHz1000.TabIndex = 107;
            this.MNCRinneOIHz1000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneOIHz1000.Valor = null;
            // 
            // MNCRinneOIHz2000
            // 
            this.MNCRinneOIHz2000.AutoHideBorder = false;
            this.MNCRinneOIHz2000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneOIHz2000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneOIHz2000.ColumnasQueOcupa = 0;
            this.MNCRinneOIHz2000.Etiqueta = "2000";
            this.MNCRinneOIHz2000.FilasQueOcupa = 0;
            this.MNCRinneOIHz2000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneOIHz2000.Location = new System.Drawing.Point(279, 70);
            this.MNCRinneOIHz2000.MaxLength = 0;
            this.MNCRinneOIHz2000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneOIHz2000.Name = "MNCRinneOIHz2000";
            this.MNCRinneOIHz2000.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneOIHz2000.SoloLectura = false;
            this.MNCRinneOIHz2000.TabIndex = 108;
            this.MNCRinneOIHz2000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneOIHz2000.Valor = null;
            // 
            // MNCRinneOIHz4000
            // 
            this.MNCRinneOIHz4000.AutoHideBorder = false;
            this.MNCRinneOIHz4000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCRinneOIHz4000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCRinneOIHz4000.ColumnasQueOcupa = 0;
            this.MNCRinneOIHz4000.Etiqueta = "4000";
            this.MNCRinneOIHz4000.FilasQueOcupa = 0;
            this.MNCRinneOIHz4000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCRinneOIHz4000.Location = new System.Drawing.Point(347, 70);
            this.MNCRinneOIHz4000.MaxLength = 0;
            this.MNCRinneOIHz4000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCRinneOIHz4000.Name = "MNCRinneOIHz4000";
            this.MNCRinneOIHz4000.Size = new System.Drawing.Size(54, 46);
            this.MNCRinneOIHz4000.SoloLectura = false;
            this.MNCRinneOIHz4000.TabIndex = 109;
            this.MNCRinneOIHz4000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCRinneOIHz4000.Valor = null;
            // 
            // lblWeber
            // 
            this.lblWeber.AutoSize = true;
            this.lblWeber.BackColor = System.Drawing.Color.Transparent;
            this.lblWeber.ForeColor = System.Drawing.Color.Gray;
            this.lblWeber.Location = new System.Drawing.Point(3, 158);
            this.lblWeber.Name = "lblWeber";
            this.lblWeber.Size = new System.Drawing.Size(60, 13);
            this.lblWeber.TabIndex = 2;
            this.lblWeber.Text = "Weber";
            // 
            // MNCWeberHz250
            // 
            this.MNCWeberHz250.AutoHideBorder = false;
            this.MNCWeberHz250.BackColor = System.Drawing.SystemColors.Window;
            this.MNCWeberHz250.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCWeberHz250.ColumnasQueOcupa = 0;
            this.MNCWeberHz250.Etiqueta = "250";
            this.MNCWeberHz250.FilasQueOcupa = 0;
            this.MNCWeberHz250.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCWeberHz250.Location = new System.Drawing.Point(75, 136);
            this.MNCWeberHz250.MaxLength = 0;
            this.MNCWeberHz250.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCWeberHz250.Name = "MNCWeberHz250";
            this.MNCWeberHz250.Size = new System.Drawing.Size(54, 46);
            this.MNCWeberHz250.SoloLectura = false;
            this.MNCWeberHz250.TabIndex = 110;
            this.MNCWeberHz250.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCWeberHz250.Valor = null;
            // 
            // MNCWeberHz500
            // 
            this.MNCWeberHz500.AutoHideBorder = false;
            this.MNCWeberHz500.BackColor = System.Drawing.SystemColors.Window;
            this.MNCWeberHz500.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCWeberHz500.ColumnasQueOcupa = 0;
            this.MNCWeberHz500.Etiqueta = "500";
            this.MNCWeberHz500.FilasQueOcupa = 0;
            this.MNCWeberHz500.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCWeberHz500.Location = new System.Drawing.Point(143, 136);
            this.MNCWeberHz500.MaxLength = 0;
            this.MNCWeberHz500.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCWeberHz500.Name = "MNCWeberHz500";
            this.MNCWeberHz500.Size = new System.Drawing.Size(54, 46);
            this.MNCWeberHz500.SoloLectura = false;
            this.MNCWeberHz500.TabIndex = 111;
            this.MNCWeberHz500.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCWeberHz500.Valor = null;
            // 
            // MNCWeberHz1000
            // 
            this.MNCWeberHz1000.AutoHideBorder = false;
            this.MNCWeberHz1000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCWeberHz1000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCWeberHz1000.ColumnasQueOcupa = 0;
            this.MNCWeberHz1000.Etiqueta = "1000";
            this.MNCWeberHz1000.FilasQueOcupa = 0;
            this.MNCWeberHz1000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCWeberHz1000.Location = new System.Drawing.Point(211, 136);
            this.MNCWeberHz1000.MaxLength = 0;
            this.MNCWeberHz1000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCWeberHz1000.Name = "MNCWeberHz1000";
            this.MNCWeberHz1000.Size = new System.Drawing.Size(54, 46);
            this.MNCWeberHz1000.SoloLectura = false;
            this.MNCWeberHz1000.TabIndex = 112;
            this.MNCWeberHz1000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCWeberHz1000.Valor = null;
            // 
            // MNCWeberHz2000
            // 
            this.MNCWeberHz2000.AutoHideBorder = false;
            this.MNCWeberHz2000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCWeberHz2000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCWeberHz2000.ColumnasQueOcupa = 0;
            this.MNCWeberHz2000.Etiqueta = "2000";
            this.MNCWeberHz2000.FilasQueOcupa = 0;
            this.MNCWeberHz2000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCWeberHz2000.Location = new System.Drawing.Point(279, 136);
            this.MNCWeberHz2000.MaxLength = 0;
            this.MNCWeberHz2000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCWeberHz2000.Name = "MNCWeberHz2000";
            this.MNCWeberHz2000.Size = new System.Drawing.Size(54, 46);
            this.MNCWeberHz2000.SoloLectura = false;
            this.MNCWeberHz2000.TabIndex = 113;
            this.MNCWeberHz2000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCWeberHz2000.Valor = null;
            // 
            // MNCWeberHz4000
            // 
            this.MNCWeberHz4000.AutoHideBorder = false;
            this.MNCWeberHz4000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCWeberHz4000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCWeberHz4000.ColumnasQueOcupa = 0;
            this.MNCWeberHz4000.Etiqueta = "4000";
            this.MNCWeberHz4000.FilasQueOcupa = 0;
            this.MNCWeberHz4000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCWeberHz4000.Location = new System.Drawing.Point(347, 136);
            this.MNCWeberHz4000.MaxLength = 0;
            this.MNCWeberHz4000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCWeberHz4000.Name = "MNCWeberHz4000";
            this.MNCWeberHz4000.Size = new System.Drawing.Size(54, 46);
            this.MNCWeberHz4000.SoloLectura = false;
            this.MNCWeberHz4000.TabIndex = 114;
            this.MNCWeberHz4000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCWeberHz4000.Valor = null;
            // 
            // lblEnmascOD
            // 
            this.lblEnmascOD.AutoSize = true;
            this.lblEnmascOD.BackColor = System.Drawing.Color.Transparent;
            this.lblEnmascOD.ForeColor = System.Drawing.Color.Gray;
            this.lblEnmascOD.Location = new System.Drawing.Point(3, 224);
            this.lblEnmascOD.Name = "lblEnmascOD";
            this.lblEnmascOD.Size = new System.Drawing.Size(60, 13);
            this.lblEnmascOD.TabIndex = 3;
            this.lblEnmascOD.Text = "Enmasc. OD";
            // 
            // MNCEnmascODHz250
            // 
            this.MNCEnmascODHz250.AutoHideBorder = false;
            this.MNCEnmascODHz250.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascODHz250.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascODHz250.ColumnasQueOcupa = 0;
            this.MNCEnmascODHz250.Etiqueta = "250";
            this.MNCEnmascODHz250.FilasQueOcupa = 0;
            this.MNCEnmascODHz250.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascODHz250.Location = new System.Drawing.Point(75, 202);
            this.MNCEnmascODHz250.MaxLength = 0;
            this.MNCEnmascODHz250.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascODHz250.Name = "MNCEnmascODHz250";
            this.MNCEnmascODHz250.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascODHz250.SoloLectura = false;
            this.MNCEnmascODHz250.TabIndex = 115;
            this.MNCEnmascODHz250.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascODHz250.Valor = null;
            // 
            // MNCEnmascODHz500
            // 
            this.MNCEnmascODHz500.AutoHideBorder = false;
            this.MNCEnmascODHz500.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascODHz500.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascODHz500.ColumnasQueOcupa = 0;
            this.MNCEnmascODHz500.Etiqueta = "500";
            this.MNCEnmascODHz500.FilasQueOcupa = 0;
            this.MNCEnmascODHz500.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascODHz500.Location = new System.Drawing.Point(143, 202);
            this.MNCEnmascODHz500.MaxLength = 0;
            this.MNCEnmascODHz500.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascODHz500.Name = "MNCEnmascODHz500";
            this.MNCEnmascODHz500.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascODHz500.SoloLectura = false;
            this.MNCEnmascODHz500.TabIndex = 116;
            this.MNCEnmascODHz500.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascODHz500.Valor = null;
            // 
            // MNCEnmascODHz1000
            // 
            this.MNCEnmascODHz1000.AutoHideBorder = false;
            this.MNCEnmascODHz1000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascODHz1000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascODHz1000.ColumnasQueOcupa = 0;
            this.MNCEnmascODHz1000.Etiqueta = "1000";
            this.MNCEnmascODHz1000.FilasQueOcupa = 0;
            this.MNCEnmascODHz1000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascODHz1000.Location = new System.Drawing.Point(211, 202);
            this.MNCEnmascODHz1000.MaxLength = 0;
            this.MNCEnmascODHz1000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascODHz1000.Name = "MNCEnmascODHz1000";
            this.MNCEnmascODHz1000.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascODHz1000.SoloLectura = false;
            this.MNCEnmascODHz1000.TabIndex = 117;
            this.MNCEnmascODHz1000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascODHz1000.Valor = null;
            // 
            // MNCEnmascODHz2000
            // 
            this.MNCEnmascODHz2000.AutoHideBorder = false;
            this.MNCEnmascODHz2000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascODHz2000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascODHz2000.ColumnasQueOcupa = 0;
            this.MNCEnmascODHz2000.Etiqueta = "2000";
            this.MNCEnmascODHz2000.FilasQueOcupa = 0;
            this.MNCEnmascODHz2000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascODHz2000.Location = new System.Drawing.Point(279, 202);
            this.MNCEnmascODHz2000.MaxLength = 0;
            this.MNCEnmascODHz2000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascODHz2000.Name = "MNCEnmascODHz2000";
            this.MNCEnmascODHz2000.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascODHz2000.SoloLectura = false;
            this.MNCEnmascODHz2000.TabIndex = 118;
            this.MNCEnmascODHz2000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascODHz2000.Valor = null;
            // 
            // MNCEnmascODHz4000
            // 
            this.MNCEnmascODHz4000.AutoHideBorder = false;
            this.MNCEnmascODHz4000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascODHz4000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascODHz4000.ColumnasQueOcupa = 0;
            this.MNCEnmascODHz4000.Etiqueta = "4000";
            this.MNCEnmascODHz4000.FilasQueOcupa = 0;
            this.MNCEnmascODHz4000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascODHz4000.Location = new System.Drawing.Point(347, 202);
            this.MNCEnmascODHz4000.MaxLength = 0;
            this.MNCEnmascODHz4000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascODHz4000.Name = "MNCEnmascODHz4000";
            this.MNCEnmascODHz4000.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascODHz4000.SoloLectura = false;
            this.MNCEnmascODHz4000.TabIndex = 119;
            this.MNCEnmascODHz4000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascODHz4000.Valor = null;
            // 
            // lblEnmascOI
            // 
            this.lblEnmascOI.AutoSize = true;
            this.lblEnmascOI.BackColor = System.Drawing.Color.Transparent;
            this.lblEnmascOI.ForeColor = System.Drawing.Color.Gray;
            this.lblEnmascOI.Location = new System.Drawing.Point(3, 290);
            this.lblEnmascOI.Name = "lblEnmascOI";
            this.lblEnmascOI.Size = new System.Drawing.Size(60, 13);
            this.lblEnmascOI.TabIndex = 4;
            this.lblEnmascOI.Text = "Enmasc. OI";
            // 
            // MNCEnmascOIHz250
            // 
            this.MNCEnmascOIHz250.AutoHideBorder = false;
            this.MNCEnmascOIHz250.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascOIHz250.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascOIHz250.ColumnasQueOcupa = 0;
            this.MNCEnmascOIHz250.Etiqueta = "250";
            this.MNCEnmascOIHz250.FilasQueOcupa = 0;
            this.MNCEnmascOIHz250.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascOIHz250.Location = new System.Drawing.Point(75, 268);
            this.MNCEnmascOIHz250.MaxLength = 0;
            this.MNCEnmascOIHz250.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascOIHz250.Name = "MNCEnmascOIHz250";
            this.MNCEnmascOIHz250.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascOIHz250.SoloLectura = false;
            this.MNCEnmascOIHz250.TabIndex = 120;
            this.MNCEnmascOIHz250.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascOIHz250.Valor = null;
            // 
            // MNCEnmascOIHz500
            // 
            this.MNCEnmascOIHz500.AutoHideBorder = false;
            this.MNCEnmascOIHz500.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascOIHz500.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascOIHz500.ColumnasQueOcupa = 0;
            this.MNCEnmascOIHz500.Etiqueta = "500";
            this.MNCEnmascOIHz500.FilasQueOcupa = 0;
            this.MNCEnmascOIHz500.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascOIHz500.Location = new System.Drawing.Point(143, 268);
            this.MNCEnmascOIHz500.MaxLength = 0;
            this.MNCEnmascOIHz500.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascOIHz500.Name = "MNCEnmascOIHz500";
            this.MNCEnmascOIHz500.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascOIHz500.SoloLectura = false;
            this.MNCEnmascOIHz500.TabIndex = 121;
            this.MNCEnmascOIHz500.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascOIHz500.Valor = null;
            // 
            // MNCEnmascOIHz1000
            // 
            this.MNCEnmascOIHz1000.AutoHideBorder = false;
            this.MNCEnmascOIHz1000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascOIHz1000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascOIHz1000.ColumnasQueOcupa = 0;
            this.MNCEnmascOIHz1000.Etiqueta = "1000";
            this.MNCEnmascOIHz1000.FilasQueOcupa = 0;
            this.MNCEnmascOIHz1000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascOIHz1000.Location = new System.Drawing.Point(211, 268);
            this.MNCEnmascOIHz1000.MaxLength = 0;
            this.MNCEnmascOIHz1000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascOIHz1000.Name = "MNCEnmascOIHz1000";
            this.MNCEnmascOIHz1000.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascOIHz1000.SoloLectura = false;
            this.MNCEnmascOIHz1000.TabIndex = 122;
            this.MNCEnmascOIHz1000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascOIHz1000.Valor = null;
            // 
            // MNCEnmascOIHz2000
            // 
            this.MNCEnmascOIHz2000.AutoHideBorder = false;
            this.MNCEnmascOIHz2000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascOIHz2000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascOIHz2000.ColumnasQueOcupa = 0;
            this.MNCEnmascOIHz2000.Etiqueta = "2000";
            this.MNCEnmascOIHz2000.FilasQueOcupa = 0;
            this.MNCEnmascOIHz2000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascOIHz2000.Location = new System.Drawing.Point(279, 268);
            this.MNCEnmascOIHz2000.MaxLength = 0;
            this.MNCEnmascOIHz2000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascOIHz2000.Name = "MNCEnmascOIHz2000";
            this.MNCEnmascOIHz2000.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascOIHz2000.SoloLectura = false;
            this.MNCEnmascOIHz2000.TabIndex = 123;
            this.MNCEnmascOIHz2000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascOIHz2000.Valor = null;
            // 
            // MNCEnmascOIHz4000
            // 
            this.MNCEnmascOIHz4000.AutoHideBorder = false;
            this.MNCEnmascOIHz4000.BackColor = System.Drawing.SystemColors.Window;
            this.MNCEnmascOIHz4000.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.MNCEnmascOIHz4000.ColumnasQueOcupa = 0;
            this.MNCEnmascOIHz4000.Etiqueta = "4000";
            this.MNCEnmascOIHz4000.FilasQueOcupa = 0;
            this.MNCEnmascOIHz4000.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MNCEnmascOIHz4000.Location = new System.Drawing.Point(347, 268);
            this.MNCEnmascOIHz4000.MaxLength = 0;
            this.MNCEnmascOIHz4000.MinimumSize = new System.Drawing.Size(0, 43);
            this.MNCEnmascOIHz4000.Name = "MNCEnmascOIHz4000";
            this.MNCEnmascOIHz4000.Size = new System.Drawing.Size(54, 46);
            this.MNCEnmascOIHz4000.SoloLectura = false;
            this.MNCEnmascOIHz4000.TabIndex = 124;
            this.MNCEnmascOIHz4000.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.MNCEnmascOIHz4000.Valor = null;
            // 
            // pnlPruebasAudiometria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRinneOD);
            this.Controls.Add(this.MNCRinneODHz250);
            this.Controls.Add(this.MNCRinneODHz500);
            this.Controls.Add(this.MNCRinneODHz1000);
            this.Controls.Add(this.MNCRinneODHz2000);
            this.Controls.Add(this.MNCRinneODHz4000);
            this.Controls.Add(this.lblRinneOI);
            this.Controls.Add(this.MNCRinneOIHz250);
            this.Controls.Add(this.MNCRinneOIHz500);
            this.Controls.Add(this.MNCRinneOIHz1000);
            this.Controls.Add(this.MNCRinneOIHz2000);
            this.Controls.Add(this.MNCRinneOIHz4000);
            this.Controls.Add(this.lblWeber);
            this.Controls.Add(this.MNCWeberHz250);
            this.Controls.Add(this.MNCWeberHz500);
            this.Controls.Add(this.MNCWeberHz1000);
            this.Controls.Add(this.MNCWeberHz2000);
            this.Controls.Add(this.MNCWeberHz4000);
            this.Controls.Add(this.lblEnmascOD);
            this.Controls.Add(this.MNCEnmascODHz250);
            this.Controls.Add(this.MNCEnmascODHz500);
            this.Controls.Add(this.MNCEnmascODHz1000);
            this.Controls.Add(this.MNCEnmascODHz2000);
            this.Controls.Add(this.MNCEnmascODHz4000);
            this.Controls.Add(this.lblEnmascOI);
            this.Controls.Add(this.MNCEnmascOIHz250);
            this.Controls.Add(this.MNCEnmascOIHz500);
            this.Controls.Add(this.MNCEnmascOIHz1000);
            this.Controls.Add(this.MNCEnmascOIHz2000);
            this.Controls.Add(this.MNCEnmascOIHz4000);
            this.Name = "pnlPruebasAudiometria";
            this.Size = new System.Drawing.Size(424, 343);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblRinneOD;
        private Controles.MNCampo MNCRinneODHz250;
        private Controles.MNCampo MNCRinneODHz500;
        private Controles.MNCampo MNCRinneODHz1000;
        private Controles.MNCampo MNCRinneODHz2000;
        private Controles.MNCampo MNCRinneODHz4000;
        private System.Windows.Forms.Label lblRinneOI;
        private Controles.MNCampo MNCRinneOIHz250;
        private Controles.MNCampo MNCRinneOIHz500;
        private Controles.MNCampo MNCRinneOIHz1000;
        private Controles.MNCampo MNCRinneOIHz2000;
        private Controles.MNCampo MNCRinneOIHz4000;
        private System.Windows.Forms.Label lblWeber;
        private Controles.MNCampo MNCWeberHz250;
        private Controles.MNCampo MNCWeberHz500;
        private Controles.MNCampo MNCWeberHz1000;
        private Controles.MNCampo MNCWeberHz2000;
        private Controles.MNCampo MNCWeberHz4000;
        private System.Windows.Forms.Label lblEnmascOD;
        private Controles.MNCampo MNCEnmascODHz250;
        private Controles.MNCampo MNCEnmascODHz500;
        private Controles.MNCampo MNCEnmascODHz1000;
        private Controles.MNCampo MNCEnmascODHz2000;
        private Controles.MNCampo MNCEnmascODHz4000;
        private System.Windows.Forms.Label lblEnmascOI;
        private Controles.MNCampo MNCEnmascOIHz250;
        private Controles.MNCampo MNCEnmascOIHz500;
        private Controles.MNCampo MNCEnmascOIHz1000;
        private Controles.MNCampo MNCEnmascOIHz2000;
        private Controles.MNCampo MNCEnmascOIHz4000;
    }
}
