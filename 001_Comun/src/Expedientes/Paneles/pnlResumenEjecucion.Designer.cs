namespace Comun.Expedientes.Paneles
{
    partial class pnlResumenEjecucion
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.panelDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.fechaSentencia = new Controles.MNCampo();
            this.fechaNotificacionSentencia = new Controles.MNCampo();
            this.fechaSolicitudEjecucion = new Controles.MNCampo();
            this.fechaAutoDespachando = new Controles.MNCampo();
            this.fechaDiligencia = new Controles.MNCampo();
            this.fechaSubasta = new Controles.MNCampo();
            this.entidad = new Controles.MNCampo();
            this.perito = new Controles.MNCampo();
            this.fechaNombramiento = new Controles.MNCampo();
            this.fechaAceptacion = new Controles.MNCampo();
            this.pnlNotas = new System.Windows.Forms.Panel();
            this.lblNotas = new Controles.LabelMN();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnNotas = new Controles.IxraLix.DaltaVia_WinForms();
            this.panelDatos.SuspendLayout();
            this.pnlNotas.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDatos
            // 
            this.panelDatos.Controls.Add(this.fechaSentencia);
            this.panelDatos.Controls.Add(this.fechaNotificacionSentencia);
            this.panelDatos.Controls.Add(this.fechaSolicitudEjecucion);
            this.panelDatos.Controls.Add(this.fechaAutoDespachando);
            this.panelDatos.Controls.Add(this.fechaDiligencia);
            this.panelDatos.Controls.Add(this.fechaSubasta);
            this.panelDatos.Controls.Add(this.entidad);
            this.panelDatos.Controls.Add(this.perito);
            this.panelDatos.Controls.Add(this.fechaNombramiento);
            this.panelDatos.Controls.Add(this.fechaAceptacion);
            this.panelDatos.Controls.Add(this.pnlNotas);
            this.panelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDatos.Location = new System.Drawing.Point(0, 0);
            this.panelDatos.Name = "panelDatos";
            this.panelDatos.Size = new System.Drawing.Size(1060, 110);
            this.panelDatos.TabIndex = 0;
            // 
            // fechaSentencia
            // 
            this.fechaSentencia.BackColor = System.Drawing.SystemColors.Window;
            this.fechaSentencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaSentencia.ColumnasQueOcupa = 1;
            this.fechaSentencia.Etiqueta = "Fecha Sentencia";
            this.fechaSentencia.FilasQueOcupa = 0;
            this.fechaSentencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaSentencia.Location = new System.Drawing.Point(3, 3);
            this.fechaSentencia.MaxLength = 0;
            this.fechaSentencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaSentencia.Name = "fechaSentencia";
            this.fechaSentencia.Size = new System.Drawing.Size(170, 46);
            this.fechaSentencia.SoloLectura = false;
            this.fechaSentencia.TabIndex = 0;
            this.fechaSentencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaSentencia.Valor = null;
            // 
            // fechaNotificacionSentencia
            // 
            this.fechaNotificacionSentencia.BackColor = System.Drawing.SystemColors.Window;
            this.fechaNotificacionSentencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaNotificacionSentencia.ColumnasQueOcupa = 1;
            this.fechaNotificacionSentencia.Etiqueta = "Fecha Notificación Sentencia";
            this.fechaNotificacionSentencia.FilasQueOcupa = 0;
            this.fechaNotificacionSentencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaNotificacionSentencia.Location = new System.Drawing.Point(179, 3);
            this.fechaNotificacionSentencia.MaxLength = 0;
            this.fechaNotificacionSentencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaNotificacionSentencia.Name = "fechaNotificacionSentencia";
            this.fechaNotificacionSentencia.Size = new System.Drawing.Size(170, 46);
            this.fechaNotificacionSentencia.SoloLectura = false;
            this.fechaNotificacionSentencia.TabIndex = 1;
            this.fechaNotificacionSentencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaNotificacionSentencia.Valor = null;
            // 
            // fechaSolicitudEjecucion
            // 
            this.fechaSolicitudEjecucion.BackColor = System.Drawing.SystemColors.Window;
            this.fechaSolicitudEjecucion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaSolicitudEjecucion.ColumnasQueOcupa = 1;
            this.fechaSolicitudEjecucion.Etiqueta = "Fecha Solicitud Ejecución";
            this.fechaSolicitudEjecucion.FilasQueOcupa = 0;
            this.fechaSolicitudEjecucion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaSolicitudEjecucion.Location = new System.Drawing.Point(355, 3);
            this.fechaSolicitudEjecucion.MaxLength = 0;
            this.fechaSolicitudEjecucion.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaSolicitudEjecucion.Name = "fechaSolicitudEjecucion";
            this.fechaSolicitudEjecucion.Size = new System.Drawing.Size(170, 46);
            this.fechaSolicitudEjecucion.SoloLectura = false;
            this.fechaSolicitudEjecucion.TabIndex = 2;
            this.fechaSolicitudEjecucion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaSolicitudEjecucion.Valor = null;
            // 
            // fechaAutoDespachando
            // 
            this.fechaAutoDespachando.BackColor = System.Drawing.SystemColors.Window;
            this.fechaAutoDespachando.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaAutoDespachando.ColumnasQueOcupa = 1;
            this.fechaAutoDespachando.Etiqueta = "Fecha Auto Despachando Ejecución";
            this.fechaAutoDespachando.FilasQueOcupa = 0;
            this.fechaAutoDespachando.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaAutoDespachando.Location = new System.Drawing.Point(531, 3);
            this.fechaAutoDespachando.MaxLength = 0;
            this.fechaAutoDespachando.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaAutoDespachando.Name = "fechaAutoDespachando";
            this.fechaAutoDespachando.Size = new System.Drawing.Size(170, 46);
            this.fechaAutoDespachando.SoloLectura = false;
            this.fechaAutoDespachando.TabIndex = 3;
            this.fechaAutoDespachando.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaAutoDespachando.Valor = null;
            // 
            // fechaDiligencia
            // 
            this.fechaDiligencia.BackColor = System.Drawing.SystemColors.Window;
            this.fechaDiligencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaDiligencia.ColumnasQueOcupa = 1;
            this.fechaDiligencia.Etiqueta = "Fecha Diligencia de Embargo";
            this.fechaDiligencia.FilasQueOcupa = 0;
            this.fechaDiligencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaDiligencia.Location = new System.Drawing.Point(707, 3);
            this.fechaDiligencia.MaxLength = 0;
            this.fechaDiligencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaDiligencia.Name = "fechaDiligencia";
            this.fechaDiligencia.Size = new System.Drawing.Size(170, 46);
            this.fechaDiligencia.SoloLectura = false;
            this.fechaDiligencia.TabIndex = 4;
            this.fechaDiligencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaDiligencia.Valor = null;
            // 
            // fechaSubasta
            // 
            this.fechaSubasta.BackColor = System.Drawing.SystemColors.Window;
            this.fechaSubasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaSubasta.ColumnasQueOcupa = 1;
            this.fechaSubasta.Etiqueta = "Fecha Subasta";
            this.fechaSubasta.FilasQueOcupa = 0;
            this.fechaSubasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaSubasta.Location = new System.Drawing.Point(883, 3);
            this.fechaSubasta.MaxLength = 0;
            this.fechaSubasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaSubasta.Name = "fechaSubasta";
            this.fechaSubasta.Size = new System.Drawing.Size(170, 46);
            this.fechaSubasta.SoloLectura = false;
            this.fechaSubasta.TabIndex = 5;
            this.fechaSubasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaSubasta.Valor = null;
            // 
            // entidad
            // 
            this.entidad.BackColor = System.Drawing.SystemColors.Window;
            this.entidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.entidad.ColumnasQueOcupa = 1;
            this.entidad.Etiqueta = "Entidad";
            this.entidad.FilasQueOcupa = 0;
            this.entidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.entidad.Location = new System.Drawing.Point(3, 55);
            this.entidad.MaxLength = 255;
            this.entidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.entidad.Name = "entidad";
            this.entidad.Size = new System.Drawing.Size(170, 46);
            this.entidad.SoloLectura = false;
            this.entidad.TabIndex = 6;
            this.entidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CADENA;
            this.entidad.Valor = "";
            // 
            // perito
            // 
            this.perito.BackColor = System.Drawing.SystemColors.Window;
            this.perito.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.perito.ColumnasQueOcupa = 2;
            this.perito.Etiqueta = "Perito";
            this.perito.FilasQueOcupa = 0;
            this.perito.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.perito.Location = new System.Drawing.Point(179, 55);
            this.perito.MaxLength = 255;
            this.perito.MinimumSize = new System.Drawing.Size(0, 43);
            this.perito.Name = "perito";
            this.perito.Size = new System.Drawing.Size(346, 46);
            this.perito.SoloLectura = false;
            this.perito.TabIndex = 7;
            this.perito.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CADENA;
            this.perito.Valor = "";
            // 
            // fechaNombramiento
            // 
            this.fechaNombramiento.BackColor = System.Drawing.SystemColors.Window;
            this.fechaNombramiento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaNombramiento.ColumnasQueOcupa = 1;
            this.fechaNombramiento.Etiqueta = "Fecha Nombramiento";
            this.fechaNombramiento.FilasQueOcupa = 0;
            this.fechaNombramiento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaNombramiento.Location = new System.Drawing.Point(531, 55);
            this.fechaNombramiento.MaxLength = 0;
            this.fechaNombramiento.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaNombramiento.Name = "fechaNombramiento";
            this.fechaNombramiento.Size = new System.Drawing.Size(170, 46);
            this.fechaNombramiento.SoloLectura = false;
            this.fechaNombramiento.TabIndex = 8;
            this.fechaNombramiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaNombramiento.Valor = null;
            // 
            // fechaAceptacion
            // 
            this.fechaAceptacion.BackColor = System.Drawing.SystemColors.Window;
            this.fechaAceptacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fechaAceptacion.ColumnasQueOcupa = 1;
            this.fechaAceptacion.Etiqueta = "Fecha Aceptación";
            this.fechaAceptacion.FilasQueOcupa = 0;
            this.fechaAceptacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaAceptacion.Location = new System.Drawing.Point(707, 55);
            this.fechaAceptacion.MaxLength = 0;
            this.fechaAceptacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.fechaAceptacion.Name = "fechaAceptacion";
            this.fechaAceptacion.Size = new System.Drawing.Size(170, 46);
            this.fechaAceptacion.SoloLectura = false;
            this.fechaAceptacion.TabIndex = 9;
            this.fechaAceptacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.fechaAceptacion.Valor = null;
            // 
            // pnlNotas
            // 
            this.pnlNotas.Controls.Add(this.btnNotas);
            this.pnlNotas.Controls.Add(this.lblNotas);
            this.pnlNotas.Location = new System.Drawing.Point(883, 55);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(170, 46);
            this.pnlNotas.TabIndex = 10;
            // 
            // lblNotas
            // 
            this.lblNotas.AutoSize = true;
            this.lblNotas.campoTipoFicherocli = null;
            this.lblNotas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblNotas.LlaveEtiexcel = null;
            this.lblNotas.LlaveIni = null;
            this.lblNotas.Location = new System.Drawing.Point(3, 2);
            this.lblNotas.Name = "lblNotas";
            this.lblNotas.SeccionIni = null;
            this.lblNotas.Size = new System.Drawing.Size(35, 13);
            this.lblNotas.TabIndex = 0;
            this.lblNotas.TablaEtiexcel = null;
            this.lblNotas.Text = "Notas";
            // 
            // btnNotas
            // 
            this.btnNotas.BackColor = System.Drawing.Color.White;
            this.btnNotas.FlatAppearance.BorderSize = 0;
            this.btnNotas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnNotas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnNotas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotas.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnNotas.ForeColor = System.Drawing.Color.White;
            this.btnNotas.Image = global::Comun.Properties.Resources.maximizar;
            this.btnNotas.Location = new System.Drawing.Point(5, 18);
            this.btnNotas.Name = "btnNotas";
            this.btnNotas.Size = new System.Drawing.Size(23, 23);
            this.btnNotas.TabIndex = 5;
            this.btnNotas.UseVisualStyleBackColor = false;
            this.btnNotas.Click += new System.EventHandler(this.imgNotas_Click);
            // 
            // pnlResumenEjecucion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelDatos);
            this.MinimumSize = new System.Drawing.Size(500, 110);
            this.Name = "pnlResumenEjecucion";
            this.Size = new System.Drawing.Size(1060, 110);
            this.Resize += new System.EventHandler(this.pnlResumenEjecucion_Resize);
            this.panelDatos.ResumeLayout(false);
            this.pnlNotas.ResumeLayout(false);
            this.pnlNotas.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panelDatos;
        private Controles.MNCampo fechaSentencia;
        private Controles.MNCampo fechaNotificacionSentencia;
        private Controles.MNCampo fechaSolicitudEjecucion;
        private Controles.MNCampo fechaAutoDespachando;
        private Controles.MNCampo fechaDiligencia;
        private Controles.MNCampo fechaSubasta;
        private Controles.MNCampo entidad;
        private Controles.MNCampo perito;
        private Controles.MNCampo fechaNombramiento;
        private Controles.MNCampo fechaAceptacion;
        private System.Windows.Forms.Panel pnlNotas;
        private Controles.LabelMN lblNotas;
        private System.Windows.Forms.ToolTip toolTip;
        private Controles.IxraLix.DaltaVia_WinForms btnNotas;
    }
}
