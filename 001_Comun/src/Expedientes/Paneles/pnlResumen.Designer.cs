namespace Comun.Expedientes.Paneles
{
    partial class pnlResumen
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
            this.pnlFilasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.codcliente = new Controles.MNCampo();
            this.codcontrario = new Controles.MNCampo();
            this.codabopro = new Controles.MNCampo();
            this.codjuzga = new Controles.MNCampo();
            this.nig = new Controles.MNCampo();
            this.snumasunto = new Controles.MNCampo();
            this.codpropro = new Controles.MNCampo();
            this.codcontacto = new Controles.MNCampo();
            this.codcliotro = new Controles.MNCampo();
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.lblResumen = new System.Windows.Forms.Label();
            this.sdirarq = new Controles.MNCampo();
            this.spobarq = new Controles.MNCampo();
            this.pnlFilasDatos.SuspendLayout();
            this.pnlCabecera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilasDatos
            // 
            this.pnlFilasDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFilasDatos.Controls.Add(this.codcliente);
            this.pnlFilasDatos.Controls.Add(this.codcontrario);
            this.pnlFilasDatos.Controls.Add(this.codabopro);
            this.pnlFilasDatos.Controls.Add(this.codjuzga);
            this.pnlFilasDatos.Controls.Add(this.nig);
            this.pnlFilasDatos.Controls.Add(this.snumasunto);
            this.pnlFilasDatos.Controls.Add(this.codpropro);
            this.pnlFilasDatos.Controls.Add(this.codcontacto);
            this.pnlFilasDatos.Controls.Add(this.codcliotro);
            this.pnlFilasDatos.Controls.Add(this.sdirarq);
            this.pnlFilasDatos.Controls.Add(this.spobarq);
            this.pnlFilasDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilasDatos.Location = new System.Drawing.Point(0, 54);
            this.pnlFilasDatos.Name = "pnlFilasDatos";
            this.pnlFilasDatos.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pnlFilasDatos.Size = new System.Drawing.Size(357, 267);
            this.pnlFilasDatos.TabIndex = 0;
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
            this.codcliente.Visible = false;
            this.codcliente.DoubleClick += new System.EventHandler(this.codcliente_DoubleClick);
            // 
            // codcontrario
            // 
            this.codcontrario.BackColor = System.Drawing.SystemColors.Window;
            this.codcontrario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codcontrario.ColumnasQueOcupa = 2;
            this.codcontrario.Etiqueta = "Contrario";
            this.codcontrario.FilasQueOcupa = 0;
            this.codcontrario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codcontrario.Location = new System.Drawing.Point(3, 55);
            this.codcontrario.MaxLength = 0;
            this.codcontrario.MinimumSize = new System.Drawing.Size(0, 45);
            this.codcontrario.Name = "codcontrario";
            this.codcontrario.Size = new System.Drawing.Size(170, 46);
            this.codcontrario.SoloLectura = true;
            this.codcontrario.TabIndex = 1;
            this.codcontrario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codcontrario.Valor = "";
            this.codcontrario.Visible = false;
            // 
            // codabopro
            // 
            this.codabopro.BackColor = System.Drawing.SystemColors.Window;
            this.codabopro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codabopro.ColumnasQueOcupa = 2;
            this.codabopro.Etiqueta = "Procurador Propio";
            this.codabopro.FilasQueOcupa = 0;
            this.codabopro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codabopro.Location = new System.Drawing.Point(3, 107);
            this.codabopro.MaxLength = 0;
            this.codabopro.MinimumSize = new System.Drawing.Size(0, 45);
            this.codabopro.Name = "codabopro";
            this.codabopro.Size = new System.Drawing.Size(170, 46);
            this.codabopro.SoloLectura = true;
            this.codabopro.TabIndex = 2;
            this.codabopro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codabopro.Valor = "";
            this.codabopro.Visible = false;
            // 
            // codjuzga
            // 
            this.codjuzga.BackColor = System.Drawing.SystemColors.Window;
            this.codjuzga.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codjuzga.ColumnasQueOcupa = 2;
            this.codjuzga.Etiqueta = "Juzgado Principal";
            this.codjuzga.FilasQueOcupa = 0;
            this.codjuzga.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codjuzga.Location = new System.Drawing.Point(3, 159);
            this.codjuzga.MaxLength = 0;
            this.codjuzga.MinimumSize = new System.Drawing.Size(0, 45);
            this.codjuzga.Name = "codjuzga";
            this.codjuzga.Size = new System.Drawing.Size(170, 46);
            this.codjuzga.SoloLectura = true;
            this.codjuzga.TabIndex = 3;
            this.codjuzga.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codjuzga.Valor = "";
            this.codjuzga.Visible = false;
            // 
            // nig
            // 
            this.nig.BackColor = System.Drawing.SystemColors.Window;
            this.nig.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.nig.ColumnasQueOcupa = 1;
            this.nig.Etiqueta = "N.I.G.";
            this.nig.FilasQueOcupa = 0;
            this.nig.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.nig.Location = new System.Drawing.Point(3, 211);
            this.nig.MaxLength = 0;
            this.nig.MinimumSize = new System.Drawing.Size(0, 45);
            this.nig.Name = "nig";
            this.nig.Size = new System.Drawing.Size(170, 46);
            this.nig.SoloLectura = true;
            this.nig.TabIndex = 4;
            this.nig.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.nig.Valor = "";
            this.nig.Visible = false;
            // 
            // snumasunto
            // 
            this.snumasunto.BackColor = System.Drawing.SystemColors.Window;
            this.snumasunto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.snumasunto.ColumnasQueOcupa = 1;
            this.snumasunto.Etiqueta = "Num. Autos";
            this.snumasunto.FilasQueOcupa = 0;
            this.snumasunto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.snumasunto.Location = new System.Drawing.Point(3, 263);
            this.snumasunto.MaxLength = 0;
            this.snumasunto.MinimumSize = new System.Drawing.Size(0, 45);
            this.snumasunto.Name = "snumasunto";
            this.snumasunto.Size = new System.Drawing.Size(170, 46);
            this.snumasunto.SoloLectura = true;
            this.snumasunto.TabIndex = 5;
            this.snumasunto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.snumasunto.Valor = "";
            this.snumasunto.Visible = false;
            // 
            // codpropro
            // 
            this.codpropro.BackColor = System.Drawing.SystemColors.Window;
            this.codpropro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codpropro.ColumnasQueOcupa = 2;
            this.codpropro.Etiqueta = "Abogado Propio";
            this.codpropro.FilasQueOcupa = 0;
            this.codpropro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codpropro.Location = new System.Drawing.Point(3, 315);
            this.codpropro.MaxLength = 0;
            this.codpropro.MinimumSize = new System.Drawing.Size(0, 45);
            this.codpropro.Name = "codpropro";
            this.codpropro.Size = new System.Drawing.Size(170, 46);
            this.codpropro.SoloLectura = true;
            this.codpropro.TabIndex = 6;
            this.codpropro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codpropro.Valor = "";
            this.codpropro.Visible = false;
            // 
            // codcontacto
            // 
            this.codcontacto.BackColor = System.Drawing.SystemColors.Window;
            this.codcontacto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codcontacto.ColumnasQueOcupa = 2;
            this.codcontacto.Etiqueta = "Contacto";
            this.codcontacto.FilasQueOcupa = 0;
            this.codcontacto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codcontacto.Location = new System.Drawing.Point(3, 367);
            this.codcontacto.MaxLength = 0;
            this.codcontacto.MinimumSize = new System.Drawing.Size(0, 45);
            this.codcontacto.Name = "codcontacto";
            this.codcontacto.Size = new System.Drawing.Size(170, 46);
            this.codcontacto.SoloLectura = true;
            this.codcontacto.TabIndex = 7;
            this.codcontacto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codcontacto.Valor = "";
            this.codcontacto.Visible = false;
            // 
            // codcliotro
            // 
            this.codcliotro.BackColor = System.Drawing.SystemColors.Window;
            this.codcliotro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codcliotro.ColumnasQueOcupa = 2;
            this.codcliotro.Etiqueta = "Tercero";
            this.codcliotro.FilasQueOcupa = 0;
            this.codcliotro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codcliotro.Location = new System.Drawing.Point(3, 419);
            this.codcliotro.MaxLength = 0;
            this.codcliotro.MinimumSize = new System.Drawing.Size(0, 45);
            this.codcliotro.Name = "codcliotro";
            this.codcliotro.Size = new System.Drawing.Size(170, 46);
            this.codcliotro.SoloLectura = true;
            this.codcliotro.TabIndex = 8;
            this.codcliotro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codcliotro.Valor = "";
            this.codcliotro.Visible = false;
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCabecera.Controls.Add(this.lblResumen);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(357, 54);
            this.pnlCabecera.TabIndex = 9;
            // 
            // lblResumen
            // 
            this.lblResumen.AutoSize = true;
            this.lblResumen.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblResumen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblResumen.Location = new System.Drawing.Point(5, 31);
            this.lblResumen.Name = "lblResumen";
            this.lblResumen.Size = new System.Drawing.Size(85, 20);
            this.lblResumen.TabIndex = 0;
            this.lblResumen.Text = "Resumen";
            // 
            // sdirarq
            // 
            this.sdirarq.BackColor = System.Drawing.SystemColors.Window;
            this.sdirarq.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.sdirarq.ColumnasQueOcupa = 1;
            this.sdirarq.Etiqueta = "Dirección";
            this.sdirarq.FilasQueOcupa = 0;
            this.sdirarq.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.sdirarq.Location = new System.Drawing.Point(3, 471);
            this.sdirarq.MaxLength = 0;
            this.sdirarq.MinimumSize = new System.Drawing.Size(0, 45);
            this.sdirarq.Name = "sdirarq";
            this.sdirarq.Size = new System.Drawing.Size(170, 46);
            this.sdirarq.SoloLectura = true;
            this.sdirarq.TabIndex = 9;
            this.sdirarq.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.sdirarq.Valor = "";
            this.sdirarq.Visible = false;
            // 
            // spobarq
            // 
            this.spobarq.BackColor = System.Drawing.SystemColors.Window;
            this.spobarq.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.spobarq.ColumnasQueOcupa = 1;
            this.spobarq.Etiqueta = "Población";
            this.spobarq.FilasQueOcupa = 0;
            this.spobarq.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.spobarq.Location = new System.Drawing.Point(3, 523);
            this.spobarq.MaxLength = 0;
            this.spobarq.MinimumSize = new System.Drawing.Size(0, 45);
            this.spobarq.Name = "spobarq";
            this.spobarq.Size = new System.Drawing.Size(170, 46);
            this.spobarq.SoloLectura = true;
            this.spobarq.TabIndex = 10;
            this.spobarq.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.spobarq.Valor = "";
            this.spobarq.Visible = false;
            // 
            // pnlResumen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFilasDatos);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlResumen";
            this.Size = new System.Drawing.Size(357, 321);
            this.pnlFilasDatos.ResumeLayout(false);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlFilasDatos;
        private Controles.MNCampo codcliente;
        private Controles.MNCampo codcontrario;
        private Controles.MNCampo codabopro;
        private Controles.MNCampo codjuzga;
        public Controles.MNCampo nig;
        public Controles.MNCampo snumasunto;
        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Label lblResumen;
        private Controles.MNCampo codpropro;
        private Controles.MNCampo codcontacto;
        private Controles.MNCampo codcliotro;
        public Controles.MNCampo sdirarq;
        public Controles.MNCampo spobarq;
    }
}
