namespace Comun.Pestañas.PersoCampos
{
    partial class pnlConfigPersoColumnas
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
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.flowTitulosColumnas = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlTituloPestana = new Controles.IxraLix.MNPanel();
            this.mnNombre = new Controles.MNCampo();
            this.pnlConfig = new Controles.IxraLix.MNPanel();
            this.lblNumColumnas = new System.Windows.Forms.Label();
            this.lblMostrarTitulos = new System.Windows.Forms.Label();
            this.mnVerTitulos = new Controles.MNCampo();
            this.mnColumnas = new Controles.MNCampo();
            this.pnlInfo = new Controles.IxraLix.MNPanel();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.pnlContenedor.SuspendLayout();
            this.pnlTituloPestana.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.flowTitulosColumnas);
            this.pnlContenedor.Controls.Add(this.pnlTituloPestana);
            this.pnlContenedor.Controls.Add(this.pnlConfig);
            this.pnlContenedor.Controls.Add(this.pnlInfo);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(683, 500);
            this.pnlContenedor.TabIndex = 0;
            // 
            // flowTitulosColumnas
            // 
            this.flowTitulosColumnas.AutoScroll = true;
            this.flowTitulosColumnas.BackColor = System.Drawing.Color.White;
            this.flowTitulosColumnas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowTitulosColumnas.Location = new System.Drawing.Point(0, 354);
            this.flowTitulosColumnas.Name = "flowTitulosColumnas";
            this.flowTitulosColumnas.Size = new System.Drawing.Size(683, 146);
            this.flowTitulosColumnas.TabIndex = 5;
            // 
            // pnlTituloPestana
            // 
            this.pnlTituloPestana.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTituloPestana.Controls.Add(this.mnNombre);
            this.pnlTituloPestana.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTituloPestana.Location = new System.Drawing.Point(0, 290);
            this.pnlTituloPestana.Name = "pnlTituloPestana";
            this.pnlTituloPestana.Size = new System.Drawing.Size(683, 64);
            this.pnlTituloPestana.TabIndex = 4;
            // 
            // mnNombre
            // 
            this.mnNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre de la pestaña";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(5, 11);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(663, 43);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 9;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnNombre.Valor = "";
            // 
            // pnlConfig
            // 
            this.pnlConfig.BorderColor = System.Drawing.Color.Transparent;
            this.pnlConfig.Controls.Add(this.lblNumColumnas);
            this.pnlConfig.Controls.Add(this.lblMostrarTitulos);
            this.pnlConfig.Controls.Add(this.mnVerTitulos);
            this.pnlConfig.Controls.Add(this.mnColumnas);
            this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfig.Location = new System.Drawing.Point(0, 190);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(683, 100);
            this.pnlConfig.TabIndex = 3;
            // 
            // lblNumColumnas
            // 
            this.lblNumColumnas.AutoSize = true;
            this.lblNumColumnas.Location = new System.Drawing.Point(16, 27);
            this.lblNumColumnas.Name = "lblNumColumnas";
            this.lblNumColumnas.Size = new System.Drawing.Size(148, 13);
            this.lblNumColumnas.TabIndex = 9;
            this.lblNumColumnas.Text = "Indica el número de columnas";
            // 
            // lblMostrarTitulos
            // 
            this.lblMostrarTitulos.AutoSize = true;
            this.lblMostrarTitulos.Location = new System.Drawing.Point(45, 62);
            this.lblMostrarTitulos.Name = "lblMostrarTitulos";
            this.lblMostrarTitulos.Size = new System.Drawing.Size(236, 13);
            this.lblMostrarTitulos.TabIndex = 8;
            this.lblMostrarTitulos.Text = "Mostrar los títulos de las columnas en la pestaña";
            this.lblMostrarTitulos.Click += new System.EventHandler(this.lblMostrarTitulos_Click);
            // 
            // mnVerTitulos
            // 
            this.mnVerTitulos.AutoHideBorder = false;
            this.mnVerTitulos.BackColor = System.Drawing.SystemColors.Window;
            this.mnVerTitulos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnVerTitulos.ColumnasQueOcupa = 0;
            this.mnVerTitulos.Etiqueta = "";
            this.mnVerTitulos.FilasQueOcupa = 0;
            this.mnVerTitulos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnVerTitulos.Location = new System.Drawing.Point(15, 40);
            this.mnVerTitulos.MaxLength = 0;
            this.mnVerTitulos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnVerTitulos.Name = "mnVerTitulos";
            this.mnVerTitulos.Size = new System.Drawing.Size(24, 46);
            this.mnVerTitulos.SoloLectura = false;
            this.mnVerTitulos.TabIndex = 3;
            this.mnVerTitulos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.BOOLEANO;
            this.mnVerTitulos.Valor = false;
            // 
            // mnColumnas
            // 
            this.mnColumnas.AutoHideBorder = false;
            this.mnColumnas.BackColor = System.Drawing.SystemColors.Window;
            this.mnColumnas.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnColumnas.ColumnasQueOcupa = 0;
            this.mnColumnas.Etiqueta = " ";
            this.mnColumnas.FilasQueOcupa = 0;
            this.mnColumnas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnColumnas.Location = new System.Drawing.Point(170, 3);
            this.mnColumnas.MaxLength = 0;
            this.mnColumnas.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnColumnas.Name = "mnColumnas";
            this.mnColumnas.Size = new System.Drawing.Size(65, 46);
            this.mnColumnas.SoloLectura = false;
            this.mnColumnas.TabIndex = 2;
            this.mnColumnas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.DECIMAL;
            this.mnColumnas.Valor = null;
            // 
            // pnlInfo
            // 
            this.pnlInfo.BorderColor = System.Drawing.Color.Transparent;
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(683, 190);
            this.pnlInfo.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.AllowHtmlString = true;
            this.lblInfo.Appearance.BackColor = System.Drawing.Color.White;
            this.lblInfo.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblInfo.Appearance.Options.UseBackColor = true;
            this.lblInfo.Appearance.Options.UseFont = true;
            this.lblInfo.Appearance.Options.UseForeColor = true;
            this.lblInfo.Appearance.Options.UseTextOptions = true;
            this.lblInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfo.Enabled = false;
            this.lblInfo.Location = new System.Drawing.Point(10, 14);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(670, 165);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "<br><br><br><br><br><br><br><br><br><br>.<br>";
            // 
            // pnlConfigPersoColumnas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlConfigPersoColumnas";
            this.Size = new System.Drawing.Size(683, 500);
            this.pnlContenedor.ResumeLayout(false);
            this.pnlTituloPestana.ResumeLayout(false);
            this.pnlConfig.ResumeLayout(false);
            this.pnlConfig.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContenedor;
        private Controles.IxraLix.MNFlowLayoutPanel flowTitulosColumnas;
        private Controles.IxraLix.MNPanel pnlConfig;
        private System.Windows.Forms.Label lblMostrarTitulos;
        private Controles.MNCampo mnVerTitulos;
        private Controles.MNCampo mnColumnas;
        private Controles.IxraLix.MNPanel pnlInfo;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private Controles.IxraLix.MNPanel pnlTituloPestana;
        private System.Windows.Forms.Label lblNumColumnas;
        private Controles.MNCampo mnNombre;
    }
}
