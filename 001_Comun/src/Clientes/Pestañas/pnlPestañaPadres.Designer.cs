namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaPadres
    {
        private Controles.MNCampo mnNifTutor1;
        private Controles.MNCampo mnNombreTutor1;
        private Controles.MNCampo mnEmailTutor1;
        private Controles.MNCampo mnTelefonoTutor1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMadre;
        private Controles.MNCampo mnFacturarTutor1;
        private Controles.IxraLix.MNFlowLayoutPanel mnFlowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPadre;
        private Controles.MNCampo mnNombreTutor2;
        private Controles.MNCampo mnNifTutor2;
        private Controles.MNCampo mnTelefonoTutor2;
        private Controles.MNCampo mnEmailTutor2;
        private Controles.MNCampo mnFacturarTutor2;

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
            this.flowLayoutPanelMadre = new System.Windows.Forms.FlowLayoutPanel();
            this.mnNombreTutor1 = new Controles.MNCampo();
            this.mnNifTutor1 = new Controles.MNCampo();
            this.mnTelefonoTutor1 = new Controles.MNCampo();
            this.mnEmailTutor1 = new Controles.MNCampo();
            this.mnFacturarTutor1 = new Controles.MNCampo();
            this.flowLayoutPanelPadre = new System.Windows.Forms.FlowLayoutPanel();
            this.mnNombreTutor2 = new Controles.MNCampo();
            this.mnNifTutor2 = new Controles.MNCampo();
            this.mnTelefonoTutor2 = new Controles.MNCampo();
            this.mnEmailTutor2 = new Controles.MNCampo();
            this.mnFacturarTutor2 = new Controles.MNCampo();
            this.mnFlowLayoutPanel1 = new Controles.IxraLix.MNFlowLayoutPanel();
            this.flowLayoutPanelMadre.SuspendLayout();
            this.flowLayoutPanelPadre.SuspendLayout();
            this.mnFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelMadre
            // 
            this.flowLayoutPanelMadre.AutoSize = true;
            this.flowLayoutPanelMadre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelMadre.Controls.Add(this.mnNombreTutor1);
            this.flowLayoutPanelMadre.Controls.Add(this.mnNifTutor1);
            this.flowLayoutPanelMadre.Controls.Add(this.mnTelefonoTutor1);
            this.flowLayoutPanelMadre.Controls.Add(this.mnEmailTutor1);
            this.flowLayoutPanelMadre.Controls.Add(this.mnFacturarTutor1);
            this.flowLayoutPanelMadre.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelMadre.Name = "flowLayoutPanelMadre";
            this.flowLayoutPanelMadre.Size = new System.Drawing.Size(889, 52);
            this.flowLayoutPanelMadre.TabIndex = 6;
            // 
            // mnNombreTutor1
            // 
            this.mnNombreTutor1.AutoHideBorder = false;
            this.mnNombreTutor1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNombreTutor1.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombreTutor1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNombreTutor1.ColumnasQueOcupa = 0;
            this.mnNombreTutor1.Etiqueta = "Nombre Madre";
            this.mnNombreTutor1.FilasQueOcupa = 0;
            this.mnNombreTutor1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombreTutor1.Location = new System.Drawing.Point(3, 3);
            this.mnNombreTutor1.MaxLength = 100;
            this.mnNombreTutor1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombreTutor1.Name = "mnNombreTutor1";
            this.mnNombreTutor1.Size = new System.Drawing.Size(311, 46);
            this.mnNombreTutor1.SoloLectura = false;
            this.mnNombreTutor1.TabIndex = 1;
            this.mnNombreTutor1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombreTutor1.Valor = "";
            // 
            // mnNifTutor1
            // 
            this.mnNifTutor1.AutoHideBorder = false;
            this.mnNifTutor1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNifTutor1.BackColor = System.Drawing.SystemColors.Window;
            this.mnNifTutor1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNifTutor1.ColumnasQueOcupa = 0;
            this.mnNifTutor1.Etiqueta = "NIF Madre";
            this.mnNifTutor1.FilasQueOcupa = 0;
            this.mnNifTutor1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNifTutor1.Location = new System.Drawing.Point(320, 3);
            this.mnNifTutor1.MaxLength = 70;
            this.mnNifTutor1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNifTutor1.Name = "mnNifTutor1";
            this.mnNifTutor1.Size = new System.Drawing.Size(131, 46);
            this.mnNifTutor1.SoloLectura = false;
            this.mnNifTutor1.TabIndex = 2;
            this.mnNifTutor1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNifTutor1.Valor = "";
            // 
            // mnTelefonoTutor1
            // 
            this.mnTelefonoTutor1.AutoHideBorder = false;
            this.mnTelefonoTutor1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnTelefonoTutor1.BackColor = System.Drawing.SystemColors.Window;
            this.mnTelefonoTutor1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTelefonoTutor1.ColumnasQueOcupa = 0;
            this.mnTelefonoTutor1.Etiqueta = "Teléfono Madre";
            this.mnTelefonoTutor1.FilasQueOcupa = 0;
            this.mnTelefonoTutor1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTelefonoTutor1.Location = new System.Drawing.Point(457, 3);
            this.mnTelefonoTutor1.MaxLength = 70;
            this.mnTelefonoTutor1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTelefonoTutor1.Name = "mnTelefonoTutor1";
            this.mnTelefonoTutor1.Size = new System.Drawing.Size(142, 46);
            this.mnTelefonoTutor1.SoloLectura = false;
            this.mnTelefonoTutor1.TabIndex = 5;
            this.mnTelefonoTutor1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTelefonoTutor1.Valor = "";
            // 
            // mnEmailTutor1
            // 
            this.mnEmailTutor1.AutoHideBorder = false;
            this.mnEmailTutor1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnEmailTutor1.BackColor = System.Drawing.SystemColors.Window;
            this.mnEmailTutor1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnEmailTutor1.ColumnasQueOcupa = 0;
            this.mnEmailTutor1.Etiqueta = "Correo Electrónico Madre";
            this.mnEmailTutor1.FilasQueOcupa = 0;
            this.mnEmailTutor1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEmailTutor1.Location = new System.Drawing.Point(605, 3);
            this.mnEmailTutor1.MaxLength = 70;
            this.mnEmailTutor1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEmailTutor1.Name = "mnEmailTutor1";
            this.mnEmailTutor1.Size = new System.Drawing.Size(225, 46);
            this.mnEmailTutor1.SoloLectura = false;
            this.mnEmailTutor1.TabIndex = 6;
            this.mnEmailTutor1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnEmailTutor1.Valor = "";
            // 
            // mnFacturarTutor1
            // 
            this.mnFacturarTutor1.AutoHideBorder = false;
            this.mnFacturarTutor1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnFacturarTutor1.BackColor = System.Drawing.SystemColors.Window;
            this.mnFacturarTutor1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFacturarTutor1.ColumnasQueOcupa = 0;
            this.mnFacturarTutor1.Etiqueta = "Facturar";
            this.mnFacturarTutor1.FilasQueOcupa = 0;
            this.mnFacturarTutor1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFacturarTutor1.Location = new System.Drawing.Point(836, 3);
            this.mnFacturarTutor1.MaxLength = 100;
            this.mnFacturarTutor1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFacturarTutor1.Name = "mnFacturarTutor1";
            this.mnFacturarTutor1.Size = new System.Drawing.Size(50, 46);
            this.mnFacturarTutor1.SoloLectura = false;
            this.mnFacturarTutor1.TabIndex = 7;
            this.mnFacturarTutor1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnFacturarTutor1.Valor = false;
            // 
            // flowLayoutPanelPadre
            // 
            this.flowLayoutPanelPadre.AutoSize = true;
            this.flowLayoutPanelPadre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelPadre.Controls.Add(this.mnNombreTutor2);
            this.flowLayoutPanelPadre.Controls.Add(this.mnNifTutor2);
            this.flowLayoutPanelPadre.Controls.Add(this.mnTelefonoTutor2);
            this.flowLayoutPanelPadre.Controls.Add(this.mnEmailTutor2);
            this.flowLayoutPanelPadre.Controls.Add(this.mnFacturarTutor2);
            this.flowLayoutPanelPadre.Location = new System.Drawing.Point(3, 61);
            this.flowLayoutPanelPadre.Name = "flowLayoutPanelPadre";
            this.flowLayoutPanelPadre.Size = new System.Drawing.Size(889, 52);
            this.flowLayoutPanelPadre.TabIndex = 7;
            // 
            // mnNombreTutor2
            // 
            this.mnNombreTutor2.AutoHideBorder = false;
            this.mnNombreTutor2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNombreTutor2.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombreTutor2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNombreTutor2.ColumnasQueOcupa = 0;
            this.mnNombreTutor2.Etiqueta = "Nombre Padre";
            this.mnNombreTutor2.FilasQueOcupa = 0;
            this.mnNombreTutor2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombreTutor2.Location = new System.Drawing.Point(3, 3);
            this.mnNombreTutor2.MaxLength = 100;
            this.mnNombreTutor2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombreTutor2.Name = "mnNombreTutor2";
            this.mnNombreTutor2.Size = new System.Drawing.Size(311, 46);
            this.mnNombreTutor2.SoloLectura = false;
            this.mnNombreTutor2.TabIndex = 1;
            this.mnNombreTutor2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombreTutor2.Valor = "";
            // 
            // mnNifTutor2
            // 
            this.mnNifTutor2.AutoHideBorder = false;
            this.mnNifTutor2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNifTutor2.BackColor = System.Drawing.SystemColors.Window;
            this.mnNifTutor2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNifTutor2.ColumnasQueOcupa = 0;
            this.mnNifTutor2.Etiqueta = "NIF Padre";
            this.mnNifTutor2.FilasQueOcupa = 0;
            this.mnNifTutor2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNifTutor2.Location = new System.Drawing.Point(320, 3);
            this.mnNifTutor2.MaxLength = 70;
            this.mnNifTutor2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNifTutor2.Name = "mnNifTutor2";
            this.mnNifTutor2.Size = new System.Drawing.Size(131, 46);
            this.mnNifTutor2.SoloLectura = false;
            this.mnNifTutor2.TabIndex = 2;
            this.mnNifTutor2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNifTutor2.Valor = "";
            // 
            // mnTelefonoTutor2
            // 
            this.mnTelefonoTutor2.AutoHideBorder = false;
            this.mnTelefonoTutor2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnTelefonoTutor2.BackColor = System.Drawing.SystemColors.Window;
            this.mnTelefonoTutor2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTelefonoTutor2.ColumnasQueOcupa = 0;
            this.mnTelefonoTutor2.Etiqueta = "Teléfono Padre";
            this.mnTelefonoTutor2.FilasQueOcupa = 0;
            this.mnTelefonoTutor2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTelefonoTutor2.Location = new System.Drawing.Point(457, 3);
            this.mnTelefonoTutor2.MaxLength = 70;
            this.mnTelefonoTutor2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTelefonoTutor2.Name = "mnTelefonoTutor2";
            this.mnTelefonoTutor2.Size = new System.Drawing.Size(142, 46);
            this.mnTelefonoTutor2.SoloLectura = false;
            this.mnTelefonoTutor2.TabIndex = 5;
            this.mnTelefonoTutor2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTelefonoTutor2.Valor = "";
            // 
            // mnEmailTutor2
            // 
            this.mnEmailTutor2.AutoHideBorder = false;
            this.mnEmailTutor2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnEmailTutor2.BackColor = System.Drawing.SystemColors.Window;
            this.mnEmailTutor2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnEmailTutor2.ColumnasQueOcupa = 0;
            this.mnEmailTutor2.Etiqueta = "Correo Electrónico Padre";
            this.mnEmailTutor2.FilasQueOcupa = 0;
            this.mnEmailTutor2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEmailTutor2.Location = new System.Drawing.Point(605, 3);
            this.mnEmailTutor2.MaxLength = 70;
            this.mnEmailTutor2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEmailTutor2.Name = "mnEmailTutor2";
            this.mnEmailTutor2.Size = new System.Drawing.Size(225, 46);
            this.mnEmailTutor2.SoloLectura = false;
            this.mnEmailTutor2.TabIndex = 6;
            this.mnEmailTutor2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnEmailTutor2.Valor = "";
            // 
            // mnFacturarTutor2
            // 
            this.mnFacturarTutor2.AutoHideBorder = false;
            this.mnFacturarTutor2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnFacturarTutor2.BackColor = System.Drawing.SystemColors.Window;
            this.mnFacturarTutor2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFacturarTutor2.ColumnasQueOcupa = 0;
            this.mnFacturarTutor2.Etiqueta = "Facturar";
            this.mnFacturarTutor2.FilasQueOcupa = 0;
            this.mnFacturarTutor2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFacturarTutor2.Location = new System.Drawing.Point(836, 3);
            this.mnFacturarTutor2.MaxLength = 100;
            this.mnFacturarTutor2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFacturarTutor2.Name = "mnFacturarTutor2";
            this.mnFacturarTutor2.Size = new System.Drawing.Size(50, 46);
            this.mnFacturarTutor2.SoloLectura = false;
            this.mnFacturarTutor2.TabIndex = 7;
            this.mnFacturarTutor2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnFacturarTutor2.Valor = false;
            // 
            // mnFlowLayoutPanel1
            // 
            this.mnFlowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.mnFlowLayoutPanel1.Controls.Add(this.flowLayoutPanelMadre);
            this.mnFlowLayoutPanel1.Controls.Add(this.flowLayoutPanelPadre);
            this.mnFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.mnFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.mnFlowLayoutPanel1.Name = "mnFlowLayoutPanel1";
            this.mnFlowLayoutPanel1.Size = new System.Drawing.Size(900, 300);
            this.mnFlowLayoutPanel1.TabIndex = 8;
            // 
            // pnlPestañaPadres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mnFlowLayoutPanel1);
            this.Name = "pnlPestañaPadres";
            this.Size = new System.Drawing.Size(900, 300);
            this.flowLayoutPanelMadre.ResumeLayout(false);
            this.flowLayoutPanelPadre.ResumeLayout(false);
            this.mnFlowLayoutPanel1.ResumeLayout(false);
            this.mnFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
