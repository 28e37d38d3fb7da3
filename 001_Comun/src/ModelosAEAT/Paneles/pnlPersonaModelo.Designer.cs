namespace Comun.ModelosAEAT.Paneles
{
    partial class pnlPersonaModelo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.pnlFila3 = new System.Windows.Forms.Panel();
            this.mnNifRepresentante = new Controles.MNCampo();
            this.mnMailContacto = new Controles.MNCampo();
            this.pnlFila2 = new System.Windows.Forms.Panel();
            this.mnContacto = new Controles.MNCampo();
            this.mnTlfContacto = new Controles.MNCampo();
            this.mnMvlContacto = new Controles.MNCampo();
            this.pnlFila1 = new System.Windows.Forms.Panel();
            this.mnRazonSocial = new Controles.MNCampo();
            this.mnApellidos = new Controles.MNCampo();
            this.mnNombre = new Controles.MNCampo();
            this.mnNif = new Controles.MNCampo();
            this.pnlTipo = new System.Windows.Forms.Panel();
            this.rbJuridica = new System.Windows.Forms.RadioButton();
            this.rbFisica = new System.Windows.Forms.RadioButton();
            this.pnlContenedor.SuspendLayout();
            this.pnlFila3.SuspendLayout();
            this.pnlFila2.SuspendLayout();
            this.pnlFila1.SuspendLayout();
            this.pnlTipo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.pnlFila3);
            this.pnlContenedor.Controls.Add(this.pnlFila2);
            this.pnlContenedor.Controls.Add(this.pnlFila1);
            this.pnlContenedor.Controls.Add(this.pnlTipo);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlContenedor.Size = new System.Drawing.Size(930, 235);
            this.pnlContenedor.TabIndex = 0;
            // 
            // pnlFila3
            // 
            this.pnlFila3.Controls.Add(this.mnNifRepresentante);
            this.pnlFila3.Controls.Add(this.mnMailContacto);
            this.pnlFila3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila3.Location = new System.Drawing.Point(0, 178);
            this.pnlFila3.Name = "pnlFila3";
            this.pnlFila3.Padding = new System.Windows.Forms.Padding(20, 10, 40, 0);
            this.pnlFila3.Size = new System.Drawing.Size(930, 56);
            this.pnlFila3.TabIndex = 3;
            // 
            // mnNifRepresentante
            // 
            this.mnNifRepresentante.AutoHideBorder = false;
            this.mnNifRepresentante.BackColor = System.Drawing.SystemColors.Window;
            this.mnNifRepresentante.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNifRepresentante.ColumnasQueOcupa = 0;
            this.mnNifRepresentante.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnNifRepresentante.Etiqueta = "NIF Representante";
            this.mnNifRepresentante.FilasQueOcupa = 0;
            this.mnNifRepresentante.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNifRepresentante.Location = new System.Drawing.Point(20, 10);
            this.mnNifRepresentante.MaxLength = 0;
            this.mnNifRepresentante.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNifRepresentante.Name = "mnNifRepresentante";
            this.mnNifRepresentante.Size = new System.Drawing.Size(170, 46);
            this.mnNifRepresentante.SoloLectura = false;
            this.mnNifRepresentante.TabIndex = 2;
            this.mnNifRepresentante.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnNifRepresentante.Valor = "";
            this.mnNifRepresentante.Visible = false;
            // 
            // mnMailContacto
            // 
            this.mnMailContacto.AutoHideBorder = false;
            this.mnMailContacto.BackColor = System.Drawing.SystemColors.Window;
            this.mnMailContacto.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnMailContacto.ColumnasQueOcupa = 0;
            this.mnMailContacto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnMailContacto.Etiqueta = "Correo electrónico Contacto";
            this.mnMailContacto.FilasQueOcupa = 0;
            this.mnMailContacto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMailContacto.Location = new System.Drawing.Point(20, 10);
            this.mnMailContacto.MaxLength = 0;
            this.mnMailContacto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnMailContacto.Name = "mnMailContacto";
            this.mnMailContacto.Size = new System.Drawing.Size(870, 46);
            this.mnMailContacto.SoloLectura = false;
            this.mnMailContacto.TabIndex = 1;
            this.mnMailContacto.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnMailContacto.Valor = "";
            // 
            // pnlFila2
            // 
            this.pnlFila2.Controls.Add(this.mnContacto);
            this.pnlFila2.Controls.Add(this.mnTlfContacto);
            this.pnlFila2.Controls.Add(this.mnMvlContacto);
            this.pnlFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila2.Location = new System.Drawing.Point(0, 122);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.Padding = new System.Windows.Forms.Padding(20, 10, 40, 0);
            this.pnlFila2.Size = new System.Drawing.Size(930, 56);
            this.pnlFila2.TabIndex = 2;
            // 
            // mnContacto
            // 
            this.mnContacto.AutoHideBorder = false;
            this.mnContacto.BackColor = System.Drawing.SystemColors.Window;
            this.mnContacto.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnContacto.ColumnasQueOcupa = 0;
            this.mnContacto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnContacto.Etiqueta = "Persona de Contacto";
            this.mnContacto.FilasQueOcupa = 0;
            this.mnContacto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnContacto.Location = new System.Drawing.Point(20, 10);
            this.mnContacto.MaxLength = 0;
            this.mnContacto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnContacto.Name = "mnContacto";
            this.mnContacto.Size = new System.Drawing.Size(630, 46);
            this.mnContacto.SoloLectura = false;
            this.mnContacto.TabIndex = 0;
            this.mnContacto.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnContacto.Valor = "";
            // 
            // mnTlfContacto
            // 
            this.mnTlfContacto.AutoHideBorder = false;
            this.mnTlfContacto.BackColor = System.Drawing.SystemColors.Window;
            this.mnTlfContacto.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTlfContacto.ColumnasQueOcupa = 0;
            this.mnTlfContacto.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnTlfContacto.Etiqueta = "Tlf. Contacto";
            this.mnTlfContacto.FilasQueOcupa = 0;
            this.mnTlfContacto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTlfContacto.Location = new System.Drawing.Point(650, 10);
            this.mnTlfContacto.MaxLength = 0;
            this.mnTlfContacto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTlfContacto.Name = "mnTlfContacto";
            this.mnTlfContacto.Size = new System.Drawing.Size(120, 46);
            this.mnTlfContacto.SoloLectura = false;
            this.mnTlfContacto.TabIndex = 1;
            this.mnTlfContacto.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnTlfContacto.Valor = "";
            // 
            // mnMvlContacto
            // 
            this.mnMvlContacto.AutoHideBorder = false;
            this.mnMvlContacto.BackColor = System.Drawing.SystemColors.Window;
            this.mnMvlContacto.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnMvlContacto.ColumnasQueOcupa = 0;
            this.mnMvlContacto.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnMvlContacto.Etiqueta = "Móvil Contacto";
            this.mnMvlContacto.FilasQueOcupa = 0;
            this.mnMvlContacto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMvlContacto.Location = new System.Drawing.Point(770, 10);
            this.mnMvlContacto.MaxLength = 0;
            this.mnMvlContacto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnMvlContacto.Name = "mnMvlContacto";
            this.mnMvlContacto.Size = new System.Drawing.Size(120, 46);
            this.mnMvlContacto.SoloLectura = false;
            this.mnMvlContacto.TabIndex = 2;
            this.mnMvlContacto.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnMvlContacto.Valor = "";
            // 
            // pnlFila1
            // 
            this.pnlFila1.Controls.Add(this.mnRazonSocial);
            this.pnlFila1.Controls.Add(this.mnApellidos);
            this.pnlFila1.Controls.Add(this.mnNombre);
            this.pnlFila1.Controls.Add(this.mnNif);
            this.pnlFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila1.Location = new System.Drawing.Point(0, 66);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.Padding = new System.Windows.Forms.Padding(20, 10, 40, 0);
            this.pnlFila1.Size = new System.Drawing.Size(930, 56);
            this.pnlFila1.TabIndex = 1;
            // 
            // mnRazonSocial
            // 
            this.mnRazonSocial.AutoHideBorder = false;
            this.mnRazonSocial.BackColor = System.Drawing.SystemColors.Window;
            this.mnRazonSocial.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnRazonSocial.ColumnasQueOcupa = 0;
            this.mnRazonSocial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnRazonSocial.Etiqueta = "Razón social";
            this.mnRazonSocial.FilasQueOcupa = 0;
            this.mnRazonSocial.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRazonSocial.Location = new System.Drawing.Point(190, 10);
            this.mnRazonSocial.MaxLength = 0;
            this.mnRazonSocial.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRazonSocial.Name = "mnRazonSocial";
            this.mnRazonSocial.Size = new System.Drawing.Size(530, 46);
            this.mnRazonSocial.SoloLectura = false;
            this.mnRazonSocial.TabIndex = 3;
            this.mnRazonSocial.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnRazonSocial.Valor = "";
            // 
            // mnApellidos
            // 
            this.mnApellidos.AutoHideBorder = false;
            this.mnApellidos.BackColor = System.Drawing.SystemColors.Window;
            this.mnApellidos.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnApellidos.ColumnasQueOcupa = 0;
            this.mnApellidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnApellidos.Etiqueta = "Apellidos";
            this.mnApellidos.FilasQueOcupa = 0;
            this.mnApellidos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnApellidos.Location = new System.Drawing.Point(190, 10);
            this.mnApellidos.MaxLength = 0;
            this.mnApellidos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnApellidos.Name = "mnApellidos";
            this.mnApellidos.Size = new System.Drawing.Size(530, 46);
            this.mnApellidos.SoloLectura = false;
            this.mnApellidos.TabIndex = 1;
            this.mnApellidos.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnApellidos.Valor = "";
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(720, 10);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(170, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 2;
            this.mnNombre.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnNombre.Valor = "";
            // 
            // mnNif
            // 
            this.mnNif.AutoHideBorder = false;
            this.mnNif.BackColor = System.Drawing.SystemColors.Window;
            this.mnNif.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNif.ColumnasQueOcupa = 0;
            this.mnNif.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnNif.Etiqueta = "NIF/CIF";
            this.mnNif.FilasQueOcupa = 0;
            this.mnNif.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNif.Location = new System.Drawing.Point(20, 10);
            this.mnNif.MaxLength = 0;
            this.mnNif.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNif.Name = "mnNif";
            this.mnNif.Size = new System.Drawing.Size(170, 46);
            this.mnNif.SoloLectura = false;
            this.mnNif.TabIndex = 0;
            this.mnNif.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnNif.Valor = "";
            // 
            // pnlTipo
            // 
            this.pnlTipo.Controls.Add(this.rbJuridica);
            this.pnlTipo.Controls.Add(this.rbFisica);
            this.pnlTipo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipo.Location = new System.Drawing.Point(0, 10);
            this.pnlTipo.Name = "pnlTipo";
            this.pnlTipo.Padding = new System.Windows.Forms.Padding(20, 10, 40, 0);
            this.pnlTipo.Size = new System.Drawing.Size(930, 56);
            this.pnlTipo.TabIndex = 0;
            // 
            // rbJuridica
            // 
            this.rbJuridica.AutoSize = true;
            this.rbJuridica.Location = new System.Drawing.Point(164, 17);
            this.rbJuridica.Name = "rbJuridica";
            this.rbJuridica.Size = new System.Drawing.Size(105, 17);
            this.rbJuridica.TabIndex = 1;
            this.rbJuridica.TabStop = true;
            this.rbJuridica.Text = "Persona Jurídica";
            this.rbJuridica.UseVisualStyleBackColor = true;
            this.rbJuridica.CheckedChanged += new System.EventHandler(this.rbPersona_CheckedChanged);
            // 
            // rbFisica
            // 
            this.rbFisica.AutoSize = true;
            this.rbFisica.Location = new System.Drawing.Point(20, 17);
            this.rbFisica.Name = "rbFisica";
            this.rbFisica.Size = new System.Drawing.Size(96, 17);
            this.rbFisica.TabIndex = 0;
            this.rbFisica.TabStop = true;
            this.rbFisica.Text = "Persona Física";
            this.rbFisica.UseVisualStyleBackColor = true;
            this.rbFisica.CheckedChanged += new System.EventHandler(this.rbPersona_CheckedChanged);
            // 
            // pnlPersonaModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlPersonaModelo";
            this.Size = new System.Drawing.Size(930, 235);
            this.pnlContenedor.ResumeLayout(false);
            this.pnlFila3.ResumeLayout(false);
            this.pnlFila2.ResumeLayout(false);
            this.pnlFila1.ResumeLayout(false);
            this.pnlTipo.ResumeLayout(false);
            this.pnlTipo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlContenedor;
        private System.Windows.Forms.Panel pnlFila2;
        private Controles.MNCampo mnContacto;
        private Controles.MNCampo mnMvlContacto;
        private Controles.MNCampo mnTlfContacto;
        private System.Windows.Forms.Panel pnlFila1;
        private Controles.MNCampo mnApellidos;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnNif;
        private System.Windows.Forms.Panel pnlFila3;
        private Controles.MNCampo mnMailContacto;
        private System.Windows.Forms.Panel pnlTipo;
        private System.Windows.Forms.RadioButton rbJuridica;
        private System.Windows.Forms.RadioButton rbFisica;
        private Controles.MNCampo mnRazonSocial;
        private Controles.MNCampo mnNifRepresentante;
    }
}
