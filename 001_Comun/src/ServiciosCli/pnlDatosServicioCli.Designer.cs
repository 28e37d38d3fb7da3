namespace Comun.ServiciosCli
{
    partial class pnlDatosServicioCli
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

        private void InitializeComponent()
        {
            this.pnlFila1 = new System.Windows.Forms.Panel();
            this.txtDescripcion = new Controles.MNCampo();
            this.txtUnidades = new Controles.MNCampo();
            this.txtPrecioUnitario = new Controles.MNCampo();
            this.txtImporte = new Controles.MNCampo();
            this.pnlFila2 = new System.Windows.Forms.Panel();
            this.cbFrecuencia = new Controles.MNCampo();
            this.cbFormaCobro = new Controles.MNCampo();
            this.dtFechaAlta = new Controles.MNCampo();
            this.dtFechaVencimiento = new Controles.MNCampo();
            this.dtFechaBaja = new Controles.MNCampo();
            this.mnTxtUsuario = new Controles.MNCampo();
            this.pnlFila1.SuspendLayout();
            this.pnlFila2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFila1
            // 
            this.pnlFila1.Controls.Add(this.txtDescripcion);
            this.pnlFila1.Controls.Add(this.mnTxtUsuario);
            this.pnlFila1.Controls.Add(this.txtUnidades);
            this.pnlFila1.Controls.Add(this.txtPrecioUnitario);
            this.pnlFila1.Controls.Add(this.txtImporte);
            this.pnlFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila1.Location = new System.Drawing.Point(0, 0);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.Padding = new System.Windows.Forms.Padding(5);
            this.pnlFila1.Size = new System.Drawing.Size(700, 56);
            this.pnlFila1.TabIndex = 0;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcion.BotonSeleccion = true;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescripcion.Etiqueta = "Descripción";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDescripcion.Location = new System.Drawing.Point(5, 5);
            this.txtDescripcion.MaxLength = 0;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(354, 46);
            this.txtDescripcion.SoloLectura = false;
            this.txtDescripcion.TabIndex = 0;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDescripcion.Valor = "";
            // 
            // txtUnidades
            // 
            this.txtUnidades.AutoHideBorder = false;
            this.txtUnidades.BackColor = System.Drawing.SystemColors.Window;
            this.txtUnidades.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtUnidades.ColumnasQueOcupa = 0;
            this.txtUnidades.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtUnidades.Etiqueta = "Uds.";
            this.txtUnidades.FilasQueOcupa = 0;
            this.txtUnidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUnidades.Location = new System.Drawing.Point(455, 5);
            this.txtUnidades.MaxLength = 0;
            this.txtUnidades.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtUnidades.Name = "txtUnidades";
            this.txtUnidades.Size = new System.Drawing.Size(50, 46);
            this.txtUnidades.SoloLectura = false;
            this.txtUnidades.TabIndex = 1;
            this.txtUnidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.txtUnidades.Valor = null;
            // 
            // txtPrecioUnitario
            // 
            this.txtPrecioUnitario.AutoHideBorder = false;
            this.txtPrecioUnitario.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecioUnitario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPrecioUnitario.ColumnasQueOcupa = 0;
            this.txtPrecioUnitario.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtPrecioUnitario.Etiqueta = "Precio Ud.";
            this.txtPrecioUnitario.FilasQueOcupa = 0;
            this.txtPrecioUnitario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecioUnitario.Location = new System.Drawing.Point(505, 5);
            this.txtPrecioUnitario.MaxLength = 0;
            this.txtPrecioUnitario.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPrecioUnitario.Name = "txtPrecioUnitario";
            this.txtPrecioUnitario.Size = new System.Drawing.Size(70, 46);
            this.txtPrecioUnitario.SoloLectura = false;
            this.txtPrecioUnitario.TabIndex = 2;
            this.txtPrecioUnitario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Moneda;
            this.txtPrecioUnitario.Valor = "";
            // 
            // txtImporte
            // 
            this.txtImporte.AutoHideBorder = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporte.ColumnasQueOcupa = 0;
            this.txtImporte.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtImporte.Etiqueta = "Importe";
            this.txtImporte.FilasQueOcupa = 0;
            this.txtImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(575, 5);
            this.txtImporte.MaxLength = 0;
            this.txtImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(120, 46);
            this.txtImporte.SoloLectura = false;
            this.txtImporte.TabIndex = 3;
            this.txtImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Moneda;
            this.txtImporte.Valor = "";
            // 
            // pnlFila2
            // 
            this.pnlFila2.Controls.Add(this.cbFrecuencia);
            this.pnlFila2.Controls.Add(this.cbFormaCobro);
            this.pnlFila2.Controls.Add(this.dtFechaAlta);
            this.pnlFila2.Controls.Add(this.dtFechaVencimiento);
            this.pnlFila2.Controls.Add(this.dtFechaBaja);
            this.pnlFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila2.Location = new System.Drawing.Point(0, 56);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.Padding = new System.Windows.Forms.Padding(5);
            this.pnlFila2.Size = new System.Drawing.Size(700, 56);
            this.pnlFila2.TabIndex = 1;
            // 
            // cbFrecuencia
            // 
            this.cbFrecuencia.AutoHideBorder = false;
            this.cbFrecuencia.BackColor = System.Drawing.SystemColors.Window;
            this.cbFrecuencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbFrecuencia.ColumnasQueOcupa = 0;
            this.cbFrecuencia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFrecuencia.Etiqueta = "Frecuencia";
            this.cbFrecuencia.FilasQueOcupa = 0;
            this.cbFrecuencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbFrecuencia.Location = new System.Drawing.Point(145, 5);
            this.cbFrecuencia.MaxLength = 0;
            this.cbFrecuencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbFrecuencia.Name = "cbFrecuencia";
            this.cbFrecuencia.Size = new System.Drawing.Size(160, 46);
            this.cbFrecuencia.SoloLectura = false;
            this.cbFrecuencia.TabIndex = 1;
            this.cbFrecuencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbFrecuencia.Valor = "";
            // 
            // cbFormaCobro
            // 
            this.cbFormaCobro.AutoHideBorder = false;
            this.cbFormaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.cbFormaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbFormaCobro.ColumnasQueOcupa = 0;
            this.cbFormaCobro.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbFormaCobro.Etiqueta = "Forma Cobro";
            this.cbFormaCobro.FilasQueOcupa = 0;
            this.cbFormaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbFormaCobro.Location = new System.Drawing.Point(305, 5);
            this.cbFormaCobro.MaxLength = 0;
            this.cbFormaCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbFormaCobro.Name = "cbFormaCobro";
            this.cbFormaCobro.Size = new System.Drawing.Size(150, 46);
            this.cbFormaCobro.SoloLectura = false;
            this.cbFormaCobro.TabIndex = 2;
            this.cbFormaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbFormaCobro.Valor = "";
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.AutoHideBorder = false;
            this.dtFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaAlta.ColumnasQueOcupa = 0;
            this.dtFechaAlta.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtFechaAlta.Etiqueta = "Fecha Alta";
            this.dtFechaAlta.FilasQueOcupa = 0;
            this.dtFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaAlta.Location = new System.Drawing.Point(5, 5);
            this.dtFechaAlta.MaxLength = 0;
            this.dtFechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Size = new System.Drawing.Size(140, 46);
            this.dtFechaAlta.SoloLectura = false;
            this.dtFechaAlta.TabIndex = 0;
            this.dtFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaAlta.Valor = null;
            // 
            // dtFechaVencimiento
            // 
            this.dtFechaVencimiento.AutoHideBorder = false;
            this.dtFechaVencimiento.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaVencimiento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaVencimiento.ColumnasQueOcupa = 0;
            this.dtFechaVencimiento.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtFechaVencimiento.Etiqueta = "Próximo Vencimiento";
            this.dtFechaVencimiento.FilasQueOcupa = 0;
            this.dtFechaVencimiento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaVencimiento.Location = new System.Drawing.Point(455, 5);
            this.dtFechaVencimiento.MaxLength = 0;
            this.dtFechaVencimiento.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaVencimiento.Name = "dtFechaVencimiento";
            this.dtFechaVencimiento.Size = new System.Drawing.Size(120, 46);
            this.dtFechaVencimiento.SoloLectura = false;
            this.dtFechaVencimiento.TabIndex = 3;
            this.dtFechaVencimiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaVencimiento.Valor = null;
            // 
            // dtFechaBaja
            // 
            this.dtFechaBaja.AutoHideBorder = false;
            this.dtFechaBaja.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaBaja.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaBaja.ColumnasQueOcupa = 0;
            this.dtFechaBaja.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtFechaBaja.Etiqueta = "Fecha Baja";
            this.dtFechaBaja.FilasQueOcupa = 0;
            this.dtFechaBaja.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaBaja.Location = new System.Drawing.Point(575, 5);
            this.dtFechaBaja.MaxLength = 0;
            this.dtFechaBaja.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaBaja.Name = "dtFechaBaja";
            this.dtFechaBaja.Size = new System.Drawing.Size(120, 46);
            this.dtFechaBaja.SoloLectura = false;
            this.dtFechaBaja.TabIndex = 4;
            this.dtFechaBaja.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaBaja.Valor = null;
            // 
            // mnTxtUsuario
            // 
            this.mnTxtUsuario.AutoHideBorder = false;
            this.mnTxtUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtUsuario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTxtUsuario.ColumnasQueOcupa = 0;
            this.mnTxtUsuario.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnTxtUsuario.Etiqueta = "Usuario";
            this.mnTxtUsuario.FilasQueOcupa = 0;
            this.mnTxtUsuario.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnTxtUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtUsuario.Location = new System.Drawing.Point(359, 5);
            this.mnTxtUsuario.MaxLength = 0;
            this.mnTxtUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtUsuario.Name = "mnTxtUsuario";
            this.mnTxtUsuario.Size = new System.Drawing.Size(96, 46);
            this.mnTxtUsuario.SoloLectura = true;
            this.mnTxtUsuario.TabIndex = 24;
            this.mnTxtUsuario.TabStop = false;
            this.mnTxtUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTxtUsuario.Valor = "DESPACHO";
            // 
            // pnlDatosServicioCli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlFila2);
            this.Controls.Add(this.pnlFila1);
            this.Name = "pnlDatosServicioCli";
            this.Size = new System.Drawing.Size(700, 112);
            this.pnlFila1.ResumeLayout(false);
            this.pnlFila2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFila1;
        private Controles.MNCampo txtDescripcion;
        private Controles.MNCampo txtImporte;
        private Controles.MNCampo cbFormaCobro;
        private System.Windows.Forms.Panel pnlFila2;
        private Controles.MNCampo dtFechaVencimiento;
        private Controles.MNCampo dtFechaBaja;
        private Controles.MNCampo cbFrecuencia;
        private Controles.MNCampo dtFechaAlta;
        private Controles.MNCampo txtUnidades;
        private Controles.MNCampo txtPrecioUnitario;
        private Controles.MNCampo mnTxtUsuario;
    }
}
