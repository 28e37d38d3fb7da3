namespace Comun.Facturas.Pestañas
{
    partial class pnlDireccion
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.txtDirEntrega = new Controles.MNCampo();
            this.txtDirPoblacion = new Controles.MNCampo();
            this.pnldir = new System.Windows.Forms.Panel();
            this.txtDirProvincia = new Controles.MNCampo();
            this.txtDirCodPostal = new Controles.MNCampo();
            this.txtDirContacto = new Controles.MNCampo();
            this.pnlcontacto = new System.Windows.Forms.Panel();
            this.txtDirEmail = new Controles.MNCampo();
            this.txtDirTelefono = new Controles.MNCampo();
            this.pnlMargen = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnldir.SuspendLayout();
            this.pnlcontacto.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.flowLayoutPanel1.Controls.Add(this.pnlMargen);
            this.flowLayoutPanel1.Controls.Add(this.txtDirEntrega);
            this.flowLayoutPanel1.Controls.Add(this.txtDirPoblacion);
            this.flowLayoutPanel1.Controls.Add(this.pnldir);
            this.flowLayoutPanel1.Controls.Add(this.txtDirContacto);
            this.flowLayoutPanel1.Controls.Add(this.pnlcontacto);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(626, 320);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // txtDirEntrega
            // 
            this.txtDirEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDirEntrega.AutoHideBorder = false;
            this.txtDirEntrega.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirEntrega.BotonSeleccion = true;
            this.txtDirEntrega.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirEntrega.ColumnasQueOcupa = 0;
            this.txtDirEntrega.Etiqueta = "Dirección de Entrega";
            this.txtDirEntrega.FilasQueOcupa = 0;
            this.txtDirEntrega.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirEntrega.Location = new System.Drawing.Point(3, 17);
            this.txtDirEntrega.MaxLength = 0;
            this.txtDirEntrega.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirEntrega.Name = "txtDirEntrega";
            this.txtDirEntrega.Size = new System.Drawing.Size(623, 46);
            this.txtDirEntrega.SoloLectura = false;
            this.txtDirEntrega.TabIndex = 5;
            this.txtDirEntrega.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDirEntrega.Valor = "";
            // 
            // txtDirPoblacion
            // 
            this.txtDirPoblacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDirPoblacion.AutoHideBorder = false;
            this.txtDirPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirPoblacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirPoblacion.ColumnasQueOcupa = 0;
            this.txtDirPoblacion.Etiqueta = "Población";
            this.txtDirPoblacion.FilasQueOcupa = 0;
            this.txtDirPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirPoblacion.Location = new System.Drawing.Point(3, 69);
            this.txtDirPoblacion.MaxLength = 0;
            this.txtDirPoblacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirPoblacion.Name = "txtDirPoblacion";
            this.txtDirPoblacion.Size = new System.Drawing.Size(623, 46);
            this.txtDirPoblacion.SoloLectura = false;
            this.txtDirPoblacion.TabIndex = 6;
            this.txtDirPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDirPoblacion.Valor = "";
            // 
            // pnldir
            // 
            this.pnldir.Controls.Add(this.txtDirProvincia);
            this.pnldir.Controls.Add(this.txtDirCodPostal);
            this.pnldir.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnldir.Location = new System.Drawing.Point(3, 121);
            this.pnldir.Name = "pnldir";
            this.pnldir.Size = new System.Drawing.Size(623, 46);
            this.pnldir.TabIndex = 8;
            // 
            // txtDirProvincia
            // 
            this.txtDirProvincia.AutoHideBorder = false;
            this.txtDirProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirProvincia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirProvincia.ColumnasQueOcupa = 0;
            this.txtDirProvincia.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtDirProvincia.Etiqueta = "Provincia";
            this.txtDirProvincia.FilasQueOcupa = 0;
            this.txtDirProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirProvincia.Location = new System.Drawing.Point(97, 0);
            this.txtDirProvincia.MaxLength = 0;
            this.txtDirProvincia.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirProvincia.Name = "txtDirProvincia";
            this.txtDirProvincia.Size = new System.Drawing.Size(526, 46);
            this.txtDirProvincia.SoloLectura = false;
            this.txtDirProvincia.TabIndex = 8;
            this.txtDirProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtDirProvincia.Valor = "";
            // 
            // txtDirCodPostal
            // 
            this.txtDirCodPostal.AutoHideBorder = false;
            this.txtDirCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirCodPostal.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirCodPostal.ColumnasQueOcupa = 0;
            this.txtDirCodPostal.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtDirCodPostal.Etiqueta = "Cód. Postal";
            this.txtDirCodPostal.FilasQueOcupa = 0;
            this.txtDirCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirCodPostal.Location = new System.Drawing.Point(0, 0);
            this.txtDirCodPostal.MaxLength = 0;
            this.txtDirCodPostal.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirCodPostal.Name = "txtDirCodPostal";
            this.txtDirCodPostal.Size = new System.Drawing.Size(97, 46);
            this.txtDirCodPostal.SoloLectura = false;
            this.txtDirCodPostal.TabIndex = 7;
            this.txtDirCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDirCodPostal.Valor = "";
            // 
            // txtDirContacto
            // 
            this.txtDirContacto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDirContacto.AutoHideBorder = false;
            this.txtDirContacto.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirContacto.BotonSeleccion = true;
            this.txtDirContacto.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirContacto.ColumnasQueOcupa = 0;
            this.txtDirContacto.Etiqueta = "Contacto";
            this.txtDirContacto.FilasQueOcupa = 0;
            this.txtDirContacto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirContacto.Location = new System.Drawing.Point(3, 173);
            this.txtDirContacto.MaxLength = 0;
            this.txtDirContacto.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirContacto.Name = "txtDirContacto";
            this.txtDirContacto.Size = new System.Drawing.Size(623, 46);
            this.txtDirContacto.SoloLectura = false;
            this.txtDirContacto.TabIndex = 10;
            this.txtDirContacto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDirContacto.Valor = "";
            // 
            // pnlcontacto
            // 
            this.pnlcontacto.Controls.Add(this.txtDirEmail);
            this.pnlcontacto.Controls.Add(this.txtDirTelefono);
            this.pnlcontacto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlcontacto.Location = new System.Drawing.Point(3, 225);
            this.pnlcontacto.Name = "pnlcontacto";
            this.pnlcontacto.Size = new System.Drawing.Size(623, 50);
            this.pnlcontacto.TabIndex = 11;
            // 
            // txtDirEmail
            // 
            this.txtDirEmail.AutoHideBorder = false;
            this.txtDirEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirEmail.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirEmail.ColumnasQueOcupa = 0;
            this.txtDirEmail.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtDirEmail.Etiqueta = "Correo Electrónico";
            this.txtDirEmail.FilasQueOcupa = 0;
            this.txtDirEmail.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirEmail.Location = new System.Drawing.Point(97, 0);
            this.txtDirEmail.MaxLength = 0;
            this.txtDirEmail.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirEmail.Name = "txtDirEmail";
            this.txtDirEmail.Size = new System.Drawing.Size(526, 50);
            this.txtDirEmail.SoloLectura = false;
            this.txtDirEmail.TabIndex = 8;
            this.txtDirEmail.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDirEmail.Valor = "";
            // 
            // txtDirTelefono
            // 
            this.txtDirTelefono.AutoHideBorder = false;
            this.txtDirTelefono.BackColor = System.Drawing.SystemColors.Window;
            this.txtDirTelefono.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDirTelefono.ColumnasQueOcupa = 0;
            this.txtDirTelefono.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtDirTelefono.Etiqueta = "Teléfono 1";
            this.txtDirTelefono.FilasQueOcupa = 0;
            this.txtDirTelefono.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDirTelefono.Location = new System.Drawing.Point(0, 0);
            this.txtDirTelefono.MaxLength = 0;
            this.txtDirTelefono.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDirTelefono.Name = "txtDirTelefono";
            this.txtDirTelefono.Size = new System.Drawing.Size(97, 50);
            this.txtDirTelefono.SoloLectura = false;
            this.txtDirTelefono.TabIndex = 7;
            this.txtDirTelefono.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDirTelefono.Valor = "";
            // 
            // pnlMargen
            // 
            this.pnlMargen.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMargen.Location = new System.Drawing.Point(3, 3);
            this.pnlMargen.Name = "pnlMargen";
            this.pnlMargen.Size = new System.Drawing.Size(623, 8);
            this.pnlMargen.TabIndex = 12;
            // 
            // pnlDireccion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "pnlDireccion";
            this.Size = new System.Drawing.Size(626, 320);
            this.Load += new System.EventHandler(this.pnlDireccion_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnldir.ResumeLayout(false);
            this.pnlcontacto.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Controles.MNCampo txtDirEntrega;
        private Controles.MNCampo txtDirPoblacion;
        private System.Windows.Forms.Panel pnldir;
        private Controles.MNCampo txtDirCodPostal;
        private Controles.MNCampo txtDirProvincia;
        private Controles.MNCampo txtDirContacto;
        private System.Windows.Forms.Panel pnlcontacto;
        private Controles.MNCampo txtDirEmail;
        private Controles.MNCampo txtDirTelefono;
        private System.Windows.Forms.Panel pnlMargen;
    }
}
