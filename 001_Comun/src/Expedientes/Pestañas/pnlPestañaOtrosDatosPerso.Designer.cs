namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaOtrosDatosPerso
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

        private void InitializeComponent()
        {
            this.flowLayoutPanelMulti = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelFecha = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampoNum01 = new Controles.MNCampo();
            this.mnCampoNum02 = new Controles.MNCampo();
            this.mnCampoNum03 = new Controles.MNCampo();
            this.mnCampoNum04 = new Controles.MNCampo();
            this.mnCampoNum05 = new Controles.MNCampo();
            this.mnCampoNum06 = new Controles.MNCampo();
            this.mnCampoNum07 = new Controles.MNCampo();
            this.flowLayoutPanelCombo = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampo11 = new Controles.MNCampo();
            this.mnCampo12 = new Controles.MNCampo();
            this.mnCampo13 = new Controles.MNCampo();
            this.mnCampo14 = new Controles.MNCampo();
            this.mnCampo15 = new Controles.MNCampo();
            this.mnCampo16 = new Controles.MNCampo();
            this.mnCampo17 = new Controles.MNCampo();
            this.flowLayoutPanelTxt = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampo01 = new Controles.MNCampo();
            this.mnCampo02 = new Controles.MNCampo();
            this.mnCampo03 = new Controles.MNCampo();
            this.mnCampo04 = new Controles.MNCampo();
            this.mnCampo05 = new Controles.MNCampo();
            this.mnCampo06 = new Controles.MNCampo();
            this.mnCampo07 = new Controles.MNCampo();
            this.flowLayoutPanelGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.flowLayoutPanelFecha.SuspendLayout();
            this.flowLayoutPanelCombo.SuspendLayout();
            this.flowLayoutPanelTxt.SuspendLayout();
            this.flowLayoutPanelGrid.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelMulti
            // 
            this.flowLayoutPanelMulti.AutoSize = true;
            this.flowLayoutPanelMulti.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelMulti.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelMulti.Location = new System.Drawing.Point(819, 3);
            this.flowLayoutPanelMulti.Name = "flowLayoutPanelMulti";
            this.flowLayoutPanelMulti.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanelMulti.TabIndex = 57;
            // 
            // flowLayoutPanelFecha
            // 
            this.flowLayoutPanelFecha.AutoSize = true;
            this.flowLayoutPanelFecha.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum01);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum02);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum03);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum04);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum05);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum06);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoNum07);
            this.flowLayoutPanelFecha.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelFecha.Location = new System.Drawing.Point(547, 3);
            this.flowLayoutPanelFecha.Name = "flowLayoutPanelFecha";
            this.flowLayoutPanelFecha.Size = new System.Drawing.Size(266, 364);
            this.flowLayoutPanelFecha.TabIndex = 56;
            // 
            // mnCampoNum01
            // 
            this.mnCampoNum01.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum01.ColumnasQueOcupa = 0;
            this.mnCampoNum01.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum01.Etiqueta = "Nombre Campo";
            this.mnCampoNum01.FilasQueOcupa = 0;
            this.mnCampoNum01.Location = new System.Drawing.Point(3, 3);
            this.mnCampoNum01.MaxLength = 255;
            this.mnCampoNum01.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum01.Name = "mnCampoNum01";
            this.mnCampoNum01.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum01.SoloLectura = false;
            this.mnCampoNum01.TabIndex = 19;
            this.mnCampoNum01.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum01.Valor = "";
            // 
            // mnCampoNum02
            // 
            this.mnCampoNum02.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum02.ColumnasQueOcupa = 0;
            this.mnCampoNum02.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum02.Etiqueta = "Nombre Campo";
            this.mnCampoNum02.FilasQueOcupa = 0;
            this.mnCampoNum02.Location = new System.Drawing.Point(3, 55);
            this.mnCampoNum02.MaxLength = 255;
            this.mnCampoNum02.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum02.Name = "mnCampoNum02";
            this.mnCampoNum02.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum02.SoloLectura = false;
            this.mnCampoNum02.TabIndex = 20;
            this.mnCampoNum02.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum02.Valor = "";
            // 
            // mnCampoNum03
            // 
            this.mnCampoNum03.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum03.ColumnasQueOcupa = 0;
            this.mnCampoNum03.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum03.Etiqueta = "Nombre Campo";
            this.mnCampoNum03.FilasQueOcupa = 0;
            this.mnCampoNum03.Location = new System.Drawing.Point(3, 107);
            this.mnCampoNum03.MaxLength = 255;
            this.mnCampoNum03.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum03.Name = "mnCampoNum03";
            this.mnCampoNum03.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum03.SoloLectura = false;
            this.mnCampoNum03.TabIndex = 21;
            this.mnCampoNum03.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum03.Valor = "";
            // 
            // mnCampoNum04
            // 
            this.mnCampoNum04.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum04.ColumnasQueOcupa = 0;
            this.mnCampoNum04.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum04.Etiqueta = "Nombre Campo";
            this.mnCampoNum04.FilasQueOcupa = 0;
            this.mnCampoNum04.Location = new System.Drawing.Point(3, 159);
            this.mnCampoNum04.MaxLength = 255;
            this.mnCampoNum04.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum04.Name = "mnCampoNum04";
            this.mnCampoNum04.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum04.SoloLectura = false;
            this.mnCampoNum04.TabIndex = 22;
            this.mnCampoNum04.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum04.Valor = "";
            // 
            // mnCampoNum05
            // 
            this.mnCampoNum05.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum05.ColumnasQueOcupa = 0;
            this.mnCampoNum05.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum05.Etiqueta = "Nombre Campo";
            this.mnCampoNum05.FilasQueOcupa = 0;
            this.mnCampoNum05.Location = new System.Drawing.Point(3, 211);
            this.mnCampoNum05.MaxLength = 255;
            this.mnCampoNum05.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum05.Name = "mnCampoNum05";
            this.mnCampoNum05.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum05.SoloLectura = false;
            this.mnCampoNum05.TabIndex = 23;
            this.mnCampoNum05.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum05.Valor = "";
            // 
            // mnCampoNum06
            // 
            this.mnCampoNum06.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum06.ColumnasQueOcupa = 0;
            this.mnCampoNum06.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum06.Etiqueta = "Nombre Campo";
            this.mnCampoNum06.FilasQueOcupa = 0;
            this.mnCampoNum06.Location = new System.Drawing.Point(3, 263);
            this.mnCampoNum06.MaxLength = 255;
            this.mnCampoNum06.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum06.Name = "mnCampoNum06";
            this.mnCampoNum06.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum06.SoloLectura = false;
            this.mnCampoNum06.TabIndex = 24;
            this.mnCampoNum06.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum06.Valor = "";
            // 
            // mnCampoNum07
            // 
            this.mnCampoNum07.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoNum07.ColumnasQueOcupa = 0;
            this.mnCampoNum07.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoNum07.Etiqueta = "Nombre Campo";
            this.mnCampoNum07.FilasQueOcupa = 0;
            this.mnCampoNum07.Location = new System.Drawing.Point(3, 315);
            this.mnCampoNum07.MaxLength = 255;
            this.mnCampoNum07.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoNum07.Name = "mnCampoNum07";
            this.mnCampoNum07.Size = new System.Drawing.Size(260, 46);
            this.mnCampoNum07.SoloLectura = false;
            this.mnCampoNum07.TabIndex = 25;
            this.mnCampoNum07.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCampoNum07.Valor = "";
            // 
            // flowLayoutPanelCombo
            // 
            this.flowLayoutPanelCombo.AutoSize = true;
            this.flowLayoutPanelCombo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo11);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo12);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo13);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo14);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo15);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo16);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampo17);
            this.flowLayoutPanelCombo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelCombo.Location = new System.Drawing.Point(275, 3);
            this.flowLayoutPanelCombo.Name = "flowLayoutPanelCombo";
            this.flowLayoutPanelCombo.Size = new System.Drawing.Size(266, 364);
            this.flowLayoutPanelCombo.TabIndex = 55;
            // 
            // mnCampo11
            // 
            this.mnCampo11.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo11.ColumnasQueOcupa = 0;
            this.mnCampo11.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo11.Etiqueta = "Nombre Campo";
            this.mnCampo11.FilasQueOcupa = 0;
            this.mnCampo11.Location = new System.Drawing.Point(3, 3);
            this.mnCampo11.MaxLength = 255;
            this.mnCampo11.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo11.Name = "mnCampo11";
            this.mnCampo11.Size = new System.Drawing.Size(260, 46);
            this.mnCampo11.SoloLectura = false;
            this.mnCampo11.TabIndex = 18;
            this.mnCampo11.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo11.Valor = "";
            // 
            // mnCampo12
            // 
            this.mnCampo12.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo12.ColumnasQueOcupa = 0;
            this.mnCampo12.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo12.Etiqueta = "Nombre Campo";
            this.mnCampo12.FilasQueOcupa = 0;
            this.mnCampo12.Location = new System.Drawing.Point(3, 55);
            this.mnCampo12.MaxLength = 255;
            this.mnCampo12.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo12.Name = "mnCampo12";
            this.mnCampo12.Size = new System.Drawing.Size(260, 46);
            this.mnCampo12.SoloLectura = false;
            this.mnCampo12.TabIndex = 20;
            this.mnCampo12.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo12.Valor = "";
            // 
            // mnCampo13
            // 
            this.mnCampo13.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo13.ColumnasQueOcupa = 0;
            this.mnCampo13.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo13.Etiqueta = "Nombre Campo";
            this.mnCampo13.FilasQueOcupa = 0;
            this.mnCampo13.Location = new System.Drawing.Point(3, 107);
            this.mnCampo13.MaxLength = 255;
            this.mnCampo13.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo13.Name = "mnCampo13";
            this.mnCampo13.Size = new System.Drawing.Size(260, 46);
            this.mnCampo13.SoloLectura = false;
            this.mnCampo13.TabIndex = 21;
            this.mnCampo13.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo13.Valor = "";
            // 
            // mnCampo14
            // 
            this.mnCampo14.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo14.ColumnasQueOcupa = 0;
            this.mnCampo14.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo14.Etiqueta = "Nombre Campo";
            this.mnCampo14.FilasQueOcupa = 0;
            this.mnCampo14.Location = new System.Drawing.Point(3, 159);
            this.mnCampo14.MaxLength = 255;
            this.mnCampo14.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo14.Name = "mnCampo14";
            this.mnCampo14.Size = new System.Drawing.Size(260, 46);
            this.mnCampo14.SoloLectura = false;
            this.mnCampo14.TabIndex = 22;
            this.mnCampo14.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo14.Valor = "";
            // 
            // mnCampo15
            // 
            this.mnCampo15.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo15.ColumnasQueOcupa = 0;
            this.mnCampo15.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo15.Etiqueta = "Nombre Campo";
            this.mnCampo15.FilasQueOcupa = 0;
            this.mnCampo15.Location = new System.Drawing.Point(3, 211);
            this.mnCampo15.MaxLength = 255;
            this.mnCampo15.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo15.Name = "mnCampo15";
            this.mnCampo15.Size = new System.Drawing.Size(260, 46);
            this.mnCampo15.SoloLectura = false;
            this.mnCampo15.TabIndex = 23;
            this.mnCampo15.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo15.Valor = "";
            // 
            // mnCampo16
            // 
            this.mnCampo16.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo16.ColumnasQueOcupa = 0;
            this.mnCampo16.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo16.Etiqueta = "Nombre Campo";
            this.mnCampo16.FilasQueOcupa = 0;
            this.mnCampo16.Location = new System.Drawing.Point(3, 263);
            this.mnCampo16.MaxLength = 255;
            this.mnCampo16.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo16.Name = "mnCampo16";
            this.mnCampo16.Size = new System.Drawing.Size(260, 46);
            this.mnCampo16.SoloLectura = false;
            this.mnCampo16.TabIndex = 24;
            this.mnCampo16.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo16.Valor = "";
            // 
            // mnCampo17
            // 
            this.mnCampo17.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo17.ColumnasQueOcupa = 0;
            this.mnCampo17.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo17.Etiqueta = "Nombre Campo";
            this.mnCampo17.FilasQueOcupa = 0;
            this.mnCampo17.Location = new System.Drawing.Point(3, 315);
            this.mnCampo17.MaxLength = 255;
            this.mnCampo17.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo17.Name = "mnCampo17";
            this.mnCampo17.Size = new System.Drawing.Size(260, 46);
            this.mnCampo17.SoloLectura = false;
            this.mnCampo17.TabIndex = 25;
            this.mnCampo17.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo17.Valor = "";
            // 
            // flowLayoutPanelTxt
            // 
            this.flowLayoutPanelTxt.AutoSize = true;
            this.flowLayoutPanelTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo01);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo02);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo03);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo04);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo05);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo06);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampo07);
            this.flowLayoutPanelTxt.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTxt.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelTxt.MinimumSize = new System.Drawing.Size(260, 0);
            this.flowLayoutPanelTxt.Name = "flowLayoutPanelTxt";
            this.flowLayoutPanelTxt.Size = new System.Drawing.Size(266, 364);
            this.flowLayoutPanelTxt.TabIndex = 54;
            // 
            // mnCampo01
            // 
            this.mnCampo01.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo01.ColumnasQueOcupa = 0;
            this.mnCampo01.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo01.Etiqueta = "Nombre Campo";
            this.mnCampo01.FilasQueOcupa = 0;
            this.mnCampo01.Location = new System.Drawing.Point(3, 3);
            this.mnCampo01.MaxLength = 255;
            this.mnCampo01.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo01.Name = "mnCampo01";
            this.mnCampo01.Size = new System.Drawing.Size(260, 46);
            this.mnCampo01.SoloLectura = false;
            this.mnCampo01.TabIndex = 2;
            this.mnCampo01.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo01.Valor = "";
            // 
            // mnCampo02
            // 
            this.mnCampo02.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo02.ColumnasQueOcupa = 0;
            this.mnCampo02.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo02.Etiqueta = "Nombre Campo";
            this.mnCampo02.FilasQueOcupa = 0;
            this.mnCampo02.Location = new System.Drawing.Point(3, 55);
            this.mnCampo02.MaxLength = 255;
            this.mnCampo02.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo02.Name = "mnCampo02";
            this.mnCampo02.Size = new System.Drawing.Size(260, 46);
            this.mnCampo02.SoloLectura = false;
            this.mnCampo02.TabIndex = 8;
            this.mnCampo02.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo02.Valor = "";
            // 
            // mnCampo03
            // 
            this.mnCampo03.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo03.ColumnasQueOcupa = 0;
            this.mnCampo03.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo03.Etiqueta = "Nombre Campo";
            this.mnCampo03.FilasQueOcupa = 0;
            this.mnCampo03.Location = new System.Drawing.Point(3, 107);
            this.mnCampo03.MaxLength = 255;
            this.mnCampo03.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo03.Name = "mnCampo03";
            this.mnCampo03.Size = new System.Drawing.Size(260, 46);
            this.mnCampo03.SoloLectura = false;
            this.mnCampo03.TabIndex = 9;
            this.mnCampo03.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo03.Valor = "";
            // 
            // mnCampo04
            // 
            this.mnCampo04.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo04.ColumnasQueOcupa = 0;
            this.mnCampo04.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo04.Etiqueta = "Nombre Campo";
            this.mnCampo04.FilasQueOcupa = 0;
            this.mnCampo04.Location = new System.Drawing.Point(3, 159);
            this.mnCampo04.MaxLength = 255;
            this.mnCampo04.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo04.Name = "mnCampo04";
            this.mnCampo04.Size = new System.Drawing.Size(260, 46);
            this.mnCampo04.SoloLectura = false;
            this.mnCampo04.TabIndex = 10;
            this.mnCampo04.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo04.Valor = "";
            // 
            // mnCampo05
            // 
            this.mnCampo05.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo05.ColumnasQueOcupa = 0;
            this.mnCampo05.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo05.Etiqueta = "Nombre Campo";
            this.mnCampo05.FilasQueOcupa = 0;
            this.mnCampo05.Location = new System.Drawing.Point(3, 211);
            this.mnCampo05.MaxLength = 255;
            this.mnCampo05.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo05.Name = "mnCampo05";
            this.mnCampo05.Size = new System.Drawing.Size(260, 46);
            this.mnCampo05.SoloLectura = false;
            this.mnCampo05.TabIndex = 11;
            this.mnCampo05.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo05.Valor = "";
            // 
            // mnCampo06
            // 
            this.mnCampo06.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo06.ColumnasQueOcupa = 0;
            this.mnCampo06.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo06.Etiqueta = "Nombre Campo";
            this.mnCampo06.FilasQueOcupa = 0;
            this.mnCampo06.Location = new System.Drawing.Point(3, 263);
            this.mnCampo06.MaxLength = 255;
            this.mnCampo06.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo06.Name = "mnCampo06";
            this.mnCampo06.Size = new System.Drawing.Size(260, 46);
            this.mnCampo06.SoloLectura = false;
            this.mnCampo06.TabIndex = 12;
            this.mnCampo06.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo06.Valor = "";
            // 
            // mnCampo07
            // 
            this.mnCampo07.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo07.ColumnasQueOcupa = 0;
            this.mnCampo07.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampo07.Etiqueta = "Nombre Campo";
            this.mnCampo07.FilasQueOcupa = 0;
            this.mnCampo07.Location = new System.Drawing.Point(3, 315);
            this.mnCampo07.MaxLength = 255;
            this.mnCampo07.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampo07.Name = "mnCampo07";
            this.mnCampo07.Size = new System.Drawing.Size(260, 46);
            this.mnCampo07.SoloLectura = false;
            this.mnCampo07.TabIndex = 13;
            this.mnCampo07.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBOMASTABLA;
            this.mnCampo07.Valor = "";
            // 
            // flowLayoutPanelGrid
            // 
            this.flowLayoutPanelGrid.AutoSize = true;
            this.flowLayoutPanelGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelTxt);
            this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelCombo);
            this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelFecha);
            this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelMulti);
            this.flowLayoutPanelGrid.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelGrid.Name = "flowLayoutPanelGrid";
            this.flowLayoutPanelGrid.Size = new System.Drawing.Size(822, 370);
            this.flowLayoutPanelGrid.TabIndex = 6;
            // 
            // panelScroll
            // 
            this.panelScroll.AutoScroll = true;
            this.panelScroll.Controls.Add(this.flowLayoutPanelGrid);
            this.panelScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScroll.Location = new System.Drawing.Point(3, 3);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(778, 201);
            this.panelScroll.TabIndex = 58;
            // 
            // pnlPestañaOtrosDatosPerso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelScroll);
            this.Name = "pnlPestañaOtrosDatosPerso";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(784, 207);
            this.flowLayoutPanelFecha.ResumeLayout(false);
            this.flowLayoutPanelCombo.ResumeLayout(false);
            this.flowLayoutPanelTxt.ResumeLayout(false);
            this.flowLayoutPanelGrid.ResumeLayout(false);
            this.flowLayoutPanelGrid.PerformLayout();
            this.panelScroll.ResumeLayout(false);
            this.panelScroll.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTxt;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCombo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMulti;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFecha;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGrid;
        private System.Windows.Forms.Panel panelScroll;
        private Controles.MNCampo mnCampo01;
        private Controles.MNCampo mnCampo02;
        private Controles.MNCampo mnCampo03;
        private Controles.MNCampo mnCampo04;
        private Controles.MNCampo mnCampo05;
        private Controles.MNCampo mnCampo06;
        private Controles.MNCampo mnCampo07;
        private Controles.MNCampo mnCampo11;
        private Controles.MNCampo mnCampo12;
        private Controles.MNCampo mnCampo13;
        private Controles.MNCampo mnCampo14;
        private Controles.MNCampo mnCampo15;
        private Controles.MNCampo mnCampo16;
        private Controles.MNCampo mnCampo17;
        private Controles.MNCampo mnCampoNum01;
        private Controles.MNCampo mnCampoNum02;
        private Controles.MNCampo mnCampoNum03;
        private Controles.MNCampo mnCampoNum04;
        private Controles.MNCampo mnCampoNum05;
        private Controles.MNCampo mnCampoNum06;
        private Controles.MNCampo mnCampoNum07;
    }
}
