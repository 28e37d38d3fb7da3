using Controles.IxraLix;

namespace Comun.Comisiones
{
    partial class frmAltaComision
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlComisionista = new MNPanel();
            this.txtComisionista = new Controles.MNCampo();
            this.pnlConcepto = new MNPanel();
            this.txtConcepto = new Controles.MNCampo();
            this.pnlImporte = new MNPanel();
            this.txtTotal = new Controles.MNCampoPersonalizable();
            this.cbIRPF = new Controles.MNCampoPersonalizable();
            this.cbIVA = new Controles.MNCampoPersonalizable();
            this.txtBaseImp = new Controles.MNCampoPersonalizable();
            this.pnlLiquidacion = new MNPanel();
            this.cbEstado = new Controles.MNCampo();
            this.dtLiquidacion = new Controles.MNCampo();
            this.dtFecha = new Controles.MNCampo();
            this.pnlBotones = new MNPanel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new MNPanel();
            this.pnlTipoComision = new MNPanel();
            this.cbTipoComision = new Controles.MNCampo();
            this.pnlAsociar = new MNPanel();
            this.txtAsociar = new Controles.MNCampo();
            this.pnlFormaPago = new MNPanel();
            this.cbFormaCobro = new Controles.MNCampo();
            this.ctaBancoCaja = new Comun.MNSeleccionCuentaContable();
            this.pnlComisionista.SuspendLayout();
            this.pnlConcepto.SuspendLayout();
            this.pnlImporte.SuspendLayout();
            this.pnlLiquidacion.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlTipoComision.SuspendLayout();
            this.pnlAsociar.SuspendLayout();
            this.pnlFormaPago.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlComisionista
            // 
            this.pnlComisionista.Controls.Add(this.txtComisionista);
            this.pnlComisionista.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlComisionista.Location = new System.Drawing.Point(9, 9);
            this.pnlComisionista.Name = "pnlComisionista";
            this.pnlComisionista.Size = new System.Drawing.Size(446, 55);
            this.pnlComisionista.TabIndex = 0;
            // 
            // txtComisionista
            // 
            this.txtComisionista.AutoHideBorder = false;
            this.txtComisionista.BackColor = System.Drawing.SystemColors.Window;
            this.txtComisionista.BotonSeleccion = true;
            this.txtComisionista.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtComisionista.ColumnasQueOcupa = 0;
            this.txtComisionista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtComisionista.Etiqueta = "Comisionista";
            this.txtComisionista.FilasQueOcupa = 0;
            this.txtComisionista.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtComisionista.Location = new System.Drawing.Point(0, 0);
            this.txtComisionista.MaxLength = 0;
            this.txtComisionista.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtComisionista.Name = "txtComisionista";
            this.txtComisionista.Size = new System.Drawing.Size(446, 55);
            this.txtComisionista.SoloLectura = false;
            this.txtComisionista.TabIndex = 1;
            this.txtComisionista.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtComisionista.Valor = "";
            // 
            // pnlConcepto
            // 
            this.pnlConcepto.Controls.Add(this.txtConcepto);
            this.pnlConcepto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConcepto.Location = new System.Drawing.Point(9, 220);
            this.pnlConcepto.Name = "pnlConcepto";
            this.pnlConcepto.Size = new System.Drawing.Size(446, 55);
            this.pnlConcepto.TabIndex = 5;
            // 
            // txtConcepto
            // 
            this.txtConcepto.AutoHideBorder = false;
            this.txtConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.txtConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtConcepto.ColumnasQueOcupa = 0;
            this.txtConcepto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConcepto.Etiqueta = "Concepto";
            this.txtConcepto.FilasQueOcupa = 0;
            this.txtConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtConcepto.Location = new System.Drawing.Point(0, 0);
            this.txtConcepto.MaxLength = 0;
            this.txtConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(446, 55);
            this.txtConcepto.SoloLectura = false;
            this.txtConcepto.TabIndex = 8;
            this.txtConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtConcepto.Valor = "";
            // 
            // pnlImporte
            // 
            this.pnlImporte.BorderColor = System.Drawing.Color.Transparent;
            this.pnlImporte.Controls.Add(this.txtTotal);
            this.pnlImporte.Controls.Add(this.cbIRPF);
            this.pnlImporte.Controls.Add(this.cbIVA);
            this.pnlImporte.Controls.Add(this.txtBaseImp);
            this.pnlImporte.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImporte.Location = new System.Drawing.Point(9, 275);
            this.pnlImporte.Name = "pnlImporte";
            this.pnlImporte.Size = new System.Drawing.Size(446, 55);
            this.pnlImporte.TabIndex = 6;
            // 
            // txtTotal
            // 
            this.txtTotal.AutoHideBorder = false;
            this.txtTotal.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTotal.ColumnasQueOcupa = 0;
            this.txtTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTotal.Enabled = false;
            this.txtTotal.Etiqueta = "Total";
            this.txtTotal.FilasQueOcupa = 0;
            this.txtTotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTotal.IdCampo = null;
            this.txtTotal.Location = new System.Drawing.Point(342, 0);
            this.txtTotal.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.txtTotal.MaxLength = 0;
            this.txtTotal.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Proporcion = 0;
            this.txtTotal.Size = new System.Drawing.Size(104, 55);
            this.txtTotal.SoloLectura = false;
            this.txtTotal.TabIndex = 12;
            this.txtTotal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Dinero;
            this.txtTotal.Valor = "";
            // 
            // cbIRPF
            // 
            this.cbIRPF.AutoHideBorder = false;
            this.cbIRPF.BackColor = System.Drawing.SystemColors.Window;
            this.cbIRPF.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbIRPF.ColumnasQueOcupa = 0;
            this.cbIRPF.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbIRPF.Etiqueta = "IRPF";
            this.cbIRPF.FilasQueOcupa = 0;
            this.cbIRPF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbIRPF.IdCampo = null;
            this.cbIRPF.Location = new System.Drawing.Point(228, 0);
            this.cbIRPF.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.cbIRPF.MaxLength = 0;
            this.cbIRPF.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbIRPF.Name = "cbIRPF";
            this.cbIRPF.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.cbIRPF.Proporcion = 0;
            this.cbIRPF.Size = new System.Drawing.Size(114, 55);
            this.cbIRPF.SoloLectura = false;
            this.cbIRPF.TabIndex = 11;
            this.cbIRPF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbIRPF.Valor = "";
            // 
            // cbIVA
            // 
            this.cbIVA.AutoHideBorder = false;
            this.cbIVA.BackColor = System.Drawing.SystemColors.Window;
            this.cbIVA.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbIVA.ColumnasQueOcupa = 0;
            this.cbIVA.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbIVA.Etiqueta = "IVA";
            this.cbIVA.FilasQueOcupa = 0;
            this.cbIVA.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbIVA.IdCampo = null;
            this.cbIVA.Location = new System.Drawing.Point(114, 0);
            this.cbIVA.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.cbIVA.MaxLength = 0;
            this.cbIVA.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbIVA.Name = "cbIVA";
            this.cbIVA.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.cbIVA.Proporcion = 0;
            this.cbIVA.Size = new System.Drawing.Size(114, 55);
            this.cbIVA.SoloLectura = false;
            this.cbIVA.TabIndex = 10;
            this.cbIVA.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbIVA.Valor = "";
            // 
            // txtBaseImp
            // 
            this.txtBaseImp.AutoHideBorder = false;
            this.txtBaseImp.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaseImp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtBaseImp.ColumnasQueOcupa = 0;
            this.txtBaseImp.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBaseImp.Etiqueta = "Base Imponible";
            this.txtBaseImp.FilasQueOcupa = 0;
            this.txtBaseImp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtBaseImp.IdCampo = null;
            this.txtBaseImp.Location = new System.Drawing.Point(0, 0);
            this.txtBaseImp.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.txtBaseImp.MaxLength = 0;
            this.txtBaseImp.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtBaseImp.Name = "txtBaseImp";
            this.txtBaseImp.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.txtBaseImp.Proporcion = 0;
            this.txtBaseImp.Size = new System.Drawing.Size(114, 55);
            this.txtBaseImp.SoloLectura = false;
            this.txtBaseImp.TabIndex = 9;
            this.txtBaseImp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Dinero;
            this.txtBaseImp.Valor = "";
            // 
            // pnlLiquidacion
            // 
            this.pnlLiquidacion.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLiquidacion.Controls.Add(this.cbEstado);
            this.pnlLiquidacion.Controls.Add(this.dtLiquidacion);
            this.pnlLiquidacion.Controls.Add(this.dtFecha);
            this.pnlLiquidacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLiquidacion.Location = new System.Drawing.Point(9, 64);
            this.pnlLiquidacion.Name = "pnlLiquidacion";
            this.pnlLiquidacion.Size = new System.Drawing.Size(446, 55);
            this.pnlLiquidacion.TabIndex = 1;
            // 
            // cbEstado
            // 
            this.cbEstado.AutoHideBorder = false;
            this.cbEstado.BackColor = System.Drawing.SystemColors.Window;
            this.cbEstado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbEstado.ColumnasQueOcupa = 0;
            this.cbEstado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbEstado.Etiqueta = "Estado";
            this.cbEstado.FilasQueOcupa = 0;
            this.cbEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbEstado.Location = new System.Drawing.Point(140, 0);
            this.cbEstado.MaxLength = 0;
            this.cbEstado.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbEstado.Name = "cbEstado";
            this.cbEstado.Size = new System.Drawing.Size(166, 55);
            this.cbEstado.SoloLectura = false;
            this.cbEstado.TabIndex = 3;
            this.cbEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbEstado.Valor = "";
            // 
            // dtLiquidacion
            // 
            this.dtLiquidacion.AutoHideBorder = false;
            this.dtLiquidacion.BackColor = System.Drawing.SystemColors.Window;
            this.dtLiquidacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtLiquidacion.ColumnasQueOcupa = 0;
            this.dtLiquidacion.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtLiquidacion.Etiqueta = "Fecha Pago";
            this.dtLiquidacion.FilasQueOcupa = 0;
            this.dtLiquidacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtLiquidacion.Location = new System.Drawing.Point(306, 0);
            this.dtLiquidacion.MaxLength = 0;
            this.dtLiquidacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtLiquidacion.Name = "dtLiquidacion";
            this.dtLiquidacion.Size = new System.Drawing.Size(140, 55);
            this.dtLiquidacion.SoloLectura = false;
            this.dtLiquidacion.TabIndex = 4;
            this.dtLiquidacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtLiquidacion.Valor = null;
            // 
            // dtFecha
            // 
            this.dtFecha.AutoHideBorder = false;
            this.dtFecha.BackColor = System.Drawing.SystemColors.Window;
            this.dtFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFecha.ColumnasQueOcupa = 0;
            this.dtFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtFecha.Etiqueta = "Fecha Creación";
            this.dtFecha.FilasQueOcupa = 0;
            this.dtFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFecha.Location = new System.Drawing.Point(0, 0);
            this.dtFecha.MaxLength = 0;
            this.dtFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFecha.Name = "dtFecha";
            this.dtFecha.Size = new System.Drawing.Size(140, 55);
            this.dtFecha.SoloLectura = false;
            this.dtFecha.TabIndex = 2;
            this.dtFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFecha.Valor = null;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnGuardar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotones.Location = new System.Drawing.Point(9, 385);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(446, 46);
            this.pnlBotones.TabIndex = 8;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(230, 6);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(134, 6);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlBotones);
            this.pnlContenido.Controls.Add(this.pnlTipoComision);
            this.pnlContenido.Controls.Add(this.pnlImporte);
            this.pnlContenido.Controls.Add(this.pnlConcepto);
            this.pnlContenido.Controls.Add(this.pnlAsociar);
            this.pnlContenido.Controls.Add(this.pnlFormaPago);
            this.pnlContenido.Controls.Add(this.pnlLiquidacion);
            this.pnlContenido.Controls.Add(this.pnlComisionista);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(9);
            this.pnlContenido.Size = new System.Drawing.Size(464, 440);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlTipoComision
            // 
            this.pnlTipoComision.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTipoComision.Controls.Add(this.cbTipoComision);
            this.pnlTipoComision.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipoComision.Location = new System.Drawing.Point(9, 330);
            this.pnlTipoComision.Name = "pnlTipoComision";
            this.pnlTipoComision.Size = new System.Drawing.Size(446, 55);
            this.pnlTipoComision.TabIndex = 7;
            // 
            // cbTipoComision
            // 
            this.cbTipoComision.AutoHideBorder = false;
            this.cbTipoComision.BackColor = System.Drawing.SystemColors.Window;
            this.cbTipoComision.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbTipoComision.ColumnasQueOcupa = 0;
            this.cbTipoComision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTipoComision.Etiqueta = "Tipo Comisión";
            this.cbTipoComision.FilasQueOcupa = 0;
            this.cbTipoComision.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbTipoComision.Location = new System.Drawing.Point(0, 0);
            this.cbTipoComision.MaxLength = 0;
            this.cbTipoComision.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbTipoComision.Name = "cbTipoComision";
            this.cbTipoComision.Size = new System.Drawing.Size(446, 55);
            this.cbTipoComision.SoloLectura = false;
            this.cbTipoComision.TabIndex = 13;
            this.cbTipoComision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbTipoComision.Valor = "";
            // 
            // pnlAsociar
            // 
            this.pnlAsociar.BorderColor = System.Drawing.Color.Transparent;
            this.pnlAsociar.Controls.Add(this.txtAsociar);
            this.pnlAsociar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAsociar.Location = new System.Drawing.Point(9, 165);
            this.pnlAsociar.Name = "pnlAsociar";
            this.pnlAsociar.Size = new System.Drawing.Size(446, 55);
            this.pnlAsociar.TabIndex = 4;
            // 
            // txtAsociar
            // 
            this.txtAsociar.AutoHideBorder = false;
            this.txtAsociar.BackColor = System.Drawing.SystemColors.Window;
            this.txtAsociar.BotonSeleccion = true;
            this.txtAsociar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtAsociar.ColumnasQueOcupa = 0;
            this.txtAsociar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAsociar.Etiqueta = "Asociar";
            this.txtAsociar.FilasQueOcupa = 0;
            this.txtAsociar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtAsociar.Location = new System.Drawing.Point(0, 0);
            this.txtAsociar.MaxLength = 0;
            this.txtAsociar.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtAsociar.Name = "txtAsociar";
            this.txtAsociar.Size = new System.Drawing.Size(446, 55);
            this.txtAsociar.SoloLectura = false;
            this.txtAsociar.TabIndex = 7;
            this.txtAsociar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtAsociar.Valor = "";
            // 
            // pnlFormaPago
            // 
            this.pnlFormaPago.BorderColor = System.Drawing.Color.Transparent;
            this.pnlFormaPago.Controls.Add(this.ctaBancoCaja);
            this.pnlFormaPago.Controls.Add(this.cbFormaCobro);
            this.pnlFormaPago.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFormaPago.Location = new System.Drawing.Point(9, 119);
            this.pnlFormaPago.Name = "pnlFormaPago";
            this.pnlFormaPago.Size = new System.Drawing.Size(446, 46);
            this.pnlFormaPago.TabIndex = 3;
            // 
            // cbFormaCobro
            // 
            this.cbFormaCobro.AutoHideBorder = false;
            this.cbFormaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.cbFormaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbFormaCobro.ColumnasQueOcupa = 1;
            this.cbFormaCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbFormaCobro.Etiqueta = "Forma de Pago";
            this.cbFormaCobro.FilasQueOcupa = 0;
            this.cbFormaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbFormaCobro.Location = new System.Drawing.Point(0, 0);
            this.cbFormaCobro.MaxLength = 0;
            this.cbFormaCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbFormaCobro.Name = "cbFormaCobro";
            this.cbFormaCobro.Size = new System.Drawing.Size(178, 46);
            this.cbFormaCobro.SoloLectura = false;
            this.cbFormaCobro.TabIndex = 5;
            this.cbFormaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbFormaCobro.Valor = "";
            // 
            // ctaBancoCaja
            // 
            this.ctaBancoCaja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctaBancoCaja.Etiqueta = "Cuenta Contable Banco/Caja";
            this.ctaBancoCaja.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaBancoCaja.Location = new System.Drawing.Point(178, 0);
            this.ctaBancoCaja.MostrarDescripcion = false;
            this.ctaBancoCaja.Name = "ctaBancoCaja";
            this.ctaBancoCaja.Prefijo = null;
            this.ctaBancoCaja.PrefijoMayor = null;
            this.ctaBancoCaja.PrefijoMenor = null;
            this.ctaBancoCaja.Size = new System.Drawing.Size(268, 46);
            this.ctaBancoCaja.TabIndex = 6;
            // 
            // frmAltaComision
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(464, 440);
            this.Controls.Add(this.pnlContenido);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaComision";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = TITLE_ALTA;
            this.Load += new System.EventHandler(this.frmAltaComision_Load);
            this.pnlComisionista.ResumeLayout(false);
            this.pnlConcepto.ResumeLayout(false);
            this.pnlImporte.ResumeLayout(false);
            this.pnlLiquidacion.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlTipoComision.ResumeLayout(false);
            this.pnlAsociar.ResumeLayout(false);
            this.pnlFormaPago.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private MNPanel pnlComisionista;
        private Controles.MNCampo txtComisionista;
        private MNPanel pnlConcepto;
        private MNPanel pnlImporte;
        private MNPanel pnlLiquidacion;
        private MNPanel pnlBotones;
        private Controles.MNCampo txtConcepto;
        private MNPanel pnlContenido;
        private Controles.MNCampoPersonalizable txtBaseImp;
        private Controles.MNCampoPersonalizable txtTotal;
        private Controles.MNCampoPersonalizable cbIRPF, cbIVA;
        private Controles.MNCampo dtLiquidacion;
        private Controles.MNCampo dtFecha;
        private DaltaVia_WinForms btnSalir;
        private DaltaVia_WinForms btnGuardar;
        private MNPanel pnlAsociar;
        private Controles.MNCampo txtAsociar;
        private MNPanel pnlTipoComision;
        private Controles.MNCampo cbTipoComision;
        private Controles.MNCampo cbEstado;
        private MNPanel pnlFormaPago;
        private Controles.MNCampo cbFormaCobro;
        private MNSeleccionCuentaContable ctaBancoCaja;
    }
}
