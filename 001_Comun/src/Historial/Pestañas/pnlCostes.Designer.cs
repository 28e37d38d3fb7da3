namespace Comun.Historial.Pestañas
{
    partial class pnlCostes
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.flowPrincipal = new System.Windows.Forms.FlowLayoutPanel();
            this.flowFila1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbxAplicarCoste = new Controles.MNCampo();
            this.flowFila2 = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCosteActo = new Controles.MNCampo();
            this.mnCosteMateriales = new Controles.MNCampo();
            this.mnCosteAmortiza = new Controles.MNCampo();
            this.mnCosteTerceros = new Controles.MNCampo();
            this.mnCosteOtros = new Controles.MNCampo();
            this.flowFila3 = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCosteLibre6 = new Controles.MNCampo();
            this.mnCosteLibre7 = new Controles.MNCampo();
            this.mnCosteLibre8 = new Controles.MNCampo();
            this.mnCosteLibre9 = new Controles.MNCampo();
            this.mnCosteLibre10 = new Controles.MNCampo();
            this.flowFila4 = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCostePrecio = new Controles.MNCampo();
            this.flowFila5 = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCosteTotalPrecio = new Controles.MNCampo();
            this.mnCosteTotalCoste = new Controles.MNCampo();
            this.mnCosteTotalBenef = new Controles.MNCampo();
            this.mnCostePorBenef = new Controles.MNCampo();
            this.flowPrincipal.SuspendLayout();
            this.flowFila1.SuspendLayout();
            this.flowFila2.SuspendLayout();
            this.flowFila3.SuspendLayout();
            this.flowFila4.SuspendLayout();
            this.flowFila5.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowPrincipal
            // 
            this.flowPrincipal.AutoScroll = true;
            this.flowPrincipal.BackColor = System.Drawing.SystemColors.Window;
            this.flowPrincipal.Controls.Add(this.flowFila1);
            this.flowPrincipal.Controls.Add(this.flowFila2);
            this.flowPrincipal.Controls.Add(this.flowFila3);
            this.flowPrincipal.Controls.Add(this.flowFila4);
            this.flowPrincipal.Controls.Add(this.flowFila5);
            this.flowPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPrincipal.Location = new System.Drawing.Point(0, 0);
            this.flowPrincipal.Name = "flowPrincipal";
            this.flowPrincipal.Size = new System.Drawing.Size(805, 310);
            this.flowPrincipal.TabIndex = 0;
            // 
            // flowFila1
            // 
            this.flowFila1.BackColor = System.Drawing.SystemColors.Window;
            this.flowFila1.Controls.Add(this.cbxAplicarCoste);
            this.flowFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowFila1.Location = new System.Drawing.Point(3, 3);
            this.flowFila1.Name = "flowFila1";
            this.flowFila1.Size = new System.Drawing.Size(795, 50);
            this.flowFila1.TabIndex = 0;
            // 
            // cbxAplicarCoste
            // 
            this.cbxAplicarCoste.AutoHideBorder = false;
            this.cbxAplicarCoste.BackColor = System.Drawing.SystemColors.Window;
            this.cbxAplicarCoste.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxAplicarCoste.ColumnasQueOcupa = 0;
            this.cbxAplicarCoste.Etiqueta = "Aplicar Coste";
            this.cbxAplicarCoste.FilasQueOcupa = 0;
            this.cbxAplicarCoste.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxAplicarCoste.Location = new System.Drawing.Point(3, 3);
            this.cbxAplicarCoste.MaxLength = 0;
            this.cbxAplicarCoste.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxAplicarCoste.Name = "cbxAplicarCoste";
            this.cbxAplicarCoste.Size = new System.Drawing.Size(150, 46);
            this.cbxAplicarCoste.SoloLectura = false;
            this.cbxAplicarCoste.TabIndex = 0;
            this.cbxAplicarCoste.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxAplicarCoste.Valor = "";
            // 
            // flowFila2
            // 
            this.flowFila2.BackColor = System.Drawing.SystemColors.Window;
            this.flowFila2.Controls.Add(this.mnCosteActo);
            this.flowFila2.Controls.Add(this.mnCosteMateriales);
            this.flowFila2.Controls.Add(this.mnCosteAmortiza);
            this.flowFila2.Controls.Add(this.mnCosteTerceros);
            this.flowFila2.Controls.Add(this.mnCosteOtros);
            this.flowFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowFila2.Location = new System.Drawing.Point(3, 59);
            this.flowFila2.Name = "flowFila2";
            this.flowFila2.Size = new System.Drawing.Size(795, 50);
            this.flowFila2.TabIndex = 1;
            // 
            // mnCosteActo
            // 
            this.mnCosteActo.AutoHideBorder = false;
            this.mnCosteActo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteActo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteActo.ColumnasQueOcupa = 0;
            this.mnCosteActo.Etiqueta = "Coste Acto";
            this.mnCosteActo.FilasQueOcupa = 0;
            this.mnCosteActo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteActo.Location = new System.Drawing.Point(3, 3);
            this.mnCosteActo.MaxLength = 0;
            this.mnCosteActo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteActo.Name = "mnCosteActo";
            this.mnCosteActo.Size = new System.Drawing.Size(150, 46);
            this.mnCosteActo.SoloLectura = false;
            this.mnCosteActo.TabIndex = 0;
            this.mnCosteActo.Tag = "fcosteacto";
            this.mnCosteActo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteActo.Valor = null;
            this.mnCosteActo.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteMateriales
            // 
            this.mnCosteMateriales.AutoHideBorder = false;
            this.mnCosteMateriales.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteMateriales.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteMateriales.ColumnasQueOcupa = 0;
            this.mnCosteMateriales.Etiqueta = "Materiales / Productos";
            this.mnCosteMateriales.FilasQueOcupa = 0;
            this.mnCosteMateriales.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteMateriales.Location = new System.Drawing.Point(159, 3);
            this.mnCosteMateriales.MaxLength = 0;
            this.mnCosteMateriales.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteMateriales.Name = "mnCosteMateriales";
            this.mnCosteMateriales.Size = new System.Drawing.Size(150, 46);
            this.mnCosteMateriales.SoloLectura = false;
            this.mnCosteMateriales.TabIndex = 1;
            this.mnCosteMateriales.Tag = "fcostemateriales";
            this.mnCosteMateriales.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteMateriales.Valor = null;
            this.mnCosteMateriales.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteAmortiza
            // 
            this.mnCosteAmortiza.AutoHideBorder = false;
            this.mnCosteAmortiza.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteAmortiza.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteAmortiza.ColumnasQueOcupa = 0;
            this.mnCosteAmortiza.Etiqueta = "Amortización Maquinaria";
            this.mnCosteAmortiza.FilasQueOcupa = 0;
            this.mnCosteAmortiza.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteAmortiza.Location = new System.Drawing.Point(315, 3);
            this.mnCosteAmortiza.MaxLength = 0;
            this.mnCosteAmortiza.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteAmortiza.Name = "mnCosteAmortiza";
            this.mnCosteAmortiza.Size = new System.Drawing.Size(150, 46);
            this.mnCosteAmortiza.SoloLectura = false;
            this.mnCosteAmortiza.TabIndex = 2;
            this.mnCosteAmortiza.Tag = "fcosteamortizacion";
            this.mnCosteAmortiza.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteAmortiza.Valor = null;
            this.mnCosteAmortiza.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteTerceros
            // 
            this.mnCosteTerceros.AutoHideBorder = false;
            this.mnCosteTerceros.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteTerceros.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteTerceros.ColumnasQueOcupa = 0;
            this.mnCosteTerceros.Etiqueta = "Costes de Terceros";
            this.mnCosteTerceros.FilasQueOcupa = 0;
            this.mnCosteTerceros.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteTerceros.Location = new System.Drawing.Point(471, 3);
            this.mnCosteTerceros.MaxLength = 0;
            this.mnCosteTerceros.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteTerceros.Name = "mnCosteTerceros";
            this.mnCosteTerceros.Size = new System.Drawing.Size(150, 46);
            this.mnCosteTerceros.SoloLectura = false;
            this.mnCosteTerceros.TabIndex = 3;
            this.mnCosteTerceros.Tag = "fcosteterceros";
            this.mnCosteTerceros.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteTerceros.Valor = null;
            this.mnCosteTerceros.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteOtros
            // 
            this.mnCosteOtros.AutoHideBorder = false;
            this.mnCosteOtros.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteOtros.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteOtros.ColumnasQueOcupa = 0;
            this.mnCosteOtros.Etiqueta = "Otros";
            this.mnCosteOtros.FilasQueOcupa = 0;
            this.mnCosteOtros.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteOtros.Location = new System.Drawing.Point(627, 3);
            this.mnCosteOtros.MaxLength = 0;
            this.mnCosteOtros.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteOtros.Name = "mnCosteOtros";
            this.mnCosteOtros.Size = new System.Drawing.Size(150, 46);
            this.mnCosteOtros.SoloLectura = false;
            this.mnCosteOtros.TabIndex = 4;
            this.mnCosteOtros.Tag = "fcosteotros";
            this.mnCosteOtros.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteOtros.Valor = null;
            this.mnCosteOtros.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // flowFila3
            // 
            this.flowFila3.BackColor = System.Drawing.SystemColors.Window;
            this.flowFila3.Controls.Add(this.mnCosteLibre6);
            this.flowFila3.Controls.Add(this.mnCosteLibre7);
            this.flowFila3.Controls.Add(this.mnCosteLibre8);
            this.flowFila3.Controls.Add(this.mnCosteLibre9);
            this.flowFila3.Controls.Add(this.mnCosteLibre10);
            this.flowFila3.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowFila3.Location = new System.Drawing.Point(3, 115);
            this.flowFila3.Name = "flowFila3";
            this.flowFila3.Size = new System.Drawing.Size(795, 50);
            this.flowFila3.TabIndex = 2;
            // 
            // mnCosteLibre6
            // 
            this.mnCosteLibre6.AutoHideBorder = false;
            this.mnCosteLibre6.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteLibre6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteLibre6.ColumnasQueOcupa = 0;
            this.mnCosteLibre6.Etiqueta = "Campo Libre 6";
            this.mnCosteLibre6.FilasQueOcupa = 0;
            this.mnCosteLibre6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteLibre6.Location = new System.Drawing.Point(3, 3);
            this.mnCosteLibre6.MaxLength = 0;
            this.mnCosteLibre6.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteLibre6.Name = "mnCosteLibre6";
            this.mnCosteLibre6.Size = new System.Drawing.Size(150, 46);
            this.mnCosteLibre6.SoloLectura = false;
            this.mnCosteLibre6.TabIndex = 1;
            this.mnCosteLibre6.Tag = "fcampolibre6";
            this.mnCosteLibre6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteLibre6.Valor = null;
            this.mnCosteLibre6.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteLibre7
            // 
            this.mnCosteLibre7.AutoHideBorder = false;
            this.mnCosteLibre7.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteLibre7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteLibre7.ColumnasQueOcupa = 0;
            this.mnCosteLibre7.Etiqueta = "Campo Libre 7";
            this.mnCosteLibre7.FilasQueOcupa = 0;
            this.mnCosteLibre7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteLibre7.Location = new System.Drawing.Point(159, 3);
            this.mnCosteLibre7.MaxLength = 0;
            this.mnCosteLibre7.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteLibre7.Name = "mnCosteLibre7";
            this.mnCosteLibre7.Size = new System.Drawing.Size(150, 46);
            this.mnCosteLibre7.SoloLectura = false;
            this.mnCosteLibre7.TabIndex = 2;
            this.mnCosteLibre7.Tag = "fcampolibre7";
            this.mnCosteLibre7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteLibre7.Valor = null;
            this.mnCosteLibre7.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteLibre8
            // 
            this.mnCosteLibre8.AutoHideBorder = false;
            this.mnCosteLibre8.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteLibre8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteLibre8.ColumnasQueOcupa = 0;
            this.mnCosteLibre8.Etiqueta = "Campo Libre 8";
            this.mnCosteLibre8.FilasQueOcupa = 0;
            this.mnCosteLibre8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteLibre8.Location = new System.Drawing.Point(315, 3);
            this.mnCosteLibre8.MaxLength = 0;
            this.mnCosteLibre8.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteLibre8.Name = "mnCosteLibre8";
            this.mnCosteLibre8.Size = new System.Drawing.Size(150, 46);
            this.mnCosteLibre8.SoloLectura = false;
            this.mnCosteLibre8.TabIndex = 3;
            this.mnCosteLibre8.Tag = "fcampolibre8";
            this.mnCosteLibre8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteLibre8.Valor = null;
            this.mnCosteLibre8.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteLibre9
            // 
            this.mnCosteLibre9.AutoHideBorder = false;
            this.mnCosteLibre9.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteLibre9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteLibre9.ColumnasQueOcupa = 0;
            this.mnCosteLibre9.Etiqueta = "Campo Libre 9";
            this.mnCosteLibre9.FilasQueOcupa = 0;
            this.mnCosteLibre9.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteLibre9.Location = new System.Drawing.Point(471, 3);
            this.mnCosteLibre9.MaxLength = 0;
            this.mnCosteLibre9.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteLibre9.Name = "mnCosteLibre9";
            this.mnCosteLibre9.Size = new System.Drawing.Size(150, 46);
            this.mnCosteLibre9.SoloLectura = false;
            this.mnCosteLibre9.TabIndex = 4;
            this.mnCosteLibre9.Tag = "fcampolibre9";
            this.mnCosteLibre9.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteLibre9.Valor = null;
            this.mnCosteLibre9.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // mnCosteLibre10
            // 
            this.mnCosteLibre10.AutoHideBorder = false;
            this.mnCosteLibre10.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteLibre10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteLibre10.ColumnasQueOcupa = 0;
            this.mnCosteLibre10.Etiqueta = "Campo Libre 10";
            this.mnCosteLibre10.FilasQueOcupa = 0;
            this.mnCosteLibre10.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteLibre10.Location = new System.Drawing.Point(627, 3);
            this.mnCosteLibre10.MaxLength = 0;
            this.mnCosteLibre10.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteLibre10.Name = "mnCosteLibre10";
            this.mnCosteLibre10.Size = new System.Drawing.Size(150, 46);
            this.mnCosteLibre10.SoloLectura = false;
            this.mnCosteLibre10.TabIndex = 5;
            this.mnCosteLibre10.Tag = "fcampolibre10";
            this.mnCosteLibre10.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteLibre10.Valor = null;
            this.mnCosteLibre10.Leave += new System.EventHandler(this.mnCampoCoste_Leave);
            // 
            // flowFila4
            // 
            this.flowFila4.BackColor = System.Drawing.SystemColors.Window;
            this.flowFila4.Controls.Add(this.mnCostePrecio);
            this.flowFila4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowFila4.Location = new System.Drawing.Point(3, 171);
            this.flowFila4.Name = "flowFila4";
            this.flowFila4.Size = new System.Drawing.Size(795, 50);
            this.flowFila4.TabIndex = 3;
            // 
            // mnCostePrecio
            // 
            this.mnCostePrecio.AutoHideBorder = false;
            this.mnCostePrecio.BackColor = System.Drawing.SystemColors.Window;
            this.mnCostePrecio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCostePrecio.ColumnasQueOcupa = 0;
            this.mnCostePrecio.Etiqueta = "Precio";
            this.mnCostePrecio.FilasQueOcupa = 0;
            this.mnCostePrecio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCostePrecio.Location = new System.Drawing.Point(3, 3);
            this.mnCostePrecio.MaxLength = 0;
            this.mnCostePrecio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCostePrecio.Name = "mnCostePrecio";
            this.mnCostePrecio.Size = new System.Drawing.Size(150, 46);
            this.mnCostePrecio.SoloLectura = false;
            this.mnCostePrecio.TabIndex = 1;
            this.mnCostePrecio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCostePrecio.Valor = null;
            // 
            // flowFila5
            // 
            this.flowFila5.BackColor = System.Drawing.SystemColors.Window;
            this.flowFila5.Controls.Add(this.mnCosteTotalPrecio);
            this.flowFila5.Controls.Add(this.mnCosteTotalCoste);
            this.flowFila5.Controls.Add(this.mnCosteTotalBenef);
            this.flowFila5.Controls.Add(this.mnCostePorBenef);
            this.flowFila5.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowFila5.Location = new System.Drawing.Point(3, 227);
            this.flowFila5.Name = "flowFila5";
            this.flowFila5.Size = new System.Drawing.Size(795, 50);
            this.flowFila5.TabIndex = 4;
            // 
            // mnCosteTotalPrecio
            // 
            this.mnCosteTotalPrecio.AutoHideBorder = false;
            this.mnCosteTotalPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteTotalPrecio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteTotalPrecio.ColumnasQueOcupa = 0;
            this.mnCosteTotalPrecio.Etiqueta = "T. Precio";
            this.mnCosteTotalPrecio.FilasQueOcupa = 0;
            this.mnCosteTotalPrecio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteTotalPrecio.Location = new System.Drawing.Point(3, 3);
            this.mnCosteTotalPrecio.MaxLength = 0;
            this.mnCosteTotalPrecio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteTotalPrecio.Name = "mnCosteTotalPrecio";
            this.mnCosteTotalPrecio.Size = new System.Drawing.Size(150, 46);
            this.mnCosteTotalPrecio.SoloLectura = true;
            this.mnCosteTotalPrecio.TabIndex = 1;
            this.mnCosteTotalPrecio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteTotalPrecio.Valor = null;
            this.mnCosteTotalPrecio.Enter += new System.EventHandler(this.mnCosteTotal_Enter);
            // 
            // mnCosteTotalCoste
            // 
            this.mnCosteTotalCoste.AutoHideBorder = false;
            this.mnCosteTotalCoste.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteTotalCoste.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteTotalCoste.ColumnasQueOcupa = 0;
            this.mnCosteTotalCoste.Etiqueta = "T. Costes";
            this.mnCosteTotalCoste.FilasQueOcupa = 0;
            this.mnCosteTotalCoste.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteTotalCoste.Location = new System.Drawing.Point(159, 3);
            this.mnCosteTotalCoste.MaxLength = 0;
            this.mnCosteTotalCoste.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteTotalCoste.Name = "mnCosteTotalCoste";
            this.mnCosteTotalCoste.Size = new System.Drawing.Size(150, 46);
            this.mnCosteTotalCoste.SoloLectura = true;
            this.mnCosteTotalCoste.TabIndex = 2;
            this.mnCosteTotalCoste.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteTotalCoste.Valor = null;
            this.mnCosteTotalCoste.Enter += new System.EventHandler(this.mnCosteTotal_Enter);
            // 
            // mnCosteTotalBenef
            // 
            this.mnCosteTotalBenef.AutoHideBorder = false;
            this.mnCosteTotalBenef.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteTotalBenef.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteTotalBenef.ColumnasQueOcupa = 0;
            this.mnCosteTotalBenef.Etiqueta = "T. Beneficio";
            this.mnCosteTotalBenef.FilasQueOcupa = 0;
            this.mnCosteTotalBenef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteTotalBenef.Location = new System.Drawing.Point(315, 3);
            this.mnCosteTotalBenef.MaxLength = 0;
            this.mnCosteTotalBenef.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteTotalBenef.Name = "mnCosteTotalBenef";
            this.mnCosteTotalBenef.Size = new System.Drawing.Size(150, 46);
            this.mnCosteTotalBenef.SoloLectura = true;
            this.mnCosteTotalBenef.TabIndex = 3;
            this.mnCosteTotalBenef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCosteTotalBenef.Valor = null;
            this.mnCosteTotalBenef.Enter += new System.EventHandler(this.mnCosteTotal_Enter);
            // 
            // mnCostePorBenef
            // 
            this.mnCostePorBenef.AutoHideBorder = false;
            this.mnCostePorBenef.BackColor = System.Drawing.SystemColors.Window;
            this.mnCostePorBenef.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCostePorBenef.ColumnasQueOcupa = 0;
            this.mnCostePorBenef.Etiqueta = "% Beneficio";
            this.mnCostePorBenef.FilasQueOcupa = 0;
            this.mnCostePorBenef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCostePorBenef.Location = new System.Drawing.Point(471, 3);
            this.mnCostePorBenef.MaxLength = 0;
            this.mnCostePorBenef.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCostePorBenef.Name = "mnCostePorBenef";
            this.mnCostePorBenef.Size = new System.Drawing.Size(150, 46);
            this.mnCostePorBenef.SoloLectura = true;
            this.mnCostePorBenef.TabIndex = 4;
            this.mnCostePorBenef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnCostePorBenef.Valor = null;
            this.mnCostePorBenef.Enter += new System.EventHandler(this.mnCosteTotal_Enter);
            // 
            // pnlCostes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.flowPrincipal);
            this.Name = "pnlCostes";
            this.Size = new System.Drawing.Size(805, 310);
            this.flowPrincipal.ResumeLayout(false);
            this.flowFila1.ResumeLayout(false);
            this.flowFila2.ResumeLayout(false);
            this.flowFila3.ResumeLayout(false);
            this.flowFila4.ResumeLayout(false);
            this.flowFila5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowPrincipal;
        private System.Windows.Forms.FlowLayoutPanel flowFila1;
        private System.Windows.Forms.FlowLayoutPanel flowFila2;
        private Controles.MNCampo cbxAplicarCoste;
        private Controles.MNCampo mnCosteActo;
        private Controles.MNCampo mnCosteMateriales;
        private Controles.MNCampo mnCosteAmortiza;
        private Controles.MNCampo mnCosteTerceros;
        private Controles.MNCampo mnCosteOtros;
        private System.Windows.Forms.FlowLayoutPanel flowFila4;
        private System.Windows.Forms.FlowLayoutPanel flowFila5;
        private Controles.MNCampo mnCostePrecio;
        private Controles.MNCampo mnCosteTotalPrecio;
        private Controles.MNCampo mnCosteTotalCoste;
        private Controles.MNCampo mnCosteTotalBenef;
        private Controles.MNCampo mnCostePorBenef;
        private System.Windows.Forms.FlowLayoutPanel flowFila3;
        private Controles.MNCampo mnCosteLibre6;
        private Controles.MNCampo mnCosteLibre7;
        private Controles.MNCampo mnCosteLibre8;
        private Controles.MNCampo mnCosteLibre9;
        private Controles.MNCampo mnCosteLibre10;
    }
}
