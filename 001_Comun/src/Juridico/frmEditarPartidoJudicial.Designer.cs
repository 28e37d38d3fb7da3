namespace Comun.Juridico
{
    partial class frmEditarPartidoJudicial 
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenido = new System.Windows.Forms.FlowLayoutPanel();
            this.mnNombre = new Controles.MNCampo();
            this.mnDireccion = new Controles.MNCampo();
            this.mnCodPostal = new Controles.MNCampo();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnCorreo = new Controles.MNCampo();
            this.mnTelefono = new Controles.MNCampo();
            this.mnAyuntamientos = new Controles.MNCampo();
            this.mnServiciosComunes = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.pnlContenido.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.mnNombre);
            this.pnlContenido.Controls.Add(this.mnDireccion);
            this.pnlContenido.Controls.Add(this.mnCodPostal);
            this.pnlContenido.Controls.Add(this.mnPoblacion);
            this.pnlContenido.Controls.Add(this.mnProvincia);
            this.pnlContenido.Controls.Add(this.mnCorreo);
            this.pnlContenido.Controls.Add(this.mnTelefono);
            this.pnlContenido.Controls.Add(this.mnAyuntamientos);
            this.pnlContenido.Controls.Add(this.mnServiciosComunes);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(15, 15);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(3);
            this.pnlContenido.Size = new System.Drawing.Size(464, 480);
            this.pnlContenido.TabIndex = 0;
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 6;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(6, 6);
            this.mnNombre.MaxLength = 255;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnNombre.Size = new System.Drawing.Size(450, 43);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 0;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // mnDireccion
            // 
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDireccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDireccion.ColumnasQueOcupa = 6;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new System.Drawing.Point(6, 55);
            this.mnDireccion.MaxLength = 70;
            this.mnDireccion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new System.Drawing.Size(450, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 1;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDireccion.Valor = "";
            // 
            // mnCodPostal
            // 
            this.mnCodPostal.AutoHideBorder = false;
            this.mnCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodPostal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodPostal.ColumnasQueOcupa = 2;
            this.mnCodPostal.Etiqueta = "Código Postal";
            this.mnCodPostal.FilasQueOcupa = 0;
            this.mnCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodPostal.Location = new System.Drawing.Point(6, 107);
            this.mnCodPostal.MaxLength = 5;
            this.mnCodPostal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCodPostal.Name = "mnCodPostal";
            this.mnCodPostal.Size = new System.Drawing.Size(78, 46);
            this.mnCodPostal.SoloLectura = false;
            this.mnCodPostal.TabIndex = 2;
            this.mnCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCodPostal.Valor = "";
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPoblacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPoblacion.ColumnasQueOcupa = 2;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new System.Drawing.Point(90, 107);
            this.mnPoblacion.MaxLength = 40;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(244, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 3;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPoblacion.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 2;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(340, 107);
            this.mnProvincia.MaxLength = 30;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(116, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 4;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnProvincia.Valor = "";
            // 
            // mnCorreo
            // 
            this.mnCorreo.AutoHideBorder = false;
            this.mnCorreo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCorreo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCorreo.ColumnasQueOcupa = 3;
            this.mnCorreo.Etiqueta = "Correo Electrónico";
            this.mnCorreo.FilasQueOcupa = 0;
            this.mnCorreo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCorreo.Location = new System.Drawing.Point(6, 159);
            this.mnCorreo.MaxLength = 50;
            this.mnCorreo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCorreo.Name = "mnCorreo";
            this.mnCorreo.Size = new System.Drawing.Size(328, 46);
            this.mnCorreo.SoloLectura = false;
            this.mnCorreo.TabIndex = 5;
            this.mnCorreo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCorreo.Valor = "";
            // 
            // mnTelefono
            // 
            this.mnTelefono.AutoHideBorder = false;
            this.mnTelefono.BackColor = System.Drawing.SystemColors.Window;
            this.mnTelefono.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTelefono.ColumnasQueOcupa = 3;
            this.mnTelefono.Etiqueta = "Teléfono";
            this.mnTelefono.FilasQueOcupa = 0;
            this.mnTelefono.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTelefono.Location = new System.Drawing.Point(340, 159);
            this.mnTelefono.MaxLength = 20;
            this.mnTelefono.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTelefono.Name = "mnTelefono";
            this.mnTelefono.Size = new System.Drawing.Size(116, 46);
            this.mnTelefono.SoloLectura = false;
            this.mnTelefono.TabIndex = 6;
            this.mnTelefono.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTelefono.Valor = "";
            // 
            // mnAyuntamientos
            // 
            this.mnAyuntamientos.AutoHideBorder = false;
            this.mnAyuntamientos.BackColor = System.Drawing.SystemColors.Window;
            this.mnAyuntamientos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAyuntamientos.ColumnasQueOcupa = 6;
            this.mnAyuntamientos.Etiqueta = "Ayuntamientos";
            this.mnAyuntamientos.FilasQueOcupa = 0;
            this.mnAyuntamientos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAyuntamientos.Location = new System.Drawing.Point(6, 211);
            this.mnAyuntamientos.MaxLength = 0;
            this.mnAyuntamientos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAyuntamientos.Name = "mnAyuntamientos";
            this.mnAyuntamientos.Size = new System.Drawing.Size(450, 100);
            this.mnAyuntamientos.SoloLectura = false;
            this.mnAyuntamientos.TabIndex = 7;
            this.mnAyuntamientos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoLibre;
            this.mnAyuntamientos.Valor = "";
            // 
            // mnServiciosComunes
            // 
            this.mnServiciosComunes.AutoHideBorder = false;
            this.mnServiciosComunes.BackColor = System.Drawing.SystemColors.Window;
            this.mnServiciosComunes.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnServiciosComunes.ColumnasQueOcupa = 6;
            this.mnServiciosComunes.Etiqueta = "Servicios Comunes";
            this.mnServiciosComunes.FilasQueOcupa = 0;
            this.mnServiciosComunes.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnServiciosComunes.Location = new System.Drawing.Point(6, 317);
            this.mnServiciosComunes.MaxLength = 0;
            this.mnServiciosComunes.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnServiciosComunes.Name = "mnServiciosComunes";
            this.mnServiciosComunes.Size = new System.Drawing.Size(450, 100);
            this.mnServiciosComunes.SoloLectura = false;
            this.mnServiciosComunes.TabIndex = 8;
            this.mnServiciosComunes.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoLibre;
            this.mnServiciosComunes.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(15, 433);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(464, 62);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Location = new System.Drawing.Point(139, 11);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(235, 11);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmEditarPartidoJudicial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(494, 495);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlContenido);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.ModalFijo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarPartidoJudicial";
            this.Padding = new System.Windows.Forms.Padding(15, 15, 15, 0);
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Partido Judicial";
            this.Load += new System.EventHandler(this.frmEditarPartidoJudicial_Load);
            this.pnlContenido.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlContenido;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.MNCampo mnDireccion;
        private Controles.MNCampo mnPoblacion;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnCodPostal;
        private Controles.MNCampo mnProvincia;
        private Controles.MNCampo mnTelefono;
        private Controles.MNCampo mnCorreo;
        private Controles.MNCampo mnAyuntamientos;
        private Controles.MNCampo mnServiciosComunes;
    }
}
