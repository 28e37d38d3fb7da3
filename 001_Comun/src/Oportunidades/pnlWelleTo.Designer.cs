namespace Comun.Oportunidades
{
    partial class pnlWelleTo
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
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlColectivo2 = new System.Windows.Forms.Panel();
            this.mnColectivo2 = new Controles.MNCampo();
            this.pnlColectivo = new System.Windows.Forms.Panel();
            this.mnColectivo = new Controles.MNCampo();
            this.pnlFechaRenovComp = new System.Windows.Forms.Panel();
            this.mnFechaRenovCompetencia = new Controles.MNCampo();
            this.pnlLicencias = new System.Windows.Forms.Panel();
            this.mnLicencias = new Controles.MNCampo();
            this.pnlSoftwareCompetencia = new System.Windows.Forms.Panel();
            this.mnSoftwareCompetencia = new Controles.MNCampo();
            this.pnlDummy3 = new System.Windows.Forms.Panel();
            this.pnlDummy2 = new System.Windows.Forms.Panel();
            this.pnlCampo22 = new System.Windows.Forms.Panel();
            this.mnCampoCombo22 = new Controles.MNCampo();
            this.pnlCampo15 = new System.Windows.Forms.Panel();
            this.mnCampoCombo15 = new Controles.MNCampo();
            this.pnlCampo14 = new System.Windows.Forms.Panel();
            this.mnCampoCombo14 = new Controles.MNCampo();
            this.pnlCampoFecha8 = new System.Windows.Forms.Panel();
            this.mnCampoFecha8 = new Controles.MNCampo();
            this.pnlCampoFecha4 = new System.Windows.Forms.Panel();
            this.mnCampoFecha4 = new Controles.MNCampo();
            this.pnlCampoFecha6 = new System.Windows.Forms.Panel();
            this.mnCampoFecha6 = new Controles.MNCampo();
            this.pnlCampoFecha7 = new System.Windows.Forms.Panel();
            this.mnCampoFecha7 = new Controles.MNCampo();
            this.pnlCampoFecha2 = new System.Windows.Forms.Panel();
            this.mnCampoFecha2 = new Controles.MNCampo();
            this.pnlDummy1 = new System.Windows.Forms.Panel();
            this.pnlCampo12 = new System.Windows.Forms.Panel();
            this.mnCampoCombo12 = new Controles.MNCampo();
            this.pnlCampo8 = new System.Windows.Forms.Panel();
            this.mnCampoCombo8 = new Controles.MNCampo();
            this.pnlCampoFecha3 = new System.Windows.Forms.Panel();
            this.mnCampoFecha3 = new Controles.MNCampo();
            this.pnlCampo13 = new System.Windows.Forms.Panel();
            this.mnCampoCombo13 = new Controles.MNCampo();
            this.pnlCampoNum3 = new System.Windows.Forms.Panel();
            this.mnCampoNum3 = new Controles.MNCampo();
            this.pnlCampoNum1 = new System.Windows.Forms.Panel();
            this.mnCampoNum1 = new Controles.MNCampo();
            this.pnlCampoFecha5 = new System.Windows.Forms.Panel();
            this.mnCampoFecha5 = new Controles.MNCampo();
            this.pnlCampo11 = new System.Windows.Forms.Panel();
            this.mnCampoCombo11 = new Controles.MNCampo();
            this.pnlCampo10 = new System.Windows.Forms.Panel();
            this.mnCampoCombo10 = new Controles.MNCampo();
            this.pnlCampoNum2 = new System.Windows.Forms.Panel();
            this.mnCampoNum2 = new Controles.MNCampo();
            this.pnlCampo16 = new System.Windows.Forms.Panel();
            this.mnCampoCombo16 = new Controles.MNCampo();
            this.pnlCampo1 = new System.Windows.Forms.Panel();
            this.mnCampoTxt1 = new Controles.MNCampo();
            this.pnlCampo5 = new System.Windows.Forms.Panel();
            this.mnCampoTxt5 = new Controles.MNCampo();
            this.pnlCampo9 = new System.Windows.Forms.Panel();
            this.mnCampoCombo9 = new Controles.MNCampo();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.flowLayoutPanel.SuspendLayout();
            this.pnlColectivo2.SuspendLayout();
            this.pnlColectivo.SuspendLayout();
            this.pnlFechaRenovComp.SuspendLayout();
            this.pnlLicencias.SuspendLayout();
            this.pnlSoftwareCompetencia.SuspendLayout();
            this.pnlCampo22.SuspendLayout();
            this.pnlCampo15.SuspendLayout();
            this.pnlCampo14.SuspendLayout();
            this.pnlCampoFecha8.SuspendLayout();
            this.pnlCampoFecha4.SuspendLayout();
            this.pnlCampoFecha6.SuspendLayout();
            this.pnlCampoFecha7.SuspendLayout();
            this.pnlCampoFecha2.SuspendLayout();
            this.pnlCampo12.SuspendLayout();
            this.pnlCampo8.SuspendLayout();
            this.pnlCampoFecha3.SuspendLayout();
            this.pnlCampo13.SuspendLayout();
            this.pnlCampoNum3.SuspendLayout();
            this.pnlCampoNum1.SuspendLayout();
            this.pnlCampoFecha5.SuspendLayout();
            this.pnlCampo11.SuspendLayout();
            this.pnlCampo10.SuspendLayout();
            this.pnlCampoNum2.SuspendLayout();
            this.pnlCampo16.SuspendLayout();
            this.pnlCampo1.SuspendLayout();
            this.pnlCampo5.SuspendLayout();
            this.pnlCampo9.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Controls.Add(this.pnlCampo9);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo5);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo1);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo16);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoNum2);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo10);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo11);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha5);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoNum1);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoNum3);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo13);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha3);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo8);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo12);
            this.flowLayoutPanel.Controls.Add(this.pnlDummy1);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha2);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha7);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha6);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha4);
            this.flowLayoutPanel.Controls.Add(this.pnlCampoFecha8);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo14);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo15);
            this.flowLayoutPanel.Controls.Add(this.pnlCampo22);
            this.flowLayoutPanel.Controls.Add(this.pnlDummy2);
            this.flowLayoutPanel.Controls.Add(this.pnlDummy3);
            this.flowLayoutPanel.Controls.Add(this.pnlSoftwareCompetencia);
            this.flowLayoutPanel.Controls.Add(this.pnlLicencias);
            this.flowLayoutPanel.Controls.Add(this.pnlFechaRenovComp);
            this.flowLayoutPanel.Controls.Add(this.pnlColectivo);
            this.flowLayoutPanel.Controls.Add(this.pnlColectivo2);
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.MaximumSize = new System.Drawing.Size(675, 342);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.flowLayoutPanel.Size = new System.Drawing.Size(671, 342);
            this.flowLayoutPanel.TabIndex = 193;
            // 
            // pnlColectivo2
            // 
            this.pnlColectivo2.Controls.Add(this.mnColectivo2);
            this.pnlColectivo2.Location = new System.Drawing.Point(171, 319);
            this.pnlColectivo2.Margin = new System.Windows.Forms.Padding(1);
            this.pnlColectivo2.Name = "pnlColectivo2";
            this.pnlColectivo2.Size = new System.Drawing.Size(165, 43);
            this.pnlColectivo2.TabIndex = 245;
            this.pnlColectivo2.Visible = false;
            // 
            // mnColectivo2
            // 
            this.mnColectivo2.AutoHideBorder = false;
            this.mnColectivo2.BackColor = System.Drawing.SystemColors.Window;
            this.mnColectivo2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnColectivo2.ColumnasQueOcupa = 0;
            this.mnColectivo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnColectivo2.Etiqueta = "Sector (Colectivo 2)";
            this.mnColectivo2.FilasQueOcupa = 0;
            this.mnColectivo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnColectivo2.Location = new System.Drawing.Point(0, 0);
            this.mnColectivo2.MaxLength = 255;
            this.mnColectivo2.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnColectivo2.Name = "mnColectivo2";
            this.mnColectivo2.Size = new System.Drawing.Size(165, 45);
            this.mnColectivo2.SoloLectura = false;
            this.mnColectivo2.TabIndex = 25;
            this.mnColectivo2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnColectivo2.Valor = "";
            // 
            // pnlColectivo
            // 
            this.pnlColectivo.Controls.Add(this.mnColectivo);
            this.pnlColectivo.Location = new System.Drawing.Point(4, 319);
            this.pnlColectivo.Margin = new System.Windows.Forms.Padding(1);
            this.pnlColectivo.Name = "pnlColectivo";
            this.pnlColectivo.Size = new System.Drawing.Size(165, 43);
            this.pnlColectivo.TabIndex = 244;
            this.pnlColectivo.Visible = false;
            // 
            // mnColectivo
            // 
            this.mnColectivo.AutoHideBorder = false;
            this.mnColectivo.BackColor = System.Drawing.SystemColors.Window;
            this.mnColectivo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnColectivo.ColumnasQueOcupa = 0;
            this.mnColectivo.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnColectivo.Etiqueta = "Actividad (Colectivo)";
            this.mnColectivo.FilasQueOcupa = 0;
            this.mnColectivo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnColectivo.Location = new System.Drawing.Point(0, 0);
            this.mnColectivo.MaxLength = 255;
            this.mnColectivo.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnColectivo.Name = "mnColectivo";
            this.mnColectivo.Size = new System.Drawing.Size(165, 45);
            this.mnColectivo.SoloLectura = false;
            this.mnColectivo.TabIndex = 24;
            this.mnColectivo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnColectivo.Valor = "";
            // 
            // pnlFechaRenovComp
            // 
            this.pnlFechaRenovComp.Controls.Add(this.mnFechaRenovCompetencia);
            this.pnlFechaRenovComp.Location = new System.Drawing.Point(505, 274);
            this.pnlFechaRenovComp.Margin = new System.Windows.Forms.Padding(1);
            this.pnlFechaRenovComp.Name = "pnlFechaRenovComp";
            this.pnlFechaRenovComp.Size = new System.Drawing.Size(165, 43);
            this.pnlFechaRenovComp.TabIndex = 243;
            this.pnlFechaRenovComp.Visible = false;
            // 
            // mnFechaRenovCompetencia
            // 
            this.mnFechaRenovCompetencia.AutoHideBorder = false;
            this.mnFechaRenovCompetencia.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaRenovCompetencia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaRenovCompetencia.ColumnasQueOcupa = 0;
            this.mnFechaRenovCompetencia.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnFechaRenovCompetencia.Etiqueta = "Fecha Renov. Competencia";
            this.mnFechaRenovCompetencia.FilasQueOcupa = 0;
            this.mnFechaRenovCompetencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaRenovCompetencia.Location = new System.Drawing.Point(0, 0);
            this.mnFechaRenovCompetencia.MaxLength = 255;
            this.mnFechaRenovCompetencia.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnFechaRenovCompetencia.Name = "mnFechaRenovCompetencia";
            this.mnFechaRenovCompetencia.Size = new System.Drawing.Size(165, 45);
            this.mnFechaRenovCompetencia.SoloLectura = false;
            this.mnFechaRenovCompetencia.TabIndex = 23;
            this.mnFechaRenovCompetencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaRenovCompetencia.Valor = null;
            // 
            // pnlLicencias
            // 
            this.pnlLicencias.Controls.Add(this.mnLicencias);
            this.pnlLicencias.Location = new System.Drawing.Point(338, 274);
            this.pnlLicencias.Margin = new System.Windows.Forms.Padding(1);
            this.pnlLicencias.Name = "pnlLicencias";
            this.pnlLicencias.Size = new System.Drawing.Size(165, 43);
            this.pnlLicencias.TabIndex = 223;
            this.pnlLicencias.Visible = false;
            // 
            // mnLicencias
            // 
            this.mnLicencias.AutoHideBorder = false;
            this.mnLicencias.BackColor = System.Drawing.SystemColors.Window;
            this.mnLicencias.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnLicencias.ColumnasQueOcupa = 0;
            this.mnLicencias.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnLicencias.Etiqueta = "Número Profesionales";
            this.mnLicencias.FilasQueOcupa = 0;
            this.mnLicencias.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnLicencias.Location = new System.Drawing.Point(0, 0);
            this.mnLicencias.MaxLength = 255;
            this.mnLicencias.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnLicencias.Name = "mnLicencias";
            this.mnLicencias.Size = new System.Drawing.Size(165, 45);
            this.mnLicencias.SoloLectura = false;
            this.mnLicencias.TabIndex = 24;
            this.mnLicencias.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnLicencias.Valor = "";
            // 
            // pnlSoftwareCompetencia
            // 
            this.pnlSoftwareCompetencia.Controls.Add(this.mnSoftwareCompetencia);
            this.pnlSoftwareCompetencia.Location = new System.Drawing.Point(171, 274);
            this.pnlSoftwareCompetencia.Margin = new System.Windows.Forms.Padding(1);
            this.pnlSoftwareCompetencia.Name = "pnlSoftwareCompetencia";
            this.pnlSoftwareCompetencia.Size = new System.Drawing.Size(165, 43);
            this.pnlSoftwareCompetencia.TabIndex = 242;
            this.pnlSoftwareCompetencia.Visible = false;
            // 
            // mnSoftwareCompetencia
            // 
            this.mnSoftwareCompetencia.AutoHideBorder = false;
            this.mnSoftwareCompetencia.BackColor = System.Drawing.SystemColors.Window;
            this.mnSoftwareCompetencia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnSoftwareCompetencia.ColumnasQueOcupa = 0;
            this.mnSoftwareCompetencia.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnSoftwareCompetencia.Etiqueta = "Software Competencia";
            this.mnSoftwareCompetencia.FilasQueOcupa = 0;
            this.mnSoftwareCompetencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSoftwareCompetencia.Location = new System.Drawing.Point(0, 0);
            this.mnSoftwareCompetencia.MaxLength = 255;
            this.mnSoftwareCompetencia.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnSoftwareCompetencia.Name = "mnSoftwareCompetencia";
            this.mnSoftwareCompetencia.Size = new System.Drawing.Size(165, 45);
            this.mnSoftwareCompetencia.SoloLectura = false;
            this.mnSoftwareCompetencia.TabIndex = 23;
            this.mnSoftwareCompetencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnSoftwareCompetencia.Valor = "";
            // 
            // pnlDummy3
            // 
            this.pnlDummy3.Location = new System.Drawing.Point(4, 274);
            this.pnlDummy3.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDummy3.Name = "pnlDummy3";
            this.pnlDummy3.Size = new System.Drawing.Size(165, 43);
            this.pnlDummy3.TabIndex = 248;
            this.pnlDummy3.Visible = false;
            // 
            // pnlDummy2
            // 
            this.pnlDummy2.Location = new System.Drawing.Point(505, 229);
            this.pnlDummy2.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDummy2.Name = "pnlDummy2";
            this.pnlDummy2.Size = new System.Drawing.Size(165, 43);
            this.pnlDummy2.TabIndex = 247;
            this.pnlDummy2.Visible = false;
            // 
            // pnlCampo22
            // 
            this.pnlCampo22.Controls.Add(this.mnCampoCombo22);
            this.pnlCampo22.Location = new System.Drawing.Point(338, 229);
            this.pnlCampo22.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo22.Name = "pnlCampo22";
            this.pnlCampo22.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo22.TabIndex = 241;
            // 
            // mnCampoCombo22
            // 
            this.mnCampoCombo22.AutoHideBorder = false;
            this.mnCampoCombo22.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo22.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo22.ColumnasQueOcupa = 0;
            this.mnCampoCombo22.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo22.Etiqueta = "Campo Combo 22";
            this.mnCampoCombo22.FilasQueOcupa = 0;
            this.mnCampoCombo22.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo22.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo22.MaxLength = 255;
            this.mnCampoCombo22.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo22.Name = "mnCampoCombo22";
            this.mnCampoCombo22.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo22.SoloLectura = false;
            this.mnCampoCombo22.TabIndex = 24;
            this.mnCampoCombo22.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo22.Valor = "";
            // 
            // pnlCampo15
            // 
            this.pnlCampo15.Controls.Add(this.mnCampoCombo15);
            this.pnlCampo15.Location = new System.Drawing.Point(171, 229);
            this.pnlCampo15.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo15.Name = "pnlCampo15";
            this.pnlCampo15.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo15.TabIndex = 240;
            // 
            // mnCampoCombo15
            // 
            this.mnCampoCombo15.AutoHideBorder = false;
            this.mnCampoCombo15.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo15.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo15.ColumnasQueOcupa = 0;
            this.mnCampoCombo15.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo15.Etiqueta = "Campo Combo 15";
            this.mnCampoCombo15.FilasQueOcupa = 0;
            this.mnCampoCombo15.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo15.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo15.MaxLength = 255;
            this.mnCampoCombo15.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo15.Name = "mnCampoCombo15";
            this.mnCampoCombo15.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo15.SoloLectura = false;
            this.mnCampoCombo15.TabIndex = 23;
            this.mnCampoCombo15.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo15.Valor = "";
            // 
            // pnlCampo14
            // 
            this.pnlCampo14.Controls.Add(this.mnCampoCombo14);
            this.pnlCampo14.Location = new System.Drawing.Point(4, 229);
            this.pnlCampo14.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo14.Name = "pnlCampo14";
            this.pnlCampo14.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo14.TabIndex = 239;
            // 
            // mnCampoCombo14
            // 
            this.mnCampoCombo14.AutoHideBorder = false;
            this.mnCampoCombo14.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo14.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo14.ColumnasQueOcupa = 0;
            this.mnCampoCombo14.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo14.Etiqueta = "Campo Combo 14";
            this.mnCampoCombo14.FilasQueOcupa = 0;
            this.mnCampoCombo14.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo14.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo14.MaxLength = 255;
            this.mnCampoCombo14.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo14.Name = "mnCampoCombo14";
            this.mnCampoCombo14.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo14.SoloLectura = false;
            this.mnCampoCombo14.TabIndex = 22;
            this.mnCampoCombo14.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo14.Valor = "";
            // 
            // pnlCampoFecha8
            // 
            this.pnlCampoFecha8.Controls.Add(this.mnCampoFecha8);
            this.pnlCampoFecha8.Location = new System.Drawing.Point(505, 184);
            this.pnlCampoFecha8.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha8.Name = "pnlCampoFecha8";
            this.pnlCampoFecha8.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha8.TabIndex = 223;
            // 
            // mnCampoFecha8
            // 
            this.mnCampoFecha8.AutoHideBorder = false;
            this.mnCampoFecha8.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha8.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha8.ColumnasQueOcupa = 0;
            this.mnCampoFecha8.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha8.Etiqueta = "Campo Fecha 8";
            this.mnCampoFecha8.FilasQueOcupa = 0;
            this.mnCampoFecha8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha8.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha8.MaxLength = 255;
            this.mnCampoFecha8.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha8.Name = "mnCampoFecha8";
            this.mnCampoFecha8.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha8.SoloLectura = false;
            this.mnCampoFecha8.TabIndex = 24;
            this.mnCampoFecha8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha8.Valor = null;
            // 
            // pnlCampoFecha4
            // 
            this.pnlCampoFecha4.Controls.Add(this.mnCampoFecha4);
            this.pnlCampoFecha4.Location = new System.Drawing.Point(338, 184);
            this.pnlCampoFecha4.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha4.Name = "pnlCampoFecha4";
            this.pnlCampoFecha4.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha4.TabIndex = 238;
            // 
            // mnCampoFecha4
            // 
            this.mnCampoFecha4.AutoHideBorder = false;
            this.mnCampoFecha4.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha4.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha4.ColumnasQueOcupa = 0;
            this.mnCampoFecha4.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha4.Etiqueta = "Campo Fecha 4";
            this.mnCampoFecha4.FilasQueOcupa = 0;
            this.mnCampoFecha4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha4.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha4.MaxLength = 255;
            this.mnCampoFecha4.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha4.Name = "mnCampoFecha4";
            this.mnCampoFecha4.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha4.SoloLectura = false;
            this.mnCampoFecha4.TabIndex = 23;
            this.mnCampoFecha4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha4.Valor = null;
            // 
            // pnlCampoFecha6
            // 
            this.pnlCampoFecha6.Controls.Add(this.mnCampoFecha6);
            this.pnlCampoFecha6.Location = new System.Drawing.Point(171, 184);
            this.pnlCampoFecha6.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha6.Name = "pnlCampoFecha6";
            this.pnlCampoFecha6.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha6.TabIndex = 237;
            // 
            // mnCampoFecha6
            // 
            this.mnCampoFecha6.AutoHideBorder = false;
            this.mnCampoFecha6.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha6.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha6.ColumnasQueOcupa = 0;
            this.mnCampoFecha6.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha6.Etiqueta = "Campo Fecha 6";
            this.mnCampoFecha6.FilasQueOcupa = 0;
            this.mnCampoFecha6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha6.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha6.MaxLength = 255;
            this.mnCampoFecha6.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha6.Name = "mnCampoFecha6";
            this.mnCampoFecha6.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha6.SoloLectura = false;
            this.mnCampoFecha6.TabIndex = 24;
            this.mnCampoFecha6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha6.Valor = null;
            // 
            // pnlCampoFecha7
            // 
            this.pnlCampoFecha7.Controls.Add(this.mnCampoFecha7);
            this.pnlCampoFecha7.Location = new System.Drawing.Point(4, 184);
            this.pnlCampoFecha7.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha7.Name = "pnlCampoFecha7";
            this.pnlCampoFecha7.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha7.TabIndex = 236;
            // 
            // mnCampoFecha7
            // 
            this.mnCampoFecha7.AutoHideBorder = false;
            this.mnCampoFecha7.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha7.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha7.ColumnasQueOcupa = 0;
            this.mnCampoFecha7.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha7.Etiqueta = "Campo Fecha 7";
            this.mnCampoFecha7.FilasQueOcupa = 0;
            this.mnCampoFecha7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha7.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha7.MaxLength = 255;
            this.mnCampoFecha7.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha7.Name = "mnCampoFecha7";
            this.mnCampoFecha7.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha7.SoloLectura = false;
            this.mnCampoFecha7.TabIndex = 24;
            this.mnCampoFecha7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha7.Valor = null;
            // 
            // pnlCampoFecha2
            // 
            this.pnlCampoFecha2.Controls.Add(this.mnCampoFecha2);
            this.pnlCampoFecha2.Location = new System.Drawing.Point(505, 139);
            this.pnlCampoFecha2.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha2.Name = "pnlCampoFecha2";
            this.pnlCampoFecha2.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha2.TabIndex = 235;
            // 
            // mnCampoFecha2
            // 
            this.mnCampoFecha2.AutoHideBorder = false;
            this.mnCampoFecha2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha2.ColumnasQueOcupa = 0;
            this.mnCampoFecha2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha2.Etiqueta = "Campo Fecha 2";
            this.mnCampoFecha2.FilasQueOcupa = 0;
            this.mnCampoFecha2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha2.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha2.MaxLength = 255;
            this.mnCampoFecha2.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha2.Name = "mnCampoFecha2";
            this.mnCampoFecha2.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha2.SoloLectura = false;
            this.mnCampoFecha2.TabIndex = 22;
            this.mnCampoFecha2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha2.Valor = null;
            // 
            // pnlDummy1
            // 
            this.pnlDummy1.Location = new System.Drawing.Point(338, 139);
            this.pnlDummy1.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDummy1.Name = "pnlDummy1";
            this.pnlDummy1.Size = new System.Drawing.Size(165, 43);
            this.pnlDummy1.TabIndex = 246;
            this.pnlDummy1.Visible = false;
            // 
            // pnlCampo12
            // 
            this.pnlCampo12.Controls.Add(this.mnCampoCombo12);
            this.pnlCampo12.Location = new System.Drawing.Point(171, 139);
            this.pnlCampo12.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo12.Name = "pnlCampo12";
            this.pnlCampo12.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo12.TabIndex = 234;
            // 
            // mnCampoCombo12
            // 
            this.mnCampoCombo12.AutoHideBorder = false;
            this.mnCampoCombo12.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo12.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo12.ColumnasQueOcupa = 0;
            this.mnCampoCombo12.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo12.Etiqueta = "Campo Combo 12";
            this.mnCampoCombo12.FilasQueOcupa = 0;
            this.mnCampoCombo12.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo12.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo12.MaxLength = 255;
            this.mnCampoCombo12.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo12.Name = "mnCampoCombo12";
            this.mnCampoCombo12.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo12.SoloLectura = false;
            this.mnCampoCombo12.TabIndex = 24;
            this.mnCampoCombo12.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo12.Valor = "";
            // 
            // pnlCampo8
            // 
            this.pnlCampo8.Controls.Add(this.mnCampoCombo8);
            this.pnlCampo8.Location = new System.Drawing.Point(4, 139);
            this.pnlCampo8.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo8.Name = "pnlCampo8";
            this.pnlCampo8.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo8.TabIndex = 233;
            // 
            // mnCampoCombo8
            // 
            this.mnCampoCombo8.AutoHideBorder = false;
            this.mnCampoCombo8.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo8.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo8.ColumnasQueOcupa = 0;
            this.mnCampoCombo8.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo8.Etiqueta = "Campo Combo 8";
            this.mnCampoCombo8.FilasQueOcupa = 0;
            this.mnCampoCombo8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo8.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo8.MaxLength = 255;
            this.mnCampoCombo8.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo8.Name = "mnCampoCombo8";
            this.mnCampoCombo8.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo8.SoloLectura = false;
            this.mnCampoCombo8.TabIndex = 22;
            this.mnCampoCombo8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo8.Valor = "";
            // 
            // pnlCampoFecha3
            // 
            this.pnlCampoFecha3.Controls.Add(this.mnCampoFecha3);
            this.pnlCampoFecha3.Location = new System.Drawing.Point(505, 94);
            this.pnlCampoFecha3.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha3.Name = "pnlCampoFecha3";
            this.pnlCampoFecha3.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha3.TabIndex = 232;
            // 
            // mnCampoFecha3
            // 
            this.mnCampoFecha3.AutoHideBorder = false;
            this.mnCampoFecha3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha3.ColumnasQueOcupa = 0;
            this.mnCampoFecha3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha3.Etiqueta = "Campo Fecha 3";
            this.mnCampoFecha3.FilasQueOcupa = 0;
            this.mnCampoFecha3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha3.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha3.MaxLength = 255;
            this.mnCampoFecha3.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha3.Name = "mnCampoFecha3";
            this.mnCampoFecha3.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha3.SoloLectura = false;
            this.mnCampoFecha3.TabIndex = 23;
            this.mnCampoFecha3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha3.Valor = null;
            // 
            // pnlCampo13
            // 
            this.pnlCampo13.Controls.Add(this.mnCampoCombo13);
            this.pnlCampo13.Location = new System.Drawing.Point(338, 94);
            this.pnlCampo13.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo13.Name = "pnlCampo13";
            this.pnlCampo13.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo13.TabIndex = 231;
            // 
            // mnCampoCombo13
            // 
            this.mnCampoCombo13.AutoHideBorder = false;
            this.mnCampoCombo13.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo13.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo13.ColumnasQueOcupa = 0;
            this.mnCampoCombo13.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo13.Etiqueta = "Campo Combo 13";
            this.mnCampoCombo13.FilasQueOcupa = 0;
            this.mnCampoCombo13.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo13.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo13.MaxLength = 255;
            this.mnCampoCombo13.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo13.Name = "mnCampoCombo13";
            this.mnCampoCombo13.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo13.SoloLectura = false;
            this.mnCampoCombo13.TabIndex = 21;
            this.mnCampoCombo13.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo13.Valor = "";
            // 
            // pnlCampoNum3
            // 
            this.pnlCampoNum3.Controls.Add(this.mnCampoNum3);
            this.pnlCampoNum3.Location = new System.Drawing.Point(171, 94);
            this.pnlCampoNum3.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoNum3.Name = "pnlCampoNum3";
            this.pnlCampoNum3.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoNum3.TabIndex = 230;
            // 
            // mnCampoNum3
            // 
            this.mnCampoNum3.AutoHideBorder = false;
            this.mnCampoNum3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoNum3.ColumnasQueOcupa = 0;
            this.mnCampoNum3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum3.Etiqueta = "Campo Número 3";
            this.mnCampoNum3.FilasQueOcupa = 0;
            this.mnCampoNum3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoNum3.Location = new System.Drawing.Point(0, 0);
            this.mnCampoNum3.MaxLength = 255;
            this.mnCampoNum3.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoNum3.Name = "mnCampoNum3";
            this.mnCampoNum3.Size = new System.Drawing.Size(165, 45);
            this.mnCampoNum3.SoloLectura = false;
            this.mnCampoNum3.TabIndex = 22;
            this.mnCampoNum3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnCampoNum3.Valor = null;
            // 
            // pnlCampoNum1
            // 
            this.pnlCampoNum1.Controls.Add(this.mnCampoNum1);
            this.pnlCampoNum1.Location = new System.Drawing.Point(4, 94);
            this.pnlCampoNum1.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoNum1.Name = "pnlCampoNum1";
            this.pnlCampoNum1.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoNum1.TabIndex = 229;
            // 
            // mnCampoNum1
            // 
            this.mnCampoNum1.AutoHideBorder = false;
            this.mnCampoNum1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoNum1.ColumnasQueOcupa = 0;
            this.mnCampoNum1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum1.Etiqueta = "Campo Número 1";
            this.mnCampoNum1.FilasQueOcupa = 0;
            this.mnCampoNum1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoNum1.Location = new System.Drawing.Point(0, 0);
            this.mnCampoNum1.MaxLength = 255;
            this.mnCampoNum1.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoNum1.Name = "mnCampoNum1";
            this.mnCampoNum1.Size = new System.Drawing.Size(165, 45);
            this.mnCampoNum1.SoloLectura = false;
            this.mnCampoNum1.TabIndex = 21;
            this.mnCampoNum1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnCampoNum1.Valor = null;
            // 
            // pnlCampoFecha5
            // 
            this.pnlCampoFecha5.Controls.Add(this.mnCampoFecha5);
            this.pnlCampoFecha5.Location = new System.Drawing.Point(505, 49);
            this.pnlCampoFecha5.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoFecha5.Name = "pnlCampoFecha5";
            this.pnlCampoFecha5.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoFecha5.TabIndex = 228;
            // 
            // mnCampoFecha5
            // 
            this.mnCampoFecha5.AutoHideBorder = false;
            this.mnCampoFecha5.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha5.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoFecha5.ColumnasQueOcupa = 0;
            this.mnCampoFecha5.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha5.Etiqueta = "F. Cierre Impagado Renov.";
            this.mnCampoFecha5.FilasQueOcupa = 0;
            this.mnCampoFecha5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha5.Location = new System.Drawing.Point(0, 0);
            this.mnCampoFecha5.MaxLength = 255;
            this.mnCampoFecha5.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoFecha5.Name = "mnCampoFecha5";
            this.mnCampoFecha5.Size = new System.Drawing.Size(165, 45);
            this.mnCampoFecha5.SoloLectura = false;
            this.mnCampoFecha5.TabIndex = 24;
            this.mnCampoFecha5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha5.Valor = null;
            // 
            // pnlCampo11
            // 
            this.pnlCampo11.Controls.Add(this.mnCampoCombo11);
            this.pnlCampo11.Location = new System.Drawing.Point(338, 49);
            this.pnlCampo11.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo11.Name = "pnlCampo11";
            this.pnlCampo11.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo11.TabIndex = 227;
            // 
            // mnCampoCombo11
            // 
            this.mnCampoCombo11.AutoHideBorder = false;
            this.mnCampoCombo11.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo11.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo11.ColumnasQueOcupa = 0;
            this.mnCampoCombo11.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo11.Etiqueta = "Campo Combo 11";
            this.mnCampoCombo11.FilasQueOcupa = 0;
            this.mnCampoCombo11.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo11.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo11.MaxLength = 255;
            this.mnCampoCombo11.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo11.Name = "mnCampoCombo11";
            this.mnCampoCombo11.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo11.SoloLectura = false;
            this.mnCampoCombo11.TabIndex = 21;
            this.mnCampoCombo11.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo11.Valor = "";
            // 
            // pnlCampo10
            // 
            this.pnlCampo10.Controls.Add(this.mnCampoCombo10);
            this.pnlCampo10.Location = new System.Drawing.Point(171, 49);
            this.pnlCampo10.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo10.Name = "pnlCampo10";
            this.pnlCampo10.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo10.TabIndex = 226;
            // 
            // mnCampoCombo10
            // 
            this.mnCampoCombo10.AutoHideBorder = false;
            this.mnCampoCombo10.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo10.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo10.ColumnasQueOcupa = 0;
            this.mnCampoCombo10.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo10.Etiqueta = "Campo Combo 10";
            this.mnCampoCombo10.FilasQueOcupa = 0;
            this.mnCampoCombo10.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo10.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo10.MaxLength = 255;
            this.mnCampoCombo10.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo10.Name = "mnCampoCombo10";
            this.mnCampoCombo10.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo10.SoloLectura = false;
            this.mnCampoCombo10.TabIndex = 20;
            this.mnCampoCombo10.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo10.Valor = "";
            // 
            // pnlCampoNum2
            // 
            this.pnlCampoNum2.Controls.Add(this.mnCampoNum2);
            this.pnlCampoNum2.Location = new System.Drawing.Point(4, 49);
            this.pnlCampoNum2.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampoNum2.Name = "pnlCampoNum2";
            this.pnlCampoNum2.Size = new System.Drawing.Size(165, 43);
            this.pnlCampoNum2.TabIndex = 225;
            // 
            // mnCampoNum2
            // 
            this.mnCampoNum2.AutoHideBorder = false;
            this.mnCampoNum2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoNum2.ColumnasQueOcupa = 0;
            this.mnCampoNum2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum2.Etiqueta = "Campo Número 2";
            this.mnCampoNum2.FilasQueOcupa = 0;
            this.mnCampoNum2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoNum2.Location = new System.Drawing.Point(0, 0);
            this.mnCampoNum2.MaxLength = 255;
            this.mnCampoNum2.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoNum2.Name = "mnCampoNum2";
            this.mnCampoNum2.Size = new System.Drawing.Size(165, 45);
            this.mnCampoNum2.SoloLectura = false;
            this.mnCampoNum2.TabIndex = 22;
            this.mnCampoNum2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnCampoNum2.Valor = null;
            // 
            // pnlCampo16
            // 
            this.pnlCampo16.Controls.Add(this.mnCampoCombo16);
            this.pnlCampo16.Location = new System.Drawing.Point(505, 4);
            this.pnlCampo16.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo16.Name = "pnlCampo16";
            this.pnlCampo16.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo16.TabIndex = 224;
            // 
            // mnCampoCombo16
            // 
            this.mnCampoCombo16.AutoHideBorder = false;
            this.mnCampoCombo16.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo16.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo16.ColumnasQueOcupa = 0;
            this.mnCampoCombo16.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo16.Etiqueta = "Campo Combo 16";
            this.mnCampoCombo16.FilasQueOcupa = 0;
            this.mnCampoCombo16.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo16.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo16.MaxLength = 255;
            this.mnCampoCombo16.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoCombo16.Name = "mnCampoCombo16";
            this.mnCampoCombo16.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo16.SoloLectura = false;
            this.mnCampoCombo16.TabIndex = 23;
            this.mnCampoCombo16.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo16.Valor = "";
            // 
            // pnlCampo1
            // 
            this.pnlCampo1.Controls.Add(this.mnCampoTxt1);
            this.pnlCampo1.Location = new System.Drawing.Point(338, 4);
            this.pnlCampo1.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo1.Name = "pnlCampo1";
            this.pnlCampo1.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo1.TabIndex = 223;
            // 
            // mnCampoTxt1
            // 
            this.mnCampoTxt1.AutoHideBorder = false;
            this.mnCampoTxt1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoTxt1.ColumnasQueOcupa = 0;
            this.mnCampoTxt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt1.Etiqueta = "Campo Texto 1";
            this.mnCampoTxt1.FilasQueOcupa = 0;
            this.mnCampoTxt1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt1.Location = new System.Drawing.Point(0, 0);
            this.mnCampoTxt1.MaxLength = 255;
            this.mnCampoTxt1.MinimumSize = new System.Drawing.Size(130, 45);
            this.mnCampoTxt1.Name = "mnCampoTxt1";
            this.mnCampoTxt1.Size = new System.Drawing.Size(165, 45);
            this.mnCampoTxt1.SoloLectura = false;
            this.mnCampoTxt1.TabIndex = 21;
            this.mnCampoTxt1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt1.Valor = "";
            // 
            // pnlCampo5
            // 
            this.pnlCampo5.Controls.Add(this.mnCampoTxt5);
            this.pnlCampo5.Location = new System.Drawing.Point(171, 4);
            this.pnlCampo5.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo5.Name = "pnlCampo5";
            this.pnlCampo5.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo5.TabIndex = 221;
            // 
            // mnCampoTxt5
            // 
            this.mnCampoTxt5.AutoHideBorder = false;
            this.mnCampoTxt5.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt5.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoTxt5.ColumnasQueOcupa = 0;
            this.mnCampoTxt5.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt5.Etiqueta = "Campo Texto 5";
            this.mnCampoTxt5.FilasQueOcupa = 0;
            this.mnCampoTxt5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt5.Location = new System.Drawing.Point(0, 0);
            this.mnCampoTxt5.MaxLength = 255;
            this.mnCampoTxt5.MinimumSize = new System.Drawing.Size(140, 45);
            this.mnCampoTxt5.Name = "mnCampoTxt5";
            this.mnCampoTxt5.Size = new System.Drawing.Size(165, 45);
            this.mnCampoTxt5.SoloLectura = false;
            this.mnCampoTxt5.TabIndex = 20;
            this.mnCampoTxt5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt5.Valor = "";
            // 
            // pnlCampo9
            // 
            this.pnlCampo9.Controls.Add(this.mnCampoCombo9);
            this.pnlCampo9.Location = new System.Drawing.Point(4, 4);
            this.pnlCampo9.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCampo9.Name = "pnlCampo9";
            this.pnlCampo9.Size = new System.Drawing.Size(165, 43);
            this.pnlCampo9.TabIndex = 220;
            // 
            // mnCampoCombo9
            // 
            this.mnCampoCombo9.AutoHideBorder = false;
            this.mnCampoCombo9.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo9.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoCombo9.ColumnasQueOcupa = 0;
            this.mnCampoCombo9.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo9.Etiqueta = "Campo Combo 9";
            this.mnCampoCombo9.FilasQueOcupa = 0;
            this.mnCampoCombo9.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo9.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCombo9.MaxLength = 255;
            this.mnCampoCombo9.MinimumSize = new System.Drawing.Size(145, 45);
            this.mnCampoCombo9.Name = "mnCampoCombo9";
            this.mnCampoCombo9.Size = new System.Drawing.Size(165, 45);
            this.mnCampoCombo9.SoloLectura = false;
            this.mnCampoCombo9.TabIndex = 19;
            this.mnCampoCombo9.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoCombo9.Valor = "";
            // 
            // panelScroll
            // 
            this.panelScroll.AutoScroll = true;
            this.panelScroll.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelScroll.Controls.Add(this.flowLayoutPanel);
            this.panelScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScroll.Location = new System.Drawing.Point(3, 3);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(697, 248);
            this.panelScroll.TabIndex = 0;
            // 
            // pnlWelleTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelScroll);
            this.Name = "pnlWelleTo";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(703, 254);
            this.flowLayoutPanel.ResumeLayout(false);
            this.pnlColectivo2.ResumeLayout(false);
            this.pnlColectivo.ResumeLayout(false);
            this.pnlFechaRenovComp.ResumeLayout(false);
            this.pnlLicencias.ResumeLayout(false);
            this.pnlSoftwareCompetencia.ResumeLayout(false);
            this.pnlCampo22.ResumeLayout(false);
            this.pnlCampo15.ResumeLayout(false);
            this.pnlCampo14.ResumeLayout(false);
            this.pnlCampoFecha8.ResumeLayout(false);
            this.pnlCampoFecha4.ResumeLayout(false);
            this.pnlCampoFecha6.ResumeLayout(false);
            this.pnlCampoFecha7.ResumeLayout(false);
            this.pnlCampoFecha2.ResumeLayout(false);
            this.pnlCampo12.ResumeLayout(false);
            this.pnlCampo8.ResumeLayout(false);
            this.pnlCampoFecha3.ResumeLayout(false);
            this.pnlCampo13.ResumeLayout(false);
            this.pnlCampoNum3.ResumeLayout(false);
            this.pnlCampoNum1.ResumeLayout(false);
            this.pnlCampoFecha5.ResumeLayout(false);
            this.pnlCampo11.ResumeLayout(false);
            this.pnlCampo10.ResumeLayout(false);
            this.pnlCampoNum2.ResumeLayout(false);
            this.pnlCampo16.ResumeLayout(false);
            this.pnlCampo1.ResumeLayout(false);
            this.pnlCampo5.ResumeLayout(false);
            this.pnlCampo9.ResumeLayout(false);
            this.panelScroll.ResumeLayout(false);
            this.panelScroll.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        internal System.Windows.Forms.Panel pnlCampo9;
        private Controles.MNCampo mnCampoCombo9;
        internal System.Windows.Forms.Panel pnlCampo5;
        private Controles.MNCampo mnCampoTxt5;
        internal System.Windows.Forms.Panel pnlCampo1;
        private Controles.MNCampo mnCampoTxt1;
        internal System.Windows.Forms.Panel pnlCampo16;
        private Controles.MNCampo mnCampoCombo16;
        internal System.Windows.Forms.Panel pnlCampoNum2;
        private Controles.MNCampo mnCampoNum2;
        internal System.Windows.Forms.Panel pnlCampo10;
        private Controles.MNCampo mnCampoCombo10;
        internal System.Windows.Forms.Panel pnlCampo11;
        private Controles.MNCampo mnCampoCombo11;
        internal System.Windows.Forms.Panel pnlCampoFecha5;
        private Controles.MNCampo mnCampoFecha5;
        internal System.Windows.Forms.Panel pnlCampoNum1;
        private Controles.MNCampo mnCampoNum1;
        internal System.Windows.Forms.Panel pnlCampoNum3;
        private Controles.MNCampo mnCampoNum3;
        internal System.Windows.Forms.Panel pnlCampo13;
        private Controles.MNCampo mnCampoCombo13;
        internal System.Windows.Forms.Panel pnlCampoFecha3;
        private Controles.MNCampo mnCampoFecha3;
        internal System.Windows.Forms.Panel pnlCampo8;
        private Controles.MNCampo mnCampoCombo8;
        internal System.Windows.Forms.Panel pnlCampo12;
        private Controles.MNCampo mnCampoCombo12;
        internal System.Windows.Forms.Panel pnlDummy1;
        internal System.Windows.Forms.Panel pnlCampoFecha2;
        private Controles.MNCampo mnCampoFecha2;
        internal System.Windows.Forms.Panel pnlCampoFecha7;
        private Controles.MNCampo mnCampoFecha7;
        internal System.Windows.Forms.Panel pnlCampoFecha6;
        private Controles.MNCampo mnCampoFecha6;
        internal System.Windows.Forms.Panel pnlCampoFecha4;
        private Controles.MNCampo mnCampoFecha4;
        internal System.Windows.Forms.Panel pnlCampoFecha8;
        private Controles.MNCampo mnCampoFecha8;
        internal System.Windows.Forms.Panel pnlCampo14;
        private Controles.MNCampo mnCampoCombo14;
        internal System.Windows.Forms.Panel pnlCampo15;
        private Controles.MNCampo mnCampoCombo15;
        internal System.Windows.Forms.Panel pnlCampo22;
        private Controles.MNCampo mnCampoCombo22;
        internal System.Windows.Forms.Panel pnlDummy2;
        internal System.Windows.Forms.Panel pnlDummy3;
        internal System.Windows.Forms.Panel pnlSoftwareCompetencia;
        private Controles.MNCampo mnSoftwareCompetencia;
        internal System.Windows.Forms.Panel pnlLicencias;
        private Controles.MNCampo mnLicencias;
        internal System.Windows.Forms.Panel pnlFechaRenovComp;
        private Controles.MNCampo mnFechaRenovCompetencia;
        internal System.Windows.Forms.Panel pnlColectivo;
        private Controles.MNCampo mnColectivo;
        internal System.Windows.Forms.Panel pnlColectivo2;
        private Controles.MNCampo mnColectivo2;
        private System.Windows.Forms.Panel panelScroll;
    }
}
