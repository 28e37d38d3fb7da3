namespace Comun.Bonos.Paneles { partial class pnlDatosGeneralesBonosPredef{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
 
	#region Component Designer generated code 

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.comision = new Controles.MNCampo();
            this.recargable = new Controles.MNCampo();
            this.total = new Controles.MNCampo();
            this.descuento = new Controles.MNCampo();
            this.Importe = new Controles.MNCampo();
            this.pnlTipos = new System.Windows.Forms.Panel();
            this.saldo = new Controles.MNCampo();
            this.duracion = new Controles.MNCampo();
            this.unidades = new Controles.MNCampo();
            this.cboTipoBono = new Controles.MNCampo();
            this.Descripcion = new Controles.MNCampo();
            this.Referencia = new Controles.MNCampo();
            this.descatalogado = new Controles.MNCampo();
            this.pnlContenido.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlTipos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlDatos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(899, 132);
            this.pnlContenido.TabIndex = 289;
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.descatalogado);
            this.pnlDatos.Controls.Add(this.comision);
            this.pnlDatos.Controls.Add(this.recargable);
            this.pnlDatos.Controls.Add(this.total);
            this.pnlDatos.Controls.Add(this.descuento);
            this.pnlDatos.Controls.Add(this.Importe);
            this.pnlDatos.Controls.Add(this.pnlTipos);
            this.pnlDatos.Controls.Add(this.cboTipoBono);
            this.pnlDatos.Controls.Add(this.Descripcion);
            this.pnlDatos.Controls.Add(this.Referencia);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(899, 132);
            this.pnlDatos.TabIndex = 0;
            // 
            // comision
            // 
            this.comision.BackColor = System.Drawing.SystemColors.Window;
            this.comision.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.comision.ColumnasQueOcupa = 1;
            this.comision.Decimales = ((short)(2));
            this.comision.Etiqueta = "Comisión";
            this.comision.FilasQueOcupa = 0;
            this.comision.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.comision.Location = new System.Drawing.Point(668, 68);
            this.comision.MaxLength = 0;
            this.comision.MinimumSize = new System.Drawing.Size(0, 45);
            this.comision.Name = "comision";
            this.comision.Size = new System.Drawing.Size(112, 46);
            this.comision.SoloLectura = false;
            this.comision.TabIndex = 8;
            this.comision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.comision.Valor = null;
            // 
            // recargable
            // 
            this.recargable.BackColor = System.Drawing.SystemColors.Window;
            this.recargable.CambiarUbicacionEtiqueta = true;
            this.recargable.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.recargable.ColumnasQueOcupa = 0;
            this.recargable.Etiqueta = "Recargable";
            this.recargable.FilasQueOcupa = 0;
            this.recargable.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.recargable.LeftLabel = 20;
            this.recargable.Location = new System.Drawing.Point(786, 67);
            this.recargable.MaxLength = 0;
            this.recargable.MinimumSize = new System.Drawing.Size(0, 43);
            this.recargable.Name = "recargable";
            this.recargable.Size = new System.Drawing.Size(92, 46);
            this.recargable.SoloLectura = false;
            this.recargable.TabIndex = 9;
            this.recargable.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Boolean;
            this.recargable.TopLabel = 20;
            this.recargable.Valor = false;
            // 
            // total
            // 
            this.total.BackColor = System.Drawing.SystemColors.Window;
            this.total.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.total.ColumnasQueOcupa = 1;
            this.total.Decimales = ((short)(2));
            this.total.Enabled = false;
            this.total.Etiqueta = "Importe";
            this.total.FilasQueOcupa = 0;
            this.total.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.total.Location = new System.Drawing.Point(550, 68);
            this.total.MaxLength = 0;
            this.total.MinimumSize = new System.Drawing.Size(0, 45);
            this.total.Name = "total";
            this.total.Size = new System.Drawing.Size(112, 46);
            this.total.SoloLectura = false;
            this.total.TabIndex = 7;
            this.total.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MDecimal;
            this.total.Valor = "";
            // 
            // descuento
            // 
            this.descuento.BackColor = System.Drawing.SystemColors.Window;
            this.descuento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.descuento.ColumnasQueOcupa = 1;
            this.descuento.Etiqueta = "% Descuento";
            this.descuento.FilasQueOcupa = 0;
            this.descuento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descuento.Location = new System.Drawing.Point(432, 68);
            this.descuento.MaxLength = 0;
            this.descuento.MinimumSize = new System.Drawing.Size(0, 45);
            this.descuento.Name = "descuento";
            this.descuento.Size = new System.Drawing.Size(112, 46);
            this.descuento.SoloLectura = false;
            this.descuento.TabIndex = 6;
            this.descuento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.descuento.Valor = null;
            // 
            // Importe
            // 
            this.Importe.BackColor = System.Drawing.SystemColors.Window;
            this.Importe.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.Importe.ColumnasQueOcupa = 1;
            this.Importe.Decimales = ((short)(2));
            this.Importe.Etiqueta = "Precio";
            this.Importe.FilasQueOcupa = 0;
            this.Importe.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Importe.Location = new System.Drawing.Point(314, 67);
            this.Importe.MaxLength = 0;
            this.Importe.MinimumSize = new System.Drawing.Size(0, 45);
            this.Importe.Name = "Importe";
            this.Importe.Size = new System.Drawing.Size(112, 46);
            this.Importe.SoloLectura = false;
            this.Importe.TabIndex = 5;
            this.Importe.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MDecimal;
            this.Importe.Valor = "";
            // 
            // pnlTipos
            // 
            this.pnlTipos.Controls.Add(this.saldo);
            this.pnlTipos.Controls.Add(this.duracion);
            this.pnlTipos.Controls.Add(this.unidades);
            this.pnlTipos.Location = new System.Drawing.Point(192, 68);
            this.pnlTipos.Name = "pnlTipos";
            this.pnlTipos.Size = new System.Drawing.Size(119, 54);
            this.pnlTipos.TabIndex = 4;
            this.pnlTipos.TabStop = true;
            // 
            // saldo
            // 
            this.saldo.BackColor = System.Drawing.SystemColors.Window;
            this.saldo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.saldo.ColumnasQueOcupa = 1;
            this.saldo.Dock = System.Windows.Forms.DockStyle.Left;
            this.saldo.Etiqueta = "Saldo";
            this.saldo.FilasQueOcupa = 0;
            this.saldo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.saldo.Location = new System.Drawing.Point(234, 0);
            this.saldo.MaxLength = 0;
            this.saldo.MinimumSize = new System.Drawing.Size(0, 45);
            this.saldo.Name = "saldo";
            this.saldo.Size = new System.Drawing.Size(117, 54);
            this.saldo.SoloLectura = false;
            this.saldo.TabIndex = 1;
            this.saldo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MDecimal;
            this.saldo.Valor = "";
            // 
            // duracion
            // 
            this.duracion.BackColor = System.Drawing.SystemColors.Window;
            this.duracion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.duracion.ColumnasQueOcupa = 1;
            this.duracion.Decimales = ((short)(2));
            this.duracion.Dock = System.Windows.Forms.DockStyle.Left;
            this.duracion.Etiqueta = "Tiempo Total";
            this.duracion.FilasQueOcupa = 0;
            this.duracion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.duracion.Location = new System.Drawing.Point(117, 0);
            this.duracion.MaxLength = 0;
            this.duracion.MinimumSize = new System.Drawing.Size(0, 45);
            this.duracion.Name = "duracion";
            this.duracion.Size = new System.Drawing.Size(117, 54);
            this.duracion.SoloLectura = false;
            this.duracion.TabIndex = 3;
            this.duracion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.duracion.Valor = 0;
            // 
            // unidades
            // 
            this.unidades.BackColor = System.Drawing.SystemColors.Window;
            this.unidades.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.unidades.ColumnasQueOcupa = 1;
            this.unidades.Dock = System.Windows.Forms.DockStyle.Left;
            this.unidades.Etiqueta = "Unidades";
            this.unidades.FilasQueOcupa = 0;
            this.unidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.unidades.Location = new System.Drawing.Point(0, 0);
            this.unidades.MaxLength = 0;
            this.unidades.MinimumSize = new System.Drawing.Size(0, 45);
            this.unidades.Name = "unidades";
            this.unidades.Size = new System.Drawing.Size(117, 54);
            this.unidades.SoloLectura = false;
            this.unidades.TabIndex = 0;
            this.unidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.unidades.Valor = null;
            // 
            // cboTipoBono
            // 
            this.cboTipoBono.BackColor = System.Drawing.SystemColors.Window;
            this.cboTipoBono.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cboTipoBono.ColumnasQueOcupa = 1;
            this.cboTipoBono.Etiqueta = "Tipo Bono";
            this.cboTipoBono.FilasQueOcupa = 0;
            this.cboTipoBono.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cboTipoBono.Location = new System.Drawing.Point(16, 68);
            this.cboTipoBono.MaxLength = 0;
            this.cboTipoBono.MinimumSize = new System.Drawing.Size(0, 45);
            this.cboTipoBono.Name = "cboTipoBono";
            this.cboTipoBono.Size = new System.Drawing.Size(170, 46);
            this.cboTipoBono.SoloLectura = true;
            this.cboTipoBono.TabIndex = 3;
            this.cboTipoBono.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cboTipoBono.Valor = "";
            // 
            // Descripcion
            // 
            this.Descripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Descripcion.BackColor = System.Drawing.SystemColors.Window;
            this.Descripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.Descripcion.ColumnasQueOcupa = 1;
            this.Descripcion.Etiqueta = "Descripción";
            this.Descripcion.FilasQueOcupa = 0;
            this.Descripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Descripcion.Location = new System.Drawing.Point(192, 13);
            this.Descripcion.MaxLength = 0;
            this.Descripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.Size = new System.Drawing.Size(588, 46);
            this.Descripcion.SoloLectura = false;
            this.Descripcion.TabIndex = 1;
            this.Descripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.Descripcion.Valor = "";
            // 
            // Referencia
            // 
            this.Referencia.BackColor = System.Drawing.SystemColors.Window;
            this.Referencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.Referencia.ColumnasQueOcupa = 1;
            this.Referencia.Etiqueta = "Referencia";
            this.Referencia.FilasQueOcupa = 0;
            this.Referencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Referencia.Location = new System.Drawing.Point(16, 13);
            this.Referencia.MaxLength = 0;
            this.Referencia.MinimumSize = new System.Drawing.Size(0, 45);
            this.Referencia.Name = "Referencia";
            this.Referencia.Size = new System.Drawing.Size(170, 46);
            this.Referencia.SoloLectura = false;
            this.Referencia.TabIndex = 0;
            this.Referencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.Referencia.Valor = "";
            // 
            // descatalogado
            // 
            this.descatalogado.BackColor = System.Drawing.SystemColors.Window;
            this.descatalogado.CambiarUbicacionEtiqueta = true;
            this.descatalogado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.descatalogado.ColumnasQueOcupa = 0;
            this.descatalogado.Etiqueta = "Descatalogado";
            this.descatalogado.FilasQueOcupa = 0;
            this.descatalogado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descatalogado.LeftLabel = 20;
            this.descatalogado.Location = new System.Drawing.Point(786, 13);
            this.descatalogado.MaxLength = 0;
            this.descatalogado.MinimumSize = new System.Drawing.Size(0, 43);
            this.descatalogado.Name = "descatalogado";
            this.descatalogado.Size = new System.Drawing.Size(102, 46);
            this.descatalogado.SoloLectura = false;
            this.descatalogado.TabIndex = 2;
            this.descatalogado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Boolean;
            this.descatalogado.TopLabel = 20;
            this.descatalogado.Valor = false;
            // 
            // pnlDatosGeneralesBonosPredef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenido);
            this.Name = "pnlDatosGeneralesBonosPredef";
            this.Size = new System.Drawing.Size(899, 132);
            this.pnlContenido.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlTipos.ResumeLayout(false);
            this.ResumeLayout(false);

        }

	#endregion
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlDatos;
        private Controles.MNCampo Descripcion;
        private Controles.MNCampo Referencia;
        private System.Windows.Forms.Panel pnlTipos;
        private Controles.MNCampo unidades;
        private Controles.MNCampo cboTipoBono;
        private Controles.MNCampo total;
        private Controles.MNCampo descuento;
        private Controles.MNCampo Importe;
        private Controles.MNCampo duracion;
        private Controles.MNCampo saldo;
        private Controles.MNCampo recargable;
        private Controles.MNCampo comision;
        private Controles.MNCampo descatalogado;
    } }
