namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaOtrosDatos : System.Windows.Forms.UserControl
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
            this.flowLayoutPanelMulti = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampoMulti1 = new Controles.MNCampo();
            this.mnCampoMulti2 = new Controles.MNCampo();
            this.mnCampoMulti3 = new Controles.MNCampo();
            this.flowLayoutPanelFecha = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampoFecha1 = new Controles.MNCampo();
            this.mnCampoFecha2 = new Controles.MNCampo();
            this.mnCampoFecha3 = new Controles.MNCampo();
            this.mnCampoFecha4 = new Controles.MNCampo();
            this.mnCampoFecha5 = new Controles.MNCampo();
            this.mnCampoFecha6 = new Controles.MNCampo();
            this.mnCampoFecha7 = new Controles.MNCampo();
            this.mnCampoFecha8 = new Controles.MNCampo();
            this.flowLayoutPanelCombo = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampoCombo1 = new Controles.MNCampo();
            this.mnCampoCombo2 = new Controles.MNCampo();
            this.mnCampoCombo3 = new Controles.MNCampo();
            this.mnCampoCombo4 = new Controles.MNCampo();
            this.mnCampoCombo5 = new Controles.MNCampo();
            this.mnCampoCombo6 = new Controles.MNCampo();
            this.mnCampoCombo7 = new Controles.MNCampo();
            this.mnCampoCombo8 = new Controles.MNCampo();
            this.flowLayoutPanelTxt = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCampoTxt1 = new Controles.MNCampo();
            this.mnCampoTxt2 = new Controles.MNCampo();
            this.mnCampoTxt3 = new Controles.MNCampo();
            this.mnCampoTxt4 = new Controles.MNCampo();
            this.mnCampoTxt5 = new Controles.MNCampo();
            this.mnCampoTxt6 = new Controles.MNCampo();
            this.mnCampoTxt7 = new Controles.MNCampo();
            this.mnCampoTxt8 = new Controles.MNCampo();
            this.flowLayoutPanelGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.flowLayoutPanelMulti.SuspendLayout();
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
            this.flowLayoutPanelMulti.Controls.Add(this.mnCampoMulti1);
            this.flowLayoutPanelMulti.Controls.Add(this.mnCampoMulti2);
            this.flowLayoutPanelMulti.Controls.Add(this.mnCampoMulti3);
            this.flowLayoutPanelMulti.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelMulti.Location = new System.Drawing.Point(819, 3);
            this.flowLayoutPanelMulti.Name = "flowLayoutPanelMulti";
            this.flowLayoutPanelMulti.Size = new System.Drawing.Size(266, 156);
            this.flowLayoutPanelMulti.TabIndex = 57;
            // 
            // mnCampoMulti1
            // 
            this.mnCampoMulti1.AutoHideBorder = false;
            this.mnCampoMulti1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMulti1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMulti1.ColumnasQueOcupa = 0;
            this.mnCampoMulti1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoMulti1.Etiqueta = "Nombre Campo";
            this.mnCampoMulti1.FilasQueOcupa = 0;
            this.mnCampoMulti1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMulti1.Location = new System.Drawing.Point(3, 3);
            this.mnCampoMulti1.MaxLength = 255;
            this.mnCampoMulti1.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoMulti1.Name = "mnCampoMulti1";
            this.mnCampoMulti1.Size = new System.Drawing.Size(260, 46);
            this.mnCampoMulti1.SoloLectura = false;
            this.mnCampoMulti1.TabIndex = 20;
            this.mnCampoMulti1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Multilinea;
            this.mnCampoMulti1.Valor = "";
            // 
            // mnCampoMulti2
            // 
            this.mnCampoMulti2.AutoHideBorder = false;
            this.mnCampoMulti2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMulti2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMulti2.ColumnasQueOcupa = 0;
            this.mnCampoMulti2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoMulti2.Etiqueta = "Nombre Campo";
            this.mnCampoMulti2.FilasQueOcupa = 0;
            this.mnCampoMulti2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMulti2.Location = new System.Drawing.Point(3, 55);
            this.mnCampoMulti2.MaxLength = 255;
            this.mnCampoMulti2.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoMulti2.Name = "mnCampoMulti2";
            this.mnCampoMulti2.Size = new System.Drawing.Size(260, 46);
            this.mnCampoMulti2.SoloLectura = false;
            this.mnCampoMulti2.TabIndex = 21;
            this.mnCampoMulti2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Multilinea;
            this.mnCampoMulti2.Valor = "";
            // 
            // mnCampoMulti3
            // 
            this.mnCampoMulti3.AutoHideBorder = false;
            this.mnCampoMulti3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMulti3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMulti3.ColumnasQueOcupa = 0;
            this.mnCampoMulti3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoMulti3.Etiqueta = "Nombre Campo";
            this.mnCampoMulti3.FilasQueOcupa = 0;
            this.mnCampoMulti3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMulti3.Location = new System.Drawing.Point(3, 107);
            this.mnCampoMulti3.MaxLength = 255;
            this.mnCampoMulti3.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoMulti3.Name = "mnCampoMulti3";
            this.mnCampoMulti3.Size = new System.Drawing.Size(260, 46);
            this.mnCampoMulti3.SoloLectura = false;
            this.mnCampoMulti3.TabIndex = 22;
            this.mnCampoMulti3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Multilinea;
            this.mnCampoMulti3.Valor = "";
            // 
            // flowLayoutPanelFecha
            // 
            this.flowLayoutPanelFecha.AutoSize = true;
            this.flowLayoutPanelFecha.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha1);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha2);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha3);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha4);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha5);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha6);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha7);
            this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha8);
            this.flowLayoutPanelFecha.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelFecha.Location = new System.Drawing.Point(547, 3);
            this.flowLayoutPanelFecha.Name = "flowLayoutPanelFecha";
            this.flowLayoutPanelFecha.Size = new System.Drawing.Size(266, 416);
            this.flowLayoutPanelFecha.TabIndex = 56;
            // 
            // mnCampoFecha1
            // 
            this.mnCampoFecha1.AutoHideBorder = false;
            this.mnCampoFecha1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha1.ColumnasQueOcupa = 0;
            this.mnCampoFecha1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha1.Etiqueta = "Nombre Campo";
            this.mnCampoFecha1.FilasQueOcupa = 0;
            this.mnCampoFecha1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha1.Location = new System.Drawing.Point(3, 3);
            this.mnCampoFecha1.MaxLength = 255;
            this.mnCampoFecha1.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha1.Name = "mnCampoFecha1";
            this.mnCampoFecha1.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha1.SoloLectura = false;
            this.mnCampoFecha1.TabIndex = 19;
            this.mnCampoFecha1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha1.Valor = null;
            // 
            // mnCampoFecha2
            // 
            this.mnCampoFecha2.AutoHideBorder = false;
            this.mnCampoFecha2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha2.ColumnasQueOcupa = 0;
            this.mnCampoFecha2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha2.Etiqueta = "Nombre Campo";
            this.mnCampoFecha2.FilasQueOcupa = 0;
            this.mnCampoFecha2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha2.Location = new System.Drawing.Point(3, 55);
            this.mnCampoFecha2.MaxLength = 255;
            this.mnCampoFecha2.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha2.Name = "mnCampoFecha2";
            this.mnCampoFecha2.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha2.SoloLectura = false;
            this.mnCampoFecha2.TabIndex = 20;
            this.mnCampoFecha2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha2.Valor = null;
            // 
            // mnCampoFecha3
            // 
            this.mnCampoFecha3.AutoHideBorder = false;
            this.mnCampoFecha3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha3.ColumnasQueOcupa = 0;
            this.mnCampoFecha3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha3.Etiqueta = "Nombre Campo";
            this.mnCampoFecha3.FilasQueOcupa = 0;
            this.mnCampoFecha3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha3.Location = new System.Drawing.Point(3, 107);
            this.mnCampoFecha3.MaxLength = 255;
            this.mnCampoFecha3.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha3.Name = "mnCampoFecha3";
            this.mnCampoFecha3.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha3.SoloLectura = false;
            this.mnCampoFecha3.TabIndex = 21;
            this.mnCampoFecha3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha3.Valor = null;
            // 
            // mnCampoFecha4
            // 
            this.mnCampoFecha4.AutoHideBorder = false;
            this.mnCampoFecha4.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha4.ColumnasQueOcupa = 0;
            this.mnCampoFecha4.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha4.Etiqueta = "Nombre Campo";
            this.mnCampoFecha4.FilasQueOcupa = 0;
            this.mnCampoFecha4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha4.Location = new System.Drawing.Point(3, 159);
            this.mnCampoFecha4.MaxLength = 255;
            this.mnCampoFecha4.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha4.Name = "mnCampoFecha4";
            this.mnCampoFecha4.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha4.SoloLectura = false;
            this.mnCampoFecha4.TabIndex = 22;
            this.mnCampoFecha4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha4.Valor = null;
            // 
            // mnCampoFecha5
            // 
            this.mnCampoFecha5.AutoHideBorder = false;
            this.mnCampoFecha5.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha5.ColumnasQueOcupa = 0;
            this.mnCampoFecha5.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha5.Etiqueta = "Nombre Campo";
            this.mnCampoFecha5.FilasQueOcupa = 0;
            this.mnCampoFecha5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha5.Location = new System.Drawing.Point(3, 211);
            this.mnCampoFecha5.MaxLength = 255;
            this.mnCampoFecha5.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha5.Name = "mnCampoFecha5";
            this.mnCampoFecha5.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha5.SoloLectura = false;
            this.mnCampoFecha5.TabIndex = 23;
            this.mnCampoFecha5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha5.Valor = null;
            // 
            // mnCampoFecha6
            // 
            this.mnCampoFecha6.AutoHideBorder = false;
            this.mnCampoFecha6.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha6.ColumnasQueOcupa = 0;
            this.mnCampoFecha6.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha6.Etiqueta = "Nombre Campo";
            this.mnCampoFecha6.FilasQueOcupa = 0;
            this.mnCampoFecha6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha6.Location = new System.Drawing.Point(3, 263);
            this.mnCampoFecha6.MaxLength = 255;
            this.mnCampoFecha6.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha6.Name = "mnCampoFecha6";
            this.mnCampoFecha6.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha6.SoloLectura = false;
            this.mnCampoFecha6.TabIndex = 24;
            this.mnCampoFecha6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha6.Valor = null;
            // 
            // mnCampoFecha7
            // 
            this.mnCampoFecha7.AutoHideBorder = false;
            this.mnCampoFecha7.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha7.ColumnasQueOcupa = 0;
            this.mnCampoFecha7.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha7.Etiqueta = "Nombre Campo";
            this.mnCampoFecha7.FilasQueOcupa = 0;
            this.mnCampoFecha7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha7.Location = new System.Drawing.Point(3, 315);
            this.mnCampoFecha7.MaxLength = 255;
            this.mnCampoFecha7.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha7.Name = "mnCampoFecha7";
            this.mnCampoFecha7.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha7.SoloLectura = false;
            this.mnCampoFecha7.TabIndex = 25;
            this.mnCampoFecha7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha7.Valor = null;
            // 
            // mnCampoFecha8
            // 
            this.mnCampoFecha8.AutoHideBorder = false;
            this.mnCampoFecha8.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoFecha8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoFecha8.ColumnasQueOcupa = 0;
            this.mnCampoFecha8.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoFecha8.Etiqueta = "Nombre Campo";
            this.mnCampoFecha8.FilasQueOcupa = 0;
            this.mnCampoFecha8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoFecha8.Location = new System.Drawing.Point(3, 367);
            this.mnCampoFecha8.MaxLength = 255;
            this.mnCampoFecha8.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoFecha8.Name = "mnCampoFecha8";
            this.mnCampoFecha8.Size = new System.Drawing.Size(260, 46);
            this.mnCampoFecha8.SoloLectura = false;
            this.mnCampoFecha8.TabIndex = 26;
            this.mnCampoFecha8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnCampoFecha8.Valor = null;
            // 
            // flowLayoutPanelCombo
            // 
            this.flowLayoutPanelCombo.AutoSize = true;
            this.flowLayoutPanelCombo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo1);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo2);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo3);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo4);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo5);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo6);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo7);
            this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo8);
            this.flowLayoutPanelCombo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelCombo.Location = new System.Drawing.Point(275, 3);
            this.flowLayoutPanelCombo.Name = "flowLayoutPanelCombo";
            this.flowLayoutPanelCombo.Size = new System.Drawing.Size(266, 416);
            this.flowLayoutPanelCombo.TabIndex = 55;
            // 
            // mnCampoCombo1
            // 
            this.mnCampoCombo1.AutoHideBorder = false;
            this.mnCampoCombo1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo1.ColumnasQueOcupa = 0;
            this.mnCampoCombo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo1.Etiqueta = "Nombre Campo";
            this.mnCampoCombo1.FilasQueOcupa = 0;
            this.mnCampoCombo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo1.Location = new System.Drawing.Point(3, 3);
            this.mnCampoCombo1.MaxLength = 255;
            this.mnCampoCombo1.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo1.Name = "mnCampoCombo1";
            this.mnCampoCombo1.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo1.SoloLectura = false;
            this.mnCampoCombo1.TabIndex = 18;
            this.mnCampoCombo1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo1.Valor = "";
            // 
            // mnCampoCombo2
            // 
            this.mnCampoCombo2.AutoHideBorder = false;
            this.mnCampoCombo2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo2.ColumnasQueOcupa = 0;
            this.mnCampoCombo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo2.Etiqueta = "Nombre Campo";
            this.mnCampoCombo2.FilasQueOcupa = 0;
            this.mnCampoCombo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo2.Location = new System.Drawing.Point(3, 55);
            this.mnCampoCombo2.MaxLength = 255;
            this.mnCampoCombo2.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo2.Name = "mnCampoCombo2";
            this.mnCampoCombo2.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo2.SoloLectura = false;
            this.mnCampoCombo2.TabIndex = 20;
            this.mnCampoCombo2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo2.Valor = "";
            // 
            // mnCampoCombo3
            // 
            this.mnCampoCombo3.AutoHideBorder = false;
            this.mnCampoCombo3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo3.ColumnasQueOcupa = 0;
            this.mnCampoCombo3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo3.Etiqueta = "Nombre Campo";
            this.mnCampoCombo3.FilasQueOcupa = 0;
            this.mnCampoCombo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo3.Location = new System.Drawing.Point(3, 107);
            this.mnCampoCombo3.MaxLength = 255;
            this.mnCampoCombo3.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo3.Name = "mnCampoCombo3";
            this.mnCampoCombo3.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo3.SoloLectura = false;
            this.mnCampoCombo3.TabIndex = 21;
            this.mnCampoCombo3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo3.Valor = "";
            // 
            // mnCampoCombo4
            // 
            this.mnCampoCombo4.AutoHideBorder = false;
            this.mnCampoCombo4.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo4.ColumnasQueOcupa = 0;
            this.mnCampoCombo4.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo4.Etiqueta = "Nombre Campo";
            this.mnCampoCombo4.FilasQueOcupa = 0;
            this.mnCampoCombo4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo4.Location = new System.Drawing.Point(3, 159);
            this.mnCampoCombo4.MaxLength = 255;
            this.mnCampoCombo4.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo4.Name = "mnCampoCombo4";
            this.mnCampoCombo4.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo4.SoloLectura = false;
            this.mnCampoCombo4.TabIndex = 22;
            this.mnCampoCombo4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo4.Valor = "";
            // 
            // mnCampoCombo5
            // 
            this.mnCampoCombo5.AutoHideBorder = false;
            this.mnCampoCombo5.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo5.ColumnasQueOcupa = 0;
            this.mnCampoCombo5.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo5.Etiqueta = "Nombre Campo";
            this.mnCampoCombo5.FilasQueOcupa = 0;
            this.mnCampoCombo5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo5.Location = new System.Drawing.Point(3, 211);
            this.mnCampoCombo5.MaxLength = 255;
            this.mnCampoCombo5.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo5.Name = "mnCampoCombo5";
            this.mnCampoCombo5.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo5.SoloLectura = false;
            this.mnCampoCombo5.TabIndex = 23;
            this.mnCampoCombo5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo5.Valor = "";
            // 
            // mnCampoCombo6
            // 
            this.mnCampoCombo6.AutoHideBorder = false;
            this.mnCampoCombo6.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo6.ColumnasQueOcupa = 0;
            this.mnCampoCombo6.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo6.Etiqueta = "Nombre Campo";
            this.mnCampoCombo6.FilasQueOcupa = 0;
            this.mnCampoCombo6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo6.Location = new System.Drawing.Point(3, 263);
            this.mnCampoCombo6.MaxLength = 255;
            this.mnCampoCombo6.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo6.Name = "mnCampoCombo6";
            this.mnCampoCombo6.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo6.SoloLectura = false;
            this.mnCampoCombo6.TabIndex = 24;
            this.mnCampoCombo6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo6.Valor = "";
            // 
            // mnCampoCombo7
            // 
            this.mnCampoCombo7.AutoHideBorder = false;
            this.mnCampoCombo7.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo7.ColumnasQueOcupa = 0;
            this.mnCampoCombo7.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo7.Etiqueta = "Nombre Campo";
            this.mnCampoCombo7.FilasQueOcupa = 0;
            this.mnCampoCombo7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo7.Location = new System.Drawing.Point(3, 315);
            this.mnCampoCombo7.MaxLength = 255;
            this.mnCampoCombo7.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo7.Name = "mnCampoCombo7";
            this.mnCampoCombo7.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo7.SoloLectura = false;
            this.mnCampoCombo7.TabIndex = 25;
            this.mnCampoCombo7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo7.Valor = "";
            // 
            // mnCampoCombo8
            // 
            this.mnCampoCombo8.AutoHideBorder = false;
            this.mnCampoCombo8.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCombo8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCombo8.ColumnasQueOcupa = 0;
            this.mnCampoCombo8.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoCombo8.Etiqueta = "Nombre Campo";
            this.mnCampoCombo8.FilasQueOcupa = 0;
            this.mnCampoCombo8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCombo8.Location = new System.Drawing.Point(3, 367);
            this.mnCampoCombo8.MaxLength = 255;
            this.mnCampoCombo8.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoCombo8.Name = "mnCampoCombo8";
            this.mnCampoCombo8.Size = new System.Drawing.Size(260, 46);
            this.mnCampoCombo8.SoloLectura = false;
            this.mnCampoCombo8.TabIndex = 26;
            this.mnCampoCombo8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Listado;
            this.mnCampoCombo8.Valor = "";
            // 
            // flowLayoutPanelTxt
            // 
            this.flowLayoutPanelTxt.AutoSize = true;
            this.flowLayoutPanelTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt1);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt2);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt3);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt4);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt5);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt6);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt7);
            this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt8);
            this.flowLayoutPanelTxt.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTxt.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelTxt.MinimumSize = new System.Drawing.Size(260, 0);
            this.flowLayoutPanelTxt.Name = "flowLayoutPanelTxt";
            this.flowLayoutPanelTxt.Size = new System.Drawing.Size(266, 416);
            this.flowLayoutPanelTxt.TabIndex = 54;
            // 
            // mnCampoTxt1
            // 
            this.mnCampoTxt1.AutoHideBorder = false;
            this.mnCampoTxt1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt1.ColumnasQueOcupa = 0;
            this.mnCampoTxt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt1.Etiqueta = "Nombre Campo";
            this.mnCampoTxt1.FilasQueOcupa = 0;
            this.mnCampoTxt1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt1.Location = new System.Drawing.Point(3, 3);
            this.mnCampoTxt1.MaxLength = 255;
            this.mnCampoTxt1.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt1.Name = "mnCampoTxt1";
            this.mnCampoTxt1.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt1.SoloLectura = false;
            this.mnCampoTxt1.TabIndex = 2;
            this.mnCampoTxt1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt1.Valor = "";
            // 
            // mnCampoTxt2
            // 
            this.mnCampoTxt2.AutoHideBorder = false;
            this.mnCampoTxt2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt2.ColumnasQueOcupa = 0;
            this.mnCampoTxt2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt2.Etiqueta = "Nombre Campo";
            this.mnCampoTxt2.FilasQueOcupa = 0;
            this.mnCampoTxt2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt2.Location = new System.Drawing.Point(3, 55);
            this.mnCampoTxt2.MaxLength = 255;
            this.mnCampoTxt2.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt2.Name = "mnCampoTxt2";
            this.mnCampoTxt2.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt2.SoloLectura = false;
            this.mnCampoTxt2.TabIndex = 8;
            this.mnCampoTxt2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt2.Valor = "";
            // 
            // mnCampoTxt3
            // 
            this.mnCampoTxt3.AutoHideBorder = false;
            this.mnCampoTxt3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt3.ColumnasQueOcupa = 0;
            this.mnCampoTxt3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt3.Etiqueta = "Nombre Campo";
            this.mnCampoTxt3.FilasQueOcupa = 0;
            this.mnCampoTxt3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt3.Location = new System.Drawing.Point(3, 107);
            this.mnCampoTxt3.MaxLength = 255;
            this.mnCampoTxt3.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt3.Name = "mnCampoTxt3";
            this.mnCampoTxt3.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt3.SoloLectura = false;
            this.mnCampoTxt3.TabIndex = 9;
            this.mnCampoTxt3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt3.Valor = "";
            // 
            // mnCampoTxt4
            // 
            this.mnCampoTxt4.AutoHideBorder = false;
            this.mnCampoTxt4.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt4.ColumnasQueOcupa = 0;
            this.mnCampoTxt4.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt4.Etiqueta = "Nombre Campo";
            this.mnCampoTxt4.FilasQueOcupa = 0;
            this.mnCampoTxt4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt4.Location = new System.Drawing.Point(3, 159);
            this.mnCampoTxt4.MaxLength = 255;
            this.mnCampoTxt4.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt4.Name = "mnCampoTxt4";
            this.mnCampoTxt4.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt4.SoloLectura = false;
            this.mnCampoTxt4.TabIndex = 10;
            this.mnCampoTxt4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt4.Valor = "";
            // 
            // mnCampoTxt5
            // 
            this.mnCampoTxt5.AutoHideBorder = false;
            this.mnCampoTxt5.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt5.ColumnasQueOcupa = 0;
            this.mnCampoTxt5.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt5.Etiqueta = "Nombre Campo";
            this.mnCampoTxt5.FilasQueOcupa = 0;
            this.mnCampoTxt5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt5.Location = new System.Drawing.Point(3, 211);
            this.mnCampoTxt5.MaxLength = 255;
            this.mnCampoTxt5.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt5.Name = "mnCampoTxt5";
            this.mnCampoTxt5.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt5.SoloLectura = false;
            this.mnCampoTxt5.TabIndex = 11;
            this.mnCampoTxt5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt5.Valor = "";
            // 
            // mnCampoTxt6
            // 
            this.mnCampoTxt6.AutoHideBorder = false;
            this.mnCampoTxt6.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt6.ColumnasQueOcupa = 0;
            this.mnCampoTxt6.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt6.Etiqueta = "Nombre Campo";
            this.mnCampoTxt6.FilasQueOcupa = 0;
            this.mnCampoTxt6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt6.Location = new System.Drawing.Point(3, 263);
            this.mnCampoTxt6.MaxLength = 255;
            this.mnCampoTxt6.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt6.Name = "mnCampoTxt6";
            this.mnCampoTxt6.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt6.SoloLectura = false;
            this.mnCampoTxt6.TabIndex = 12;
            this.mnCampoTxt6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt6.Valor = "";
            // 
            // mnCampoTxt7
            // 
            this.mnCampoTxt7.AutoHideBorder = false;
            this.mnCampoTxt7.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt7.ColumnasQueOcupa = 0;
            this.mnCampoTxt7.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt7.Etiqueta = "Nombre Campo";
            this.mnCampoTxt7.FilasQueOcupa = 0;
            this.mnCampoTxt7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt7.Location = new System.Drawing.Point(3, 315);
            this.mnCampoTxt7.MaxLength = 255;
            this.mnCampoTxt7.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt7.Name = "mnCampoTxt7";
            this.mnCampoTxt7.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt7.SoloLectura = false;
            this.mnCampoTxt7.TabIndex = 13;
            this.mnCampoTxt7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt7.Valor = "";
            // 
            // mnCampoTxt8
            // 
            this.mnCampoTxt8.AutoHideBorder = false;
            this.mnCampoTxt8.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTxt8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTxt8.ColumnasQueOcupa = 0;
            this.mnCampoTxt8.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnCampoTxt8.Etiqueta = "Nombre Campo";
            this.mnCampoTxt8.FilasQueOcupa = 0;
            this.mnCampoTxt8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTxt8.Location = new System.Drawing.Point(3, 367);
            this.mnCampoTxt8.MaxLength = 255;
            this.mnCampoTxt8.MinimumSize = new System.Drawing.Size(260, 45);
            this.mnCampoTxt8.Name = "mnCampoTxt8";
            this.mnCampoTxt8.Size = new System.Drawing.Size(260, 46);
            this.mnCampoTxt8.SoloLectura = false;
            this.mnCampoTxt8.TabIndex = 14;
            this.mnCampoTxt8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCampoTxt8.Valor = "";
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
            this.flowLayoutPanelGrid.Size = new System.Drawing.Size(1088, 422);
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
            // pnlPestañaOtrosDatos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelScroll);
            this.Name = "pnlPestañaOtrosDatos";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(784, 207);
            this.flowLayoutPanelMulti.ResumeLayout(false);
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

    }
}
