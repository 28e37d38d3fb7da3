namespace Comun.Expedientes.Paneles
{
    partial class pnlDatosCombinados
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
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.lblDatosCombinados = new System.Windows.Forms.Label();
            this.pnlFilasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.codcliente = new Controles.MNCampo();
            this.dfechainiccombi = new Controles.MNCampo();
            this.dfechafinccombi = new Controles.MNCampo();
            this.sdirArq = new Controles.MNCampo();
            this.spobArq = new Controles.MNCampo();
            this.tiempototalccombi = new Controles.MNCampo();
            this.porejecucioncccombi = new Controles.MNCampo();
            this.pnlCabecera.SuspendLayout();
            this.pnlFilasDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCabecera.Controls.Add(this.lblDatosCombinados);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(357, 54);
            this.pnlCabecera.TabIndex = 11;
            // 
            // lblDatosCombinados
            // 
            this.lblDatosCombinados.AutoSize = true;
            this.lblDatosCombinados.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDatosCombinados.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblDatosCombinados.Location = new System.Drawing.Point(5, 31);
            this.lblDatosCombinados.Name = "lblDatosCombinados";
            this.lblDatosCombinados.Size = new System.Drawing.Size(85, 20);
            this.lblDatosCombinados.TabIndex = 0;
            this.lblDatosCombinados.Text = "Resumen";
            // 
            // pnlFilasDatos
            // 
            this.pnlFilasDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFilasDatos.Controls.Add(this.codcliente);
            this.pnlFilasDatos.Controls.Add(this.dfechainiccombi);
            this.pnlFilasDatos.Controls.Add(this.dfechafinccombi);
            this.pnlFilasDatos.Controls.Add(this.sdirArq);
            this.pnlFilasDatos.Controls.Add(this.spobArq);
            this.pnlFilasDatos.Controls.Add(this.tiempototalccombi);
            this.pnlFilasDatos.Controls.Add(this.porejecucioncccombi);
            this.pnlFilasDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilasDatos.Location = new System.Drawing.Point(0, 54);
            this.pnlFilasDatos.Name = "pnlFilasDatos";
            this.pnlFilasDatos.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pnlFilasDatos.Size = new System.Drawing.Size(357, 366);
            this.pnlFilasDatos.TabIndex = 10;
            // 
            // codcliente
            // 
            this.codcliente.BackColor = System.Drawing.SystemColors.Window;
            this.codcliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codcliente.ColumnasQueOcupa = 2;
            this.codcliente.Etiqueta = "Cliente";
            this.codcliente.FilasQueOcupa = 0;
            this.codcliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codcliente.Location = new System.Drawing.Point(3, 3);
            this.codcliente.MaxLength = 0;
            this.codcliente.MinimumSize = new System.Drawing.Size(0, 45);
            this.codcliente.Name = "codcliente";
            this.codcliente.Size = new System.Drawing.Size(170, 46);
            this.codcliente.SoloLectura = true;
            this.codcliente.TabIndex = 0;
            this.codcliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codcliente.Valor = "";
            // 
            // dfechainiccombi
            // 
            this.dfechainiccombi.BackColor = System.Drawing.SystemColors.Window;
            this.dfechainiccombi.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechainiccombi.ColumnasQueOcupa = 1;
            this.dfechainiccombi.Etiqueta = "Fecha Inicio Proyecto";
            this.dfechainiccombi.FilasQueOcupa = 0;
            this.dfechainiccombi.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechainiccombi.Location = new System.Drawing.Point(3, 55);
            this.dfechainiccombi.MaxLength = 0;
            this.dfechainiccombi.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechainiccombi.Name = "dfechainiccombi";
            this.dfechainiccombi.Size = new System.Drawing.Size(170, 46);
            this.dfechainiccombi.SoloLectura = false;
            this.dfechainiccombi.TabIndex = 1;
            this.dfechainiccombi.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechainiccombi.Valor = null;
            // 
            // dfechafinccombi
            // 
            this.dfechafinccombi.BackColor = System.Drawing.SystemColors.Window;
            this.dfechafinccombi.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechafinccombi.ColumnasQueOcupa = 1;
            this.dfechafinccombi.Etiqueta = "Fecha Fin Proyecto";
            this.dfechafinccombi.FilasQueOcupa = 0;
            this.dfechafinccombi.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechafinccombi.Location = new System.Drawing.Point(3, 107);
            this.dfechafinccombi.MaxLength = 0;
            this.dfechafinccombi.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechafinccombi.Name = "dfechafinccombi";
            this.dfechafinccombi.Size = new System.Drawing.Size(170, 46);
            this.dfechafinccombi.SoloLectura = false;
            this.dfechafinccombi.TabIndex = 2;
            this.dfechafinccombi.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechafinccombi.Valor = null;
            // 
            // sdirArq
            // 
            this.sdirArq.BackColor = System.Drawing.SystemColors.Window;
            this.sdirArq.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.sdirArq.ColumnasQueOcupa = 2;
            this.sdirArq.Etiqueta = "Dirección";
            this.sdirArq.FilasQueOcupa = 0;
            this.sdirArq.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.sdirArq.Location = new System.Drawing.Point(3, 159);
            this.sdirArq.MaxLength = 255;
            this.sdirArq.MinimumSize = new System.Drawing.Size(0, 43);
            this.sdirArq.Name = "sdirArq";
            this.sdirArq.Size = new System.Drawing.Size(170, 46);
            this.sdirArq.SoloLectura = false;
            this.sdirArq.TabIndex = 3;
            this.sdirArq.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.sdirArq.Valor = "";
            this.sdirArq.Visible = false;
            // 
            // spobArq
            // 
            this.spobArq.BackColor = System.Drawing.SystemColors.Window;
            this.spobArq.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.spobArq.ColumnasQueOcupa = 2;
            this.spobArq.Etiqueta = "Población";
            this.spobArq.FilasQueOcupa = 0;
            this.spobArq.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.spobArq.Location = new System.Drawing.Point(3, 211);
            this.spobArq.MaxLength = 70;
            this.spobArq.MinimumSize = new System.Drawing.Size(0, 43);
            this.spobArq.Name = "spobArq";
            this.spobArq.Size = new System.Drawing.Size(170, 46);
            this.spobArq.SoloLectura = false;
            this.spobArq.TabIndex = 4;
            this.spobArq.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.spobArq.Valor = "";
            this.spobArq.Visible = false;
            // 
            // tiempototalccombi
            // 
            this.tiempototalccombi.BackColor = System.Drawing.SystemColors.Window;
            this.tiempototalccombi.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.tiempototalccombi.ColumnasQueOcupa = 1;
            this.tiempototalccombi.Etiqueta = "Tiempo Total";
            this.tiempototalccombi.FilasQueOcupa = 0;
            this.tiempototalccombi.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tiempototalccombi.Location = new System.Drawing.Point(3, 263);
            this.tiempototalccombi.MaxLength = 0;
            this.tiempototalccombi.MinimumSize = new System.Drawing.Size(0, 45);
            this.tiempototalccombi.Name = "tiempototalccombi";
            this.tiempototalccombi.Size = new System.Drawing.Size(170, 46);
            this.tiempototalccombi.SoloLectura = false;
            this.tiempototalccombi.TabIndex = 5;
            this.tiempototalccombi.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.tiempototalccombi.Valor = "";
            // 
            // porejecucioncccombi
            // 
            this.porejecucioncccombi.BackColor = System.Drawing.SystemColors.Window;
            this.porejecucioncccombi.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.porejecucioncccombi.ColumnasQueOcupa = 1;
            this.porejecucioncccombi.Etiqueta = "Progreso";
            this.porejecucioncccombi.FilasQueOcupa = 1;
            this.porejecucioncccombi.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.porejecucioncccombi.Location = new System.Drawing.Point(3, 315);
            this.porejecucioncccombi.MaxLength = 0;
            this.porejecucioncccombi.MinimumSize = new System.Drawing.Size(0, 45);
            this.porejecucioncccombi.Name = "porejecucioncccombi";
            this.porejecucioncccombi.Size = new System.Drawing.Size(170, 46);
            this.porejecucioncccombi.SoloLectura = false;
            this.porejecucioncccombi.TabIndex = 6;
            this.porejecucioncccombi.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.porejecucioncccombi.Valor = "";
            // 
            // pnlDatosCombinados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFilasDatos);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlDatosCombinados";
            this.Size = new System.Drawing.Size(357, 420);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.pnlFilasDatos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Label lblDatosCombinados;
        private Controles.MNCampo porejecucioncccombi;
        private Controles.MNCampo tiempototalccombi;
        private Controles.MNCampo dfechafinccombi;
        private Controles.MNCampo dfechainiccombi;
        private Controles.MNCampo codcliente;
        private System.Windows.Forms.FlowLayoutPanel pnlFilasDatos;
        public Controles.MNCampo sdirArq;
        public Controles.MNCampo spobArq;
    }
}
