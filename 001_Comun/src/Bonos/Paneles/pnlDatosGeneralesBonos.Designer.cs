namespace Comun.Bonos.Paneles
{
    partial class pnlDatosGeneralesBonos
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
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlRecarga = new System.Windows.Forms.Panel();
            this.pnlTipos = new System.Windows.Forms.Panel();
            this.comision = new Controles.MNCampo();
            this.saldoRecarga = new Controles.MNCampo();
            this.duracionRecarga = new Controles.MNCampo();
            this.unidadesRecarga = new Controles.MNCampo();
            this.recargable = new Controles.MNCampo();
            this.icodusu = new Controles.MNCampo();
            this.cboEstado = new Controles.MNCampo();
            this.total = new Controles.MNCampo();
            this.descuento = new Controles.MNCampo();
            this.Importe = new Controles.MNCampo();
            this.FechaCaducidad = new Controles.MNCampo();
            this.saldo = new Controles.MNCampo();
            this.duracion = new Controles.MNCampo();
            this.unidades = new Controles.MNCampo();
            this.cboTipoBono = new Controles.MNCampo();
            this.Referencia = new Controles.MNCampo();
            this.NumBono = new Controles.MNCampo();
            this.FechaAlta = new Controles.MNCampo();
            this.btnBonoPredef = new Controles.IxraLix.DaltaVia_WinForms();
            this.Descripcion = new Controles.MNCampo();
            this.pnlContenido.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlRecarga.SuspendLayout();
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
            this.pnlContenido.Size = new System.Drawing.Size(805, 200);
            this.pnlContenido.TabIndex = 289;
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.comision);
            this.pnlDatos.Controls.Add(this.pnlRecarga);
            this.pnlDatos.Controls.Add(this.recargable);
            this.pnlDatos.Controls.Add(this.icodusu);
            this.pnlDatos.Controls.Add(this.cboEstado);
            this.pnlDatos.Controls.Add(this.total);
            this.pnlDatos.Controls.Add(this.descuento);
            this.pnlDatos.Controls.Add(this.Importe);
            this.pnlDatos.Controls.Add(this.FechaCaducidad);
            this.pnlDatos.Controls.Add(this.pnlTipos);
            this.pnlDatos.Controls.Add(this.cboTipoBono);
            this.pnlDatos.Controls.Add(this.Referencia);
            this.pnlDatos.Controls.Add(this.NumBono);
            this.pnlDatos.Controls.Add(this.FechaAlta);
            this.pnlDatos.Controls.Add(this.btnBonoPredef);
            this.pnlDatos.Controls.Add(this.Descripcion);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(805, 200);
            this.pnlDatos.TabIndex = 290;
            // 
            // pnlRecarga
            // 
            this.pnlRecarga.Controls.Add(this.saldoRecarga);
            this.pnlRecarga.Controls.Add(this.duracionRecarga);
            this.pnlRecarga.Controls.Add(this.unidadesRecarga);
            this.pnlRecarga.Location = new System.Drawing.Point(674, 121);
            this.pnlRecarga.Name = "pnlRecarga";
            this.pnlRecarga.Size = new System.Drawing.Size(116, 54);
            this.pnlRecarga.TabIndex = 15;
            this.pnlRecarga.TabStop = true;
            // 
            // pnlTipos
            // 
            this.pnlTipos.Controls.Add(this.saldo);
            this.pnlTipos.Controls.Add(this.duracion);
            this.pnlTipos.Controls.Add(this.unidades);
            this.pnlTipos.Location = new System.Drawing.Point(192, 68);
            this.pnlTipos.Name = "pnlTipos";
            this.pnlTipos.Size = new System.Drawing.Size(119, 54);
            this.pnlTipos.TabIndex = 6;
            this.pnlTipos.TabStop = true;
            // 
            // comision
            // 
            this.comision.BackColor = System.Drawing.SystemColors.Window;
            this.comision.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.comision.ColumnasQueOcupa = 1;
            this.comision.Decimales = 2;
            this.comision.Etiqueta = "Comisión";
            this.comision.FilasQueOcupa = 0;
            this.comision.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.comision.Location = new System.Drawing.Point(438, 122);
            this.comision.MaxLength = 0;
            this.comision.MinimumSize = new System.Drawing.Size(0, 45);
            this.comision.Name = "comision";
            this.comision.Size = new System.Drawing.Size(112, 46);
            this.comision.SoloLectura = false;
            this.comision.TabIndex = 13;
            this.comision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.comision.Valor = null;
            // 
            // saldoRecarga
            // 
            this.saldoRecarga.BackColor = System.Drawing.SystemColors.Window;
            this.saldoRecarga.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.saldoRecarga.ColumnasQueOcupa = 1;
            this.saldoRecarga.Dock = System.Windows.Forms.DockStyle.Left;
            this.saldoRecarga.Etiqueta = "Saldo Recarga";
            this.saldoRecarga.FilasQueOcupa = 0;
            this.saldoRecarga.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.saldoRecarga.Location = new System.Drawing.Point(224, 0);
            this.saldoRecarga.MaxLength = 0;
            this.saldoRecarga.MinimumSize = new System.Drawing.Size(0, 45);
            this.saldoRecarga.Name = "saldoRecarga";
            this.saldoRecarga.Size = new System.Drawing.Size(112, 54);
            this.saldoRecarga.SoloLectura = false;
            this.saldoRecarga.TabIndex = 14;
            this.saldoRecarga.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.saldoRecarga.Valor = "";
            // 
            // duracionRecarga
            // 
            this.duracionRecarga.BackColor = System.Drawing.SystemColors.Window;
            this.duracionRecarga.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.duracionRecarga.ColumnasQueOcupa = 1;
            this.duracionRecarga.Decimales = 2;
            this.duracionRecarga.Dock = System.Windows.Forms.DockStyle.Left;
            this.duracionRecarga.Etiqueta = "Tiempo Recarga";
            this.duracionRecarga.FilasQueOcupa = 0;
            this.duracionRecarga.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.duracionRecarga.Location = new System.Drawing.Point(112, 0);
            this.duracionRecarga.MaxLength = 0;
            this.duracionRecarga.MinimumSize = new System.Drawing.Size(0, 45);
            this.duracionRecarga.Name = "duracionRecarga";
            this.duracionRecarga.Size = new System.Drawing.Size(112, 54);
            this.duracionRecarga.SoloLectura = false;
            this.duracionRecarga.TabIndex = 3;
            this.duracionRecarga.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.duracionRecarga.Valor = 0;
            // 
            // unidadesRecarga
            // 
            this.unidadesRecarga.BackColor = System.Drawing.SystemColors.Window;
            this.unidadesRecarga.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.unidadesRecarga.ColumnasQueOcupa = 1;
            this.unidadesRecarga.Dock = System.Windows.Forms.DockStyle.Left;
            this.unidadesRecarga.Etiqueta = "Unidades Recarga";
            this.unidadesRecarga.FilasQueOcupa = 0;
            this.unidadesRecarga.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.unidadesRecarga.Location = new System.Drawing.Point(0, 0);
            this.unidadesRecarga.MaxLength = 0;
            this.unidadesRecarga.MinimumSize = new System.Drawing.Size(0, 45);
            this.unidadesRecarga.Name = "unidadesRecarga";
            this.unidadesRecarga.Size = new System.Drawing.Size(112, 54);
            this.unidadesRecarga.SoloLectura = false;
            this.unidadesRecarga.TabIndex = 0;
            this.unidadesRecarga.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroEntero;
            this.unidadesRecarga.Valor = null;
            // 
            // recargable
            // 
            this.recargable.BackColor = System.Drawing.SystemColors.Window;
            this.recargable.CambiarUbicacionEtiqueta = true;
            this.recargable.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.recargable.ColumnasQueOcupa = 0;
            this.recargable.Etiqueta = "Recargable";
            this.recargable.FilasQueOcupa = 0;
            this.recargable.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.recargable.LeftLabel = 20;
            this.recargable.Location = new System.Drawing.Point(563, 122);
            this.recargable.MaxLength = 0;
            this.recargable.MinimumSize = new System.Drawing.Size(0, 43);
            this.recargable.Name = "recargable";
            this.recargable.Size = new System.Drawing.Size(97, 43);
            this.recargable.SoloLectura = false;
            this.recargable.TabIndex = 14;
            this.recargable.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.recargable.TopLabel = 20;
            this.recargable.Valor = false;
            // 
            // icodusu
            // 
            this.icodusu.BackColor = System.Drawing.SystemColors.Window;
            this.icodusu.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.icodusu.ColumnasQueOcupa = 2;
            this.icodusu.Etiqueta = "Usuario";
            this.icodusu.FilasQueOcupa = 0;
            this.icodusu.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.icodusu.Location = new System.Drawing.Point(16, 122);
            this.icodusu.MaxLength = 0;
            this.icodusu.MinimumSize = new System.Drawing.Size(0, 45);
            this.icodusu.Name = "icodusu";
            this.icodusu.Size = new System.Drawing.Size(293, 46);
            this.icodusu.SoloLectura = true;
            this.icodusu.TabIndex = 11;
            this.icodusu.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.icodusu.Valor = "";
            // 
            // cboEstado
            // 
            this.cboEstado.BackColor = System.Drawing.SystemColors.Window;
            this.cboEstado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cboEstado.ColumnasQueOcupa = 1;
            this.cboEstado.Etiqueta = "Estado";
            this.cboEstado.FilasQueOcupa = 0;
            this.cboEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cboEstado.Location = new System.Drawing.Point(315, 122);
            this.cboEstado.MaxLength = 0;
            this.cboEstado.MinimumSize = new System.Drawing.Size(0, 45);
            this.cboEstado.Name = "cboEstado";
            this.cboEstado.Size = new System.Drawing.Size(117, 46);
            this.cboEstado.SoloLectura = false;
            this.cboEstado.TabIndex = 12;
            this.cboEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cboEstado.Valor = "";
            // 
            // total
            // 
            this.total.BackColor = System.Drawing.SystemColors.Window;
            this.total.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.total.ColumnasQueOcupa = 1;
            this.total.Decimales = 2;
            this.total.Enabled = false;
            this.total.Etiqueta = "Importe";
            this.total.FilasQueOcupa = 0;
            this.total.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.total.Location = new System.Drawing.Point(674, 68);
            this.total.MaxLength = 0;
            this.total.MinimumSize = new System.Drawing.Size(0, 45);
            this.total.Name = "total";
            this.total.Size = new System.Drawing.Size(112, 46);
            this.total.SoloLectura = false;
            this.total.TabIndex = 10;
            this.total.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.total.Valor = "";
            // 
            // descuento
            // 
            this.descuento.BackColor = System.Drawing.SystemColors.Window;
            this.descuento.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.descuento.ColumnasQueOcupa = 1;
            this.descuento.Etiqueta = "% Descuento";
            this.descuento.FilasQueOcupa = 0;
            this.descuento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descuento.Location = new System.Drawing.Point(556, 68);
            this.descuento.MaxLength = 0;
            this.descuento.MinimumSize = new System.Drawing.Size(0, 45);
            this.descuento.Name = "descuento";
            this.descuento.Size = new System.Drawing.Size(112, 46);
            this.descuento.SoloLectura = false;
            this.descuento.TabIndex = 9;
            this.descuento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.descuento.Valor = null;
            // 
            // Importe
            // 
            this.Importe.BackColor = System.Drawing.SystemColors.Window;
            this.Importe.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.Importe.ColumnasQueOcupa = 1;
            this.Importe.Decimales = 2;
            this.Importe.Etiqueta = "Precio";
            this.Importe.FilasQueOcupa = 0;
            this.Importe.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Importe.Location = new System.Drawing.Point(438, 67);
            this.Importe.MaxLength = 0;
            this.Importe.MinimumSize = new System.Drawing.Size(0, 45);
            this.Importe.Name = "Importe";
            this.Importe.Size = new System.Drawing.Size(112, 46);
            this.Importe.SoloLectura = false;
            this.Importe.TabIndex = 8;
            this.Importe.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.Importe.Valor = "";
            // 
            // FechaCaducidad
            // 
            this.FechaCaducidad.BackColor = System.Drawing.SystemColors.Window;
            this.FechaCaducidad.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.FechaCaducidad.ColumnasQueOcupa = 0;
            this.FechaCaducidad.Etiqueta = "Fecha de Caducidad";
            this.FechaCaducidad.FilasQueOcupa = 0;
            this.FechaCaducidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FechaCaducidad.Location = new System.Drawing.Point(315, 68);
            this.FechaCaducidad.MaxLength = 0;
            this.FechaCaducidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.FechaCaducidad.Name = "FechaCaducidad";
            this.FechaCaducidad.Size = new System.Drawing.Size(117, 46);
            this.FechaCaducidad.SoloLectura = false;
            this.FechaCaducidad.TabIndex = 7;
            this.FechaCaducidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.FechaCaducidad.Valor = null;
            // 
            // saldo
            // 
            this.saldo.BackColor = System.Drawing.SystemColors.Window;
            this.saldo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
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
            this.saldo.TabIndex = 14;
            this.saldo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.saldo.Valor = "";
            // 
            // duracion
            // 
            this.duracion.BackColor = System.Drawing.SystemColors.Window;
            this.duracion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.duracion.ColumnasQueOcupa = 1;
            this.duracion.Decimales = 2;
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
            this.unidades.Color = System.Drawing.Color.FromArgb(33, 33, 33);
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
            this.unidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroEntero;
            this.unidades.Valor = null;
            // 
            // cboTipoBono
            // 
            this.cboTipoBono.BackColor = System.Drawing.SystemColors.Window;
            this.cboTipoBono.Color = System.Drawing.Color.FromArgb(33, 33, 33);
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
            this.cboTipoBono.TabIndex = 5;
            this.cboTipoBono.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cboTipoBono.Valor = "";
            // 
            // Referencia
            // 
            this.Referencia.BackColor = System.Drawing.SystemColors.Window;
            this.Referencia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.Referencia.ColumnasQueOcupa = 1;
            this.Referencia.Etiqueta = "Referencia";
            this.Referencia.FilasQueOcupa = 0;
            this.Referencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Referencia.Location = new System.Drawing.Point(315, 13);
            this.Referencia.MaxLength = 0;
            this.Referencia.MinimumSize = new System.Drawing.Size(0, 45);
            this.Referencia.Name = "Referencia";
            this.Referencia.Size = new System.Drawing.Size(117, 46);
            this.Referencia.SoloLectura = false;
            this.Referencia.TabIndex = 2;
            this.Referencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.Referencia.Valor = "";
            // 
            // NumBono
            // 
            this.NumBono.BackColor = System.Drawing.SystemColors.Window;
            this.NumBono.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.NumBono.ColumnasQueOcupa = 1;
            this.NumBono.Etiqueta = "Núm Bono";
            this.NumBono.FilasQueOcupa = 0;
            this.NumBono.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.NumBono.Location = new System.Drawing.Point(192, 13);
            this.NumBono.MaxLength = 0;
            this.NumBono.MinimumSize = new System.Drawing.Size(0, 45);
            this.NumBono.Name = "NumBono";
            this.NumBono.Size = new System.Drawing.Size(117, 46);
            this.NumBono.SoloLectura = false;
            this.NumBono.TabIndex = 1;
            this.NumBono.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.NumBono.Valor = "";
            // 
            // FechaAlta
            // 
            this.FechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.FechaAlta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.FechaAlta.ColumnasQueOcupa = 0;
            this.FechaAlta.Etiqueta = "Fecha de Alta";
            this.FechaAlta.FilasQueOcupa = 0;
            this.FechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FechaAlta.Location = new System.Drawing.Point(16, 13);
            this.FechaAlta.MaxLength = 0;
            this.FechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.FechaAlta.Name = "FechaAlta";
            this.FechaAlta.Size = new System.Drawing.Size(170, 46);
            this.FechaAlta.SoloLectura = false;
            this.FechaAlta.TabIndex = 0;
            this.FechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.FechaAlta.Valor = null;
            // 
            // btnBonoPredef
            // 
            this.btnBonoPredef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBonoPredef.BackColor = System.Drawing.Color.White;
            this.btnBonoPredef.BackgroundImage = global::Comun.Properties.Resources.opciones;
            this.btnBonoPredef.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBonoPredef.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Icono;
            this.btnBonoPredef.FlatAppearance.BorderSize = 0;
            this.btnBonoPredef.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBonoPredef.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnBonoPredef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBonoPredef.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBonoPredef.ForeColor = System.Drawing.Color.White;
            this.btnBonoPredef.Location = new System.Drawing.Point(768, 31);
            this.btnBonoPredef.Name = "btnBonoPredef";
            this.btnBonoPredef.Size = new System.Drawing.Size(24, 24);
            this.btnBonoPredef.TabIndex = 4;
            this.btnBonoPredef.UseVisualStyleBackColor = false;
            // 
            // Descripcion
            // 
            this.Descripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Descripcion.BackColor = System.Drawing.SystemColors.Window;
            this.Descripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.Descripcion.ColumnasQueOcupa = 1;
            this.Descripcion.Etiqueta = "Descripción";
            this.Descripcion.FilasQueOcupa = 0;
            this.Descripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Descripcion.Location = new System.Drawing.Point(438, 13);
            this.Descripcion.MaxLength = 0;
            this.Descripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.Size = new System.Drawing.Size(324, 46);
            this.Descripcion.SoloLectura = false;
            this.Descripcion.TabIndex = 3;
            this.Descripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado;
            this.Descripcion.Valor = "";
            // 
            // pnlDatosGeneralesBonos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenido);
            this.Name = "pnlDatosGeneralesBonos";
            this.Size = new System.Drawing.Size(805, 200);
            this.pnlContenido.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlRecarga.ResumeLayout(false);
            this.pnlTipos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlDatos;
        private Controles.MNCampo Descripcion;
        private Controles.MNCampo Referencia;
        private Controles.MNCampo NumBono;
        private Controles.MNCampo FechaAlta;
        private System.Windows.Forms.Panel pnlTipos;
        private Controles.MNCampo unidades;
        private Controles.MNCampo cboTipoBono;
        private Controles.MNCampo FechaCaducidad;
        private Controles.MNCampo total;
        private Controles.MNCampo descuento;
        private Controles.MNCampo Importe;
        private Controles.MNCampo cboEstado;
        private Controles.MNCampo icodusu;
        private Controles.MNCampo duracion;
        private Controles.MNCampo saldo;
        private Controles.MNCampo recargable;
        private System.Windows.Forms.Panel pnlRecarga;
        private Controles.MNCampo saldoRecarga;
        private Controles.MNCampo duracionRecarga;
        private Controles.MNCampo unidadesRecarga;
        private Controles.MNCampo comision;
        private Controles.IxraLix.DaltaVia_WinForms btnBonoPredef;
    }
}
