namespace Comun.Facturas.Paneles
{
    partial class pnlDatosPrevCobro
    {
        private void InitializeComponent()
        {
            this.pnlNumCobroCli = new System.Windows.Forms.Panel();
            this.pnlCliente = new System.Windows.Forms.Panel();
            this.btnCliente = new System.Windows.Forms.Button();
            this.txtNomCliente = new Controles.MNCampo();
            this.pnlCentro = new System.Windows.Forms.Panel();
            this.btnCentro = new System.Windows.Forms.Button();
            this.txtCentro = new Controles.MNCampo();
            this.pnlSep12 = new System.Windows.Forms.Panel();
            this.pnlNumCobro = new System.Windows.Forms.Panel();
            this.pnlSep11 = new System.Windows.Forms.Panel();
            this.txtRefPresu = new Controles.MNCampo();
            this.txtNumCobro = new Controles.MNCampo();
            this.pnlExpAl = new System.Windows.Forms.Panel();
            this.pnlDatosExpediente = new System.Windows.Forms.Panel();
            this.btnExpediente = new System.Windows.Forms.Button();
            this.txtExpediente = new Controles.MNCampo();
            this.txtIyear = new Controles.MNCampo();
            this.pnlSep21 = new System.Windows.Forms.Panel();
            this.txtNumExp = new Controles.MNCampo();
            this.pnlAlumno = new System.Windows.Forms.Panel();
            this.pnlSep22 = new System.Windows.Forms.Panel();
            this.btnAlumno = new System.Windows.Forms.Button();
            this.txtAlumno = new Controles.MNCampo();
            this.pnlFechasConcepto = new System.Windows.Forms.Panel();
            this.pnlPer = new System.Windows.Forms.Panel();
            this.txtPeriodo = new Controles.MNCampo();
            this.cbxFrecuencia = new Controles.MNCampo();
            this.dtFechaGenerar = new Controles.MNCampo();
            this.pnlConcepto = new System.Windows.Forms.Panel();
            this.txtConcepto = new Controles.MNCampo();
            this.cmbTipoPrev = new Controles.MNCampo();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnConcepto = new System.Windows.Forms.Button();
            this.pnlFechas = new System.Windows.Forms.Panel();
            this.pnlSep31 = new System.Windows.Forms.Panel();
            this.dtVencimiento = new Controles.MNCampo();
            this.dtFechaAlta = new Controles.MNCampo();
            this.pnlImporteYUsuario = new System.Windows.Forms.Panel();
            this.pnlDatosCobro = new System.Windows.Forms.Panel();
            this.cbxTipoAdeudo = new Controles.MNCampo();
            this.dtMandato = new Controles.MNCampo();
            this.txtNumMandato = new Controles.MNCampo();
            this.txtNumRecibo = new Controles.MNCampo();
            this.dtCobro = new Controles.MNCampo();
            this.pnlChkCobrado = new System.Windows.Forms.Panel();
            this.imgFacturar = new System.Windows.Forms.PictureBox();
            this.chkCobrado = new Controles.MNCampo();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.btnUsuario = new System.Windows.Forms.Button();
            this.pnlSep42 = new System.Windows.Forms.Panel();
            this.txtUsuario = new Controles.MNCampo();
            this.pnlFormaCobro = new System.Windows.Forms.Panel();
            this.cbxFormaCobro = new Controles.MNCampo();
            this.pnlTotal = new System.Windows.Forms.Panel();
            this.pnlSep41 = new System.Windows.Forms.Panel();
            this.txtTotal = new Controles.MNCampo();
            this.pnlCobroCaja = new System.Windows.Forms.Panel();
            this.pnlUnidades = new System.Windows.Forms.Panel();
            this.txtCurImporte = new Controles.MNCampo();
            this.txtCurUnidad = new Controles.MNCampo();
            this.txtCurPrecioUnidad = new Controles.MNCampo();
            this.pnlCtaCobro = new System.Windows.Forms.Panel();
            this.ctrlCtaCobro = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaCobro = new System.Windows.Forms.Label();
            this.pnlChkImp = new System.Windows.Forms.Panel();
            this.mnChkImpagado = new Controles.MNCampo();
            this.pnlCobrado = new System.Windows.Forms.Panel();
            this.pnlCombos = new System.Windows.Forms.Panel();
            this.cmbSelTipoDto = new System.Windows.Forms.ComboBox();
            this.cmbSelFormaPago = new System.Windows.Forms.ComboBox();
            this.pnlImpagado = new System.Windows.Forms.Panel();
            this.txtImporteImpag = new Controles.MNCampo();
            this.dtImpagado = new Controles.MNCampo();
            this.pnlTipologias = new System.Windows.Forms.Panel();
            this.pnlTipologia3 = new System.Windows.Forms.Panel();
            this.cbxTipologia3 = new Controles.MNCampo();
            this.pnlTipologia2 = new System.Windows.Forms.Panel();
            this.cbxTipologia2 = new Controles.MNCampo();
            this.pnlTipologia1 = new System.Windows.Forms.Panel();
            this.cbxTipologia1 = new Controles.MNCampo();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlSupBlanco = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlInfBlanco = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlPaciente = new System.Windows.Forms.Panel();
            this.txtPaciente = new Controles.MNCampo();
            this.pnlNumCobroCli.SuspendLayout();
            this.pnlCliente.SuspendLayout();
            this.pnlCentro.SuspendLayout();
            this.pnlNumCobro.SuspendLayout();
            this.pnlExpAl.SuspendLayout();
            this.pnlDatosExpediente.SuspendLayout();
            this.pnlAlumno.SuspendLayout();
            this.pnlFechasConcepto.SuspendLayout();
            this.pnlPer.SuspendLayout();
            this.pnlConcepto.SuspendLayout();
            this.pnlFechas.SuspendLayout();
            this.pnlImporteYUsuario.SuspendLayout();
            this.pnlDatosCobro.SuspendLayout();
            this.pnlChkCobrado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFacturar)).BeginInit();
            this.pnlUsuario.SuspendLayout();
            this.pnlFormaCobro.SuspendLayout();
            this.pnlTotal.SuspendLayout();
            this.pnlCobroCaja.SuspendLayout();
            this.pnlUnidades.SuspendLayout();
            this.pnlCtaCobro.SuspendLayout();
            this.pnlChkImp.SuspendLayout();
            this.pnlCombos.SuspendLayout();
            this.pnlImpagado.SuspendLayout();
            this.pnlTipologias.SuspendLayout();
            this.pnlTipologia3.SuspendLayout();
            this.pnlTipologia2.SuspendLayout();
            this.pnlTipologia1.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.pnlSupBlanco.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlInfBlanco.SuspendLayout();
            this.pnlPaciente.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNumCobroCli
            // 
            this.pnlNumCobroCli.Controls.Add(this.pnlCliente);
            this.pnlNumCobroCli.Controls.Add(this.pnlCentro);
            this.pnlNumCobroCli.Controls.Add(this.pnlNumCobro);
            this.pnlNumCobroCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNumCobroCli.Location = new System.Drawing.Point(0, 10);
            this.pnlNumCobroCli.Name = "pnlNumCobroCli";
            this.pnlNumCobroCli.Size = new System.Drawing.Size(981, 50);
            this.pnlNumCobroCli.TabIndex = 0;
            // 
            // pnlCliente
            // 
            this.pnlCliente.Controls.Add(this.btnCliente);
            this.pnlCliente.Controls.Add(this.txtNomCliente);
            this.pnlCliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCliente.Location = new System.Drawing.Point(120, 0);
            this.pnlCliente.Name = "pnlCliente";
            this.pnlCliente.Size = new System.Drawing.Size(616, 50);
            this.pnlCliente.TabIndex = 1;
            // 
            // btnCliente
            // 
            this.btnCliente.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCliente.BackColor = System.Drawing.Color.LightGray;
            this.btnCliente.FlatAppearance.BorderSize = 0;
            this.btnCliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCliente.Location = new System.Drawing.Point(589, 18);
            this.btnCliente.Name = "btnCliente";
            this.btnCliente.Size = new System.Drawing.Size(24, 23);
            this.btnCliente.TabIndex = 2;
            this.btnCliente.Text = "...";
            this.btnCliente.UseVisualStyleBackColor = false;
            this.btnCliente.Click += new System.EventHandler(this.btnSeleccionCliente_Click);
            // 
            // txtNomCliente
            // 
            this.txtNomCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtNomCliente.AutoHideBorder = false;
            this.txtNomCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtNomCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNomCliente.ColumnasQueOcupa = 0;
            this.txtNomCliente.Etiqueta = "Nombre";
            this.txtNomCliente.FilasQueOcupa = 0;
            this.txtNomCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNomCliente.Location = new System.Drawing.Point(0, 0);
            this.txtNomCliente.MaxLength = 0;
            this.txtNomCliente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNomCliente.Name = "txtNomCliente";
            this.txtNomCliente.Size = new System.Drawing.Size(586, 50);
            this.txtNomCliente.SoloLectura = true;
            this.txtNomCliente.TabIndex = 1;
            this.txtNomCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNomCliente.Valor = "";
            // 
            // pnlCentro
            // 
            this.pnlCentro.Controls.Add(this.btnCentro);
            this.pnlCentro.Controls.Add(this.txtCentro);
            this.pnlCentro.Controls.Add(this.pnlSep12);
            this.pnlCentro.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCentro.Location = new System.Drawing.Point(736, 0);
            this.pnlCentro.Name = "pnlCentro";
            this.pnlCentro.Size = new System.Drawing.Size(245, 50);
            this.pnlCentro.TabIndex = 2;
            // 
            // btnCentro
            // 
            this.btnCentro.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCentro.BackColor = System.Drawing.Color.LightGray;
            this.btnCentro.FlatAppearance.BorderSize = 0;
            this.btnCentro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCentro.Location = new System.Drawing.Point(215, 18);
            this.btnCentro.Name = "btnCentro";
            this.btnCentro.Size = new System.Drawing.Size(24, 23);
            this.btnCentro.TabIndex = 2;
            this.btnCentro.Text = "...";
            this.btnCentro.UseVisualStyleBackColor = false;
            this.btnCentro.Click += new System.EventHandler(this.btnCentro_Click);
            // 
            // txtCentro
            // 
            this.txtCentro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtCentro.AutoHideBorder = false;
            this.txtCentro.BackColor = System.Drawing.SystemColors.Window;
            this.txtCentro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCentro.ColumnasQueOcupa = 0;
            this.txtCentro.Etiqueta = "Centro";
            this.txtCentro.FilasQueOcupa = 0;
            this.txtCentro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCentro.Location = new System.Drawing.Point(10, 0);
            this.txtCentro.MaxLength = 0;
            this.txtCentro.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCentro.Name = "txtCentro";
            this.txtCentro.Size = new System.Drawing.Size(200, 50);
            this.txtCentro.SoloLectura = true;
            this.txtCentro.TabIndex = 1;
            this.txtCentro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtCentro.Valor = "";
            // 
            // pnlSep12
            // 
            this.pnlSep12.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSep12.Location = new System.Drawing.Point(0, 0);
            this.pnlSep12.Name = "pnlSep12";
            this.pnlSep12.Size = new System.Drawing.Size(10, 50);
            this.pnlSep12.TabIndex = 57;
            // 
            // pnlNumCobro
            // 
            this.pnlNumCobro.Controls.Add(this.pnlSep11);
            this.pnlNumCobro.Controls.Add(this.txtRefPresu);
            this.pnlNumCobro.Controls.Add(this.txtNumCobro);
            this.pnlNumCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNumCobro.Location = new System.Drawing.Point(0, 0);
            this.pnlNumCobro.Name = "pnlNumCobro";
            this.pnlNumCobro.Size = new System.Drawing.Size(120, 50);
            this.pnlNumCobro.TabIndex = 0;
            // 
            // pnlSep11
            // 
            this.pnlSep11.Location = new System.Drawing.Point(110, 0);
            this.pnlSep11.Name = "pnlSep11";
            this.pnlSep11.Size = new System.Drawing.Size(10, 50);
            this.pnlSep11.TabIndex = 56;
            // 
            // txtRefPresu
            // 
            this.txtRefPresu.AutoHideBorder = false;
            this.txtRefPresu.BackColor = System.Drawing.SystemColors.Window;
            this.txtRefPresu.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtRefPresu.ColumnasQueOcupa = 0;
            this.txtRefPresu.Etiqueta = "Presupuesto";
            this.txtRefPresu.FilasQueOcupa = 0;
            this.txtRefPresu.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtRefPresu.Location = new System.Drawing.Point(55, 0);
            this.txtRefPresu.MaxLength = 0;
            this.txtRefPresu.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtRefPresu.Name = "txtRefPresu";
            this.txtRefPresu.Size = new System.Drawing.Size(55, 50);
            this.txtRefPresu.SoloLectura = false;
            this.txtRefPresu.TabIndex = 2;
            this.txtRefPresu.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtRefPresu.Valor = "";
            // 
            // txtNumCobro
            // 
            this.txtNumCobro.AutoHideBorder = false;
            this.txtNumCobro.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumCobro.ColumnasQueOcupa = 0;
            this.txtNumCobro.Etiqueta = "Núm.  Cobro";
            this.txtNumCobro.FilasQueOcupa = 0;
            this.txtNumCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumCobro.Location = new System.Drawing.Point(0, 0);
            this.txtNumCobro.MaxLength = 0;
            this.txtNumCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumCobro.Name = "txtNumCobro";
            this.txtNumCobro.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.txtNumCobro.Size = new System.Drawing.Size(55, 50);
            this.txtNumCobro.SoloLectura = false;
            this.txtNumCobro.TabIndex = 1;
            this.txtNumCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.txtNumCobro.Valor = null;
            // 
            // pnlExpAl
            // 
            this.pnlExpAl.Controls.Add(this.pnlDatosExpediente);
            this.pnlExpAl.Controls.Add(this.pnlAlumno);
            this.pnlExpAl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExpAl.Location = new System.Drawing.Point(0, 110);
            this.pnlExpAl.Name = "pnlExpAl";
            this.pnlExpAl.Size = new System.Drawing.Size(981, 50);
            this.pnlExpAl.TabIndex = 2;
            // 
            // pnlDatosExpediente
            // 
            this.pnlDatosExpediente.BackColor = System.Drawing.Color.White;
            this.pnlDatosExpediente.Controls.Add(this.btnExpediente);
            this.pnlDatosExpediente.Controls.Add(this.txtExpediente);
            this.pnlDatosExpediente.Controls.Add(this.txtIyear);
            this.pnlDatosExpediente.Controls.Add(this.pnlSep21);
            this.pnlDatosExpediente.Controls.Add(this.txtNumExp);
            this.pnlDatosExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosExpediente.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosExpediente.Name = "pnlDatosExpediente";
            this.pnlDatosExpediente.Size = new System.Drawing.Size(736, 50);
            this.pnlDatosExpediente.TabIndex = 1;
            // 
            // btnExpediente
            // 
            this.btnExpediente.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnExpediente.BackColor = System.Drawing.Color.LightGray;
            this.btnExpediente.FlatAppearance.BorderSize = 0;
            this.btnExpediente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExpediente.Location = new System.Drawing.Point(709, 18);
            this.btnExpediente.Name = "btnExpediente";
            this.btnExpediente.Size = new System.Drawing.Size(24, 23);
            this.btnExpediente.TabIndex = 4;
            this.btnExpediente.Text = "...";
            this.btnExpediente.UseVisualStyleBackColor = false;
            this.btnExpediente.Click += new System.EventHandler(this.btnExpediente_Click);
            // 
            // txtExpediente
            // 
            this.txtExpediente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtExpediente.AutoHideBorder = false;
            this.txtExpediente.BackColor = System.Drawing.SystemColors.Window;
            this.txtExpediente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtExpediente.ColumnasQueOcupa = 0;
            this.txtExpediente.Etiqueta = "Expediente";
            this.txtExpediente.FilasQueOcupa = 0;
            this.txtExpediente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtExpediente.Location = new System.Drawing.Point(120, 0);
            this.txtExpediente.MaxLength = 0;
            this.txtExpediente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtExpediente.Name = "txtExpediente";
            this.txtExpediente.Size = new System.Drawing.Size(586, 50);
            this.txtExpediente.SoloLectura = false;
            this.txtExpediente.TabIndex = 3;
            this.txtExpediente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtExpediente.Valor = "";
            // 
            // txtIyear
            // 
            this.txtIyear.AutoHideBorder = false;
            this.txtIyear.BackColor = System.Drawing.SystemColors.Window;
            this.txtIyear.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtIyear.ColumnasQueOcupa = 0;
            this.txtIyear.Etiqueta = "Año";
            this.txtIyear.FilasQueOcupa = 0;
            this.txtIyear.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtIyear.Location = new System.Drawing.Point(55, 0);
            this.txtIyear.MaxLength = 0;
            this.txtIyear.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtIyear.Name = "txtIyear";
            this.txtIyear.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtIyear.Size = new System.Drawing.Size(55, 50);
            this.txtIyear.SoloLectura = false;
            this.txtIyear.TabIndex = 2;
            this.txtIyear.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtIyear.Valor = "";
            // 
            // pnlSep21
            // 
            this.pnlSep21.Location = new System.Drawing.Point(110, 0);
            this.pnlSep21.Name = "pnlSep21";
            this.pnlSep21.Size = new System.Drawing.Size(10, 50);
            this.pnlSep21.TabIndex = 57;
            // 
            // txtNumExp
            // 
            this.txtNumExp.AutoHideBorder = false;
            this.txtNumExp.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumExp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumExp.ColumnasQueOcupa = 0;
            this.txtNumExp.Etiqueta = "Num. Exp.";
            this.txtNumExp.FilasQueOcupa = 0;
            this.txtNumExp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumExp.Location = new System.Drawing.Point(0, 0);
            this.txtNumExp.MaxLength = 0;
            this.txtNumExp.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumExp.Name = "txtNumExp";
            this.txtNumExp.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtNumExp.Size = new System.Drawing.Size(55, 50);
            this.txtNumExp.SoloLectura = false;
            this.txtNumExp.TabIndex = 1;
            this.txtNumExp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNumExp.Valor = "";
            // 
            // pnlAlumno
            // 
            this.pnlAlumno.BackColor = System.Drawing.Color.White;
            this.pnlAlumno.Controls.Add(this.pnlSep22);
            this.pnlAlumno.Controls.Add(this.btnAlumno);
            this.pnlAlumno.Controls.Add(this.txtAlumno);
            this.pnlAlumno.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAlumno.Location = new System.Drawing.Point(736, 0);
            this.pnlAlumno.Name = "pnlAlumno";
            this.pnlAlumno.Size = new System.Drawing.Size(245, 50);
            this.pnlAlumno.TabIndex = 2;
            // 
            // pnlSep22
            // 
            this.pnlSep22.Location = new System.Drawing.Point(0, 0);
            this.pnlSep22.Name = "pnlSep22";
            this.pnlSep22.Size = new System.Drawing.Size(10, 50);
            this.pnlSep22.TabIndex = 57;
            // 
            // btnAlumno
            // 
            this.btnAlumno.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAlumno.BackColor = System.Drawing.Color.LightGray;
            this.btnAlumno.FlatAppearance.BorderSize = 0;
            this.btnAlumno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlumno.Location = new System.Drawing.Point(215, 18);
            this.btnAlumno.Name = "btnAlumno";
            this.btnAlumno.Size = new System.Drawing.Size(24, 23);
            this.btnAlumno.TabIndex = 2;
            this.btnAlumno.Text = "...";
            this.btnAlumno.UseVisualStyleBackColor = false;
            this.btnAlumno.Click += new System.EventHandler(this.btnAlumno_Click);
            // 
            // txtAlumno
            // 
            this.txtAlumno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtAlumno.AutoHideBorder = false;
            this.txtAlumno.BackColor = System.Drawing.SystemColors.Window;
            this.txtAlumno.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtAlumno.ColumnasQueOcupa = 0;
            this.txtAlumno.Etiqueta = "Alumno";
            this.txtAlumno.FilasQueOcupa = 0;
            this.txtAlumno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtAlumno.Location = new System.Drawing.Point(10, 0);
            this.txtAlumno.MaxLength = 0;
            this.txtAlumno.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtAlumno.Name = "txtAlumno";
            this.txtAlumno.Size = new System.Drawing.Size(200, 50);
            this.txtAlumno.SoloLectura = false;
            this.txtAlumno.TabIndex = 1;
            this.txtAlumno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtAlumno.Valor = "";
            // 
            // pnlFechasConcepto
            // 
            this.pnlFechasConcepto.Controls.Add(this.pnlPer);
            this.pnlFechasConcepto.Controls.Add(this.pnlConcepto);
            this.pnlFechasConcepto.Controls.Add(this.pnlFechas);
            this.pnlFechasConcepto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFechasConcepto.Location = new System.Drawing.Point(0, 160);
            this.pnlFechasConcepto.Name = "pnlFechasConcepto";
            this.pnlFechasConcepto.Size = new System.Drawing.Size(981, 50);
            this.pnlFechasConcepto.TabIndex = 3;
            // 
            // pnlPer
            // 
            this.pnlPer.BackColor = System.Drawing.Color.White;
            this.pnlPer.Controls.Add(this.txtPeriodo);
            this.pnlPer.Controls.Add(this.cbxFrecuencia);
            this.pnlPer.Controls.Add(this.dtFechaGenerar);
            this.pnlPer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPer.Location = new System.Drawing.Point(239, 0);
            this.pnlPer.Name = "pnlPer";
            this.pnlPer.Size = new System.Drawing.Size(352, 50);
            this.pnlPer.TabIndex = 2;
            // 
            // txtPeriodo
            // 
            this.txtPeriodo.AutoHideBorder = false;
            this.txtPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPeriodo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPeriodo.ColumnasQueOcupa = 0;
            this.txtPeriodo.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPeriodo.Etiqueta = "";
            this.txtPeriodo.FilasQueOcupa = 0;
            this.txtPeriodo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPeriodo.Location = new System.Drawing.Point(228, 0);
            this.txtPeriodo.MaxLength = 0;
            this.txtPeriodo.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPeriodo.Name = "txtPeriodo";
            this.txtPeriodo.Size = new System.Drawing.Size(126, 50);
            this.txtPeriodo.SoloLectura = false;
            this.txtPeriodo.TabIndex = 3;
            this.txtPeriodo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.txtPeriodo.Valor = null;
            // 
            // cbxFrecuencia
            // 
            this.cbxFrecuencia.AutoHideBorder = false;
            this.cbxFrecuencia.BackColor = System.Drawing.SystemColors.Window;
            this.cbxFrecuencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxFrecuencia.ColumnasQueOcupa = 0;
            this.cbxFrecuencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxFrecuencia.Etiqueta = "Frecuencia";
            this.cbxFrecuencia.FilasQueOcupa = 0;
            this.cbxFrecuencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxFrecuencia.Location = new System.Drawing.Point(120, 0);
            this.cbxFrecuencia.MaxLength = 0;
            this.cbxFrecuencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxFrecuencia.Name = "cbxFrecuencia";
            this.cbxFrecuencia.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cbxFrecuencia.Size = new System.Drawing.Size(108, 50);
            this.cbxFrecuencia.SoloLectura = false;
            this.cbxFrecuencia.TabIndex = 2;
            this.cbxFrecuencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxFrecuencia.Valor = "";
            // 
            // dtFechaGenerar
            // 
            this.dtFechaGenerar.AutoHideBorder = false;
            this.dtFechaGenerar.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaGenerar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaGenerar.ColumnasQueOcupa = 0;
            this.dtFechaGenerar.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtFechaGenerar.Etiqueta = "Generar Hasta";
            this.dtFechaGenerar.FilasQueOcupa = 0;
            this.dtFechaGenerar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaGenerar.Location = new System.Drawing.Point(0, 0);
            this.dtFechaGenerar.MaxLength = 0;
            this.dtFechaGenerar.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaGenerar.Name = "dtFechaGenerar";
            this.dtFechaGenerar.Size = new System.Drawing.Size(120, 50);
            this.dtFechaGenerar.SoloLectura = false;
            this.dtFechaGenerar.TabIndex = 1;
            this.dtFechaGenerar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaGenerar.Valor = null;
            // 
            // pnlConcepto
            // 
            this.pnlConcepto.BackColor = System.Drawing.Color.White;
            this.pnlConcepto.Controls.Add(this.txtConcepto);
            this.pnlConcepto.Controls.Add(this.cmbTipoPrev);
            this.pnlConcepto.Controls.Add(this.panel1);
            this.pnlConcepto.Controls.Add(this.btnConcepto);
            this.pnlConcepto.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlConcepto.Location = new System.Drawing.Point(591, 0);
            this.pnlConcepto.Name = "pnlConcepto";
            this.pnlConcepto.Size = new System.Drawing.Size(390, 50);
            this.pnlConcepto.TabIndex = 3;
            // 
            // txtConcepto
            // 
            this.txtConcepto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtConcepto.AutoHideBorder = false;
            this.txtConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.txtConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtConcepto.ColumnasQueOcupa = 0;
            this.txtConcepto.Etiqueta = "Concepto";
            this.txtConcepto.FilasQueOcupa = 0;
            this.txtConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtConcepto.Location = new System.Drawing.Point(110, 0);
            this.txtConcepto.MaxLength = 100;
            this.txtConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(245, 50);
            this.txtConcepto.SoloLectura = false;
            this.txtConcepto.TabIndex = 2;
            this.txtConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtConcepto.Valor = "";
            // 
            // cmbTipoPrev
            // 
            this.cmbTipoPrev.AutoHideBorder = false;
            this.cmbTipoPrev.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoPrev.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbTipoPrev.ColumnasQueOcupa = 0;
            this.cmbTipoPrev.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbTipoPrev.Etiqueta = "Tipo";
            this.cmbTipoPrev.FilasQueOcupa = 0;
            this.cmbTipoPrev.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbTipoPrev.Location = new System.Drawing.Point(10, 0);
            this.cmbTipoPrev.MaxLength = 0;
            this.cmbTipoPrev.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbTipoPrev.Name = "cmbTipoPrev";
            this.cmbTipoPrev.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbTipoPrev.Size = new System.Drawing.Size(100, 50);
            this.cmbTipoPrev.SoloLectura = false;
            this.cmbTipoPrev.TabIndex = 1;
            this.cmbTipoPrev.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbTipoPrev.Valor = "";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(10, 50);
            this.panel1.TabIndex = 60;
            // 
            // btnConcepto
            // 
            this.btnConcepto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnConcepto.BackColor = System.Drawing.Color.LightGray;
            this.btnConcepto.FlatAppearance.BorderSize = 0;
            this.btnConcepto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConcepto.Location = new System.Drawing.Point(360, 18);
            this.btnConcepto.Name = "btnConcepto";
            this.btnConcepto.Size = new System.Drawing.Size(24, 25);
            this.btnConcepto.TabIndex = 3;
            this.btnConcepto.Text = "...";
            this.btnConcepto.UseVisualStyleBackColor = false;
            this.btnConcepto.Click += new System.EventHandler(this.btnConcepto_Click);
            // 
            // pnlFechas
            // 
            this.pnlFechas.Controls.Add(this.pnlSep31);
            this.pnlFechas.Controls.Add(this.dtVencimiento);
            this.pnlFechas.Controls.Add(this.dtFechaAlta);
            this.pnlFechas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFechas.Location = new System.Drawing.Point(0, 0);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Size = new System.Drawing.Size(239, 50);
            this.pnlFechas.TabIndex = 1;
            // 
            // pnlSep31
            // 
            this.pnlSep31.Location = new System.Drawing.Point(110, 0);
            this.pnlSep31.Name = "pnlSep31";
            this.pnlSep31.Size = new System.Drawing.Size(10, 50);
            this.pnlSep31.TabIndex = 58;
            // 
            // dtVencimiento
            // 
            this.dtVencimiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtVencimiento.AutoHideBorder = false;
            this.dtVencimiento.BackColor = System.Drawing.SystemColors.Window;
            this.dtVencimiento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtVencimiento.ColumnasQueOcupa = 0;
            this.dtVencimiento.Etiqueta = "F. Vencimiento";
            this.dtVencimiento.FilasQueOcupa = 0;
            this.dtVencimiento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtVencimiento.Location = new System.Drawing.Point(120, 0);
            this.dtVencimiento.MaxLength = 0;
            this.dtVencimiento.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtVencimiento.Name = "dtVencimiento";
            this.dtVencimiento.Size = new System.Drawing.Size(109, 50);
            this.dtVencimiento.SoloLectura = false;
            this.dtVencimiento.TabIndex = 2;
            this.dtVencimiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtVencimiento.Valor = null;
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtFechaAlta.AutoHideBorder = false;
            this.dtFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaAlta.ColumnasQueOcupa = 0;
            this.dtFechaAlta.Etiqueta = "Fecha Alta";
            this.dtFechaAlta.FilasQueOcupa = 0;
            this.dtFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaAlta.Location = new System.Drawing.Point(0, 0);
            this.dtFechaAlta.MaxLength = 0;
            this.dtFechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Size = new System.Drawing.Size(108, 50);
            this.dtFechaAlta.SoloLectura = false;
            this.dtFechaAlta.TabIndex = 1;
            this.dtFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaAlta.Valor = null;
            // 
            // pnlImporteYUsuario
            // 
            this.pnlImporteYUsuario.Controls.Add(this.pnlDatosCobro);
            this.pnlImporteYUsuario.Controls.Add(this.pnlUsuario);
            this.pnlImporteYUsuario.Controls.Add(this.pnlFormaCobro);
            this.pnlImporteYUsuario.Controls.Add(this.pnlTotal);
            this.pnlImporteYUsuario.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImporteYUsuario.Location = new System.Drawing.Point(0, 210);
            this.pnlImporteYUsuario.Name = "pnlImporteYUsuario";
            this.pnlImporteYUsuario.Size = new System.Drawing.Size(981, 50);
            this.pnlImporteYUsuario.TabIndex = 4;
            // 
            // pnlDatosCobro
            // 
            this.pnlDatosCobro.BackColor = System.Drawing.Color.White;
            this.pnlDatosCobro.Controls.Add(this.cbxTipoAdeudo);
            this.pnlDatosCobro.Controls.Add(this.dtMandato);
            this.pnlDatosCobro.Controls.Add(this.txtNumMandato);
            this.pnlDatosCobro.Controls.Add(this.txtNumRecibo);
            this.pnlDatosCobro.Controls.Add(this.dtCobro);
            this.pnlDatosCobro.Controls.Add(this.pnlChkCobrado);
            this.pnlDatosCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDatosCobro.Location = new System.Drawing.Point(239, 0);
            this.pnlDatosCobro.Name = "pnlDatosCobro";
            this.pnlDatosCobro.Size = new System.Drawing.Size(465, 50);
            this.pnlDatosCobro.TabIndex = 3;
            // 
            // cbxTipoAdeudo
            // 
            this.cbxTipoAdeudo.AutoHideBorder = false;
            this.cbxTipoAdeudo.BackColor = System.Drawing.SystemColors.Window;
            this.cbxTipoAdeudo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxTipoAdeudo.ColumnasQueOcupa = 0;
            this.cbxTipoAdeudo.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxTipoAdeudo.Etiqueta = "Tipo Adeudo";
            this.cbxTipoAdeudo.FilasQueOcupa = 0;
            this.cbxTipoAdeudo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxTipoAdeudo.Location = new System.Drawing.Point(385, 0);
            this.cbxTipoAdeudo.MaxLength = 0;
            this.cbxTipoAdeudo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxTipoAdeudo.Name = "cbxTipoAdeudo";
            this.cbxTipoAdeudo.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cbxTipoAdeudo.Size = new System.Drawing.Size(69, 50);
            this.cbxTipoAdeudo.SoloLectura = false;
            this.cbxTipoAdeudo.TabIndex = 6;
            this.cbxTipoAdeudo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxTipoAdeudo.Valor = "";
            // 
            // dtMandato
            // 
            this.dtMandato.AutoHideBorder = false;
            this.dtMandato.BackColor = System.Drawing.SystemColors.Window;
            this.dtMandato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtMandato.ColumnasQueOcupa = 0;
            this.dtMandato.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtMandato.Etiqueta = "F. Mandato";
            this.dtMandato.FilasQueOcupa = 0;
            this.dtMandato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtMandato.Location = new System.Drawing.Point(307, 0);
            this.dtMandato.MaxLength = 0;
            this.dtMandato.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtMandato.Name = "dtMandato";
            this.dtMandato.Size = new System.Drawing.Size(78, 50);
            this.dtMandato.SoloLectura = false;
            this.dtMandato.TabIndex = 5;
            this.dtMandato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtMandato.Valor = null;
            // 
            // txtNumMandato
            // 
            this.txtNumMandato.AutoHideBorder = false;
            this.txtNumMandato.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumMandato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumMandato.ColumnasQueOcupa = 0;
            this.txtNumMandato.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtNumMandato.Etiqueta = "Mandato";
            this.txtNumMandato.FilasQueOcupa = 0;
            this.txtNumMandato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumMandato.Location = new System.Drawing.Point(224, 0);
            this.txtNumMandato.MaxLength = 0;
            this.txtNumMandato.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumMandato.Name = "txtNumMandato";
            this.txtNumMandato.Size = new System.Drawing.Size(83, 50);
            this.txtNumMandato.SoloLectura = false;
            this.txtNumMandato.TabIndex = 4;
            this.txtNumMandato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNumMandato.Valor = "";
            // 
            // txtNumRecibo
            // 
            this.txtNumRecibo.AutoHideBorder = false;
            this.txtNumRecibo.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumRecibo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumRecibo.ColumnasQueOcupa = 0;
            this.txtNumRecibo.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtNumRecibo.Etiqueta = "Recibo";
            this.txtNumRecibo.FilasQueOcupa = 0;
            this.txtNumRecibo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumRecibo.Location = new System.Drawing.Point(141, 0);
            this.txtNumRecibo.MaxLength = 0;
            this.txtNumRecibo.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumRecibo.Name = "txtNumRecibo";
            this.txtNumRecibo.Size = new System.Drawing.Size(83, 50);
            this.txtNumRecibo.SoloLectura = false;
            this.txtNumRecibo.TabIndex = 3;
            this.txtNumRecibo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNumRecibo.Valor = "";
            // 
            // dtCobro
            // 
            this.dtCobro.AutoHideBorder = false;
            this.dtCobro.BackColor = System.Drawing.SystemColors.Window;
            this.dtCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtCobro.ColumnasQueOcupa = 0;
            this.dtCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtCobro.Etiqueta = "Fecha Cobro";
            this.dtCobro.FilasQueOcupa = 0;
            this.dtCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtCobro.Location = new System.Drawing.Point(50, 0);
            this.dtCobro.MaxLength = 0;
            this.dtCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtCobro.Name = "dtCobro";
            this.dtCobro.Size = new System.Drawing.Size(91, 50);
            this.dtCobro.SoloLectura = false;
            this.dtCobro.TabIndex = 2;
            this.dtCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtCobro.Valor = null;
            // 
            // pnlChkCobrado
            // 
            this.pnlChkCobrado.Controls.Add(this.imgFacturar);
            this.pnlChkCobrado.Controls.Add(this.chkCobrado);
            this.pnlChkCobrado.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlChkCobrado.Location = new System.Drawing.Point(0, 0);
            this.pnlChkCobrado.Name = "pnlChkCobrado";
            this.pnlChkCobrado.Size = new System.Drawing.Size(50, 50);
            this.pnlChkCobrado.TabIndex = 1;
            // 
            // imgFacturar
            // 
            this.imgFacturar.Image = global::Comun.Properties.Resources.Realizada;
            this.imgFacturar.Location = new System.Drawing.Point(27, 21);
            this.imgFacturar.Name = "imgFacturar";
            this.imgFacturar.Size = new System.Drawing.Size(16, 16);
            this.imgFacturar.TabIndex = 103;
            this.imgFacturar.TabStop = false;
            // 
            // chkCobrado
            // 
            this.chkCobrado.AutoHideBorder = false;
            this.chkCobrado.BackColor = System.Drawing.SystemColors.Window;
            this.chkCobrado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkCobrado.ColumnasQueOcupa = 0;
            this.chkCobrado.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkCobrado.Etiqueta = "Cobrado";
            this.chkCobrado.FilasQueOcupa = 0;
            this.chkCobrado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkCobrado.Location = new System.Drawing.Point(0, 0);
            this.chkCobrado.MaxLength = 0;
            this.chkCobrado.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkCobrado.Name = "chkCobrado";
            this.chkCobrado.Size = new System.Drawing.Size(50, 50);
            this.chkCobrado.SoloLectura = false;
            this.chkCobrado.TabIndex = 1;
            this.chkCobrado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Logico;
            this.chkCobrado.Valor = false;
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.BackColor = System.Drawing.Color.White;
            this.pnlUsuario.Controls.Add(this.btnUsuario);
            this.pnlUsuario.Controls.Add(this.pnlSep42);
            this.pnlUsuario.Controls.Add(this.txtUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlUsuario.Location = new System.Drawing.Point(699, 0);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(282, 50);
            this.pnlUsuario.TabIndex = 4;
            this.pnlUsuario.TabStop = true;
            // 
            // btnUsuario
            // 
            this.btnUsuario.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnUsuario.BackColor = System.Drawing.Color.LightGray;
            this.btnUsuario.FlatAppearance.BorderSize = 0;
            this.btnUsuario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsuario.Location = new System.Drawing.Point(252, 18);
            this.btnUsuario.Name = "btnUsuario";
            this.btnUsuario.Size = new System.Drawing.Size(24, 23);
            this.btnUsuario.TabIndex = 2;
            this.btnUsuario.Text = "...";
            this.btnUsuario.UseVisualStyleBackColor = false;
            this.btnUsuario.Click += new System.EventHandler(this.btnUsuario_Click);
            // 
            // pnlSep42
            // 
            this.pnlSep42.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSep42.Location = new System.Drawing.Point(0, 0);
            this.pnlSep42.Name = "pnlSep42";
            this.pnlSep42.Size = new System.Drawing.Size(10, 50);
            this.pnlSep42.TabIndex = 60;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtUsuario.AutoHideBorder = false;
            this.txtUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.txtUsuario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtUsuario.ColumnasQueOcupa = 0;
            this.txtUsuario.Etiqueta = "Usuario";
            this.txtUsuario.FilasQueOcupa = 0;
            this.txtUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUsuario.Location = new System.Drawing.Point(7, 0);
            this.txtUsuario.MaxLength = 0;
            this.txtUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(240, 50);
            this.txtUsuario.SoloLectura = true;
            this.txtUsuario.TabIndex = 1;
            this.txtUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtUsuario.Valor = "";
            // 
            // pnlFormaCobro
            // 
            this.pnlFormaCobro.BackColor = System.Drawing.Color.White;
            this.pnlFormaCobro.Controls.Add(this.cbxFormaCobro);
            this.pnlFormaCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFormaCobro.Location = new System.Drawing.Point(120, 0);
            this.pnlFormaCobro.Name = "pnlFormaCobro";
            this.pnlFormaCobro.Size = new System.Drawing.Size(119, 50);
            this.pnlFormaCobro.TabIndex = 2;
            // 
            // cbxFormaCobro
            // 
            this.cbxFormaCobro.AutoHideBorder = false;
            this.cbxFormaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.cbxFormaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxFormaCobro.ColumnasQueOcupa = 0;
            this.cbxFormaCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxFormaCobro.Etiqueta = "Forma Cobro";
            this.cbxFormaCobro.FilasQueOcupa = 0;
            this.cbxFormaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxFormaCobro.Location = new System.Drawing.Point(0, 0);
            this.cbxFormaCobro.MaxLength = 0;
            this.cbxFormaCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxFormaCobro.Name = "cbxFormaCobro";
            this.cbxFormaCobro.Size = new System.Drawing.Size(109, 50);
            this.cbxFormaCobro.SoloLectura = false;
            this.cbxFormaCobro.TabIndex = 1;
            this.cbxFormaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxFormaCobro.Valor = "";
            // 
            // pnlTotal
            // 
            this.pnlTotal.BackColor = System.Drawing.Color.White;
            this.pnlTotal.Controls.Add(this.pnlSep41);
            this.pnlTotal.Controls.Add(this.txtTotal);
            this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTotal.Location = new System.Drawing.Point(0, 0);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(120, 50);
            this.pnlTotal.TabIndex = 1;
            // 
            // pnlSep41
            // 
            this.pnlSep41.Location = new System.Drawing.Point(110, 0);
            this.pnlSep41.Name = "pnlSep41";
            this.pnlSep41.Size = new System.Drawing.Size(10, 50);
            this.pnlSep41.TabIndex = 59;
            // 
            // txtTotal
            // 
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtTotal.AutoHideBorder = false;
            this.txtTotal.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTotal.ColumnasQueOcupa = 0;
            this.txtTotal.Etiqueta = "Total";
            this.txtTotal.FilasQueOcupa = 0;
            this.txtTotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTotal.Location = new System.Drawing.Point(0, 0);
            this.txtTotal.MaxLength = 0;
            this.txtTotal.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(108, 50);
            this.txtTotal.SoloLectura = false;
            this.txtTotal.TabIndex = 1;
            this.txtTotal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtTotal.Valor = null;
            this.txtTotal.EnabledChanged += new System.EventHandler(this.txtTotal_EnabledChanged);
            // 
            // pnlCobroCaja
            // 
            this.pnlCobroCaja.Controls.Add(this.pnlUnidades);
            this.pnlCobroCaja.Controls.Add(this.pnlCtaCobro);
            this.pnlCobroCaja.Controls.Add(this.pnlChkImp);
            this.pnlCobroCaja.Controls.Add(this.pnlCobrado);
            this.pnlCobroCaja.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCobroCaja.Location = new System.Drawing.Point(0, 280);
            this.pnlCobroCaja.Name = "pnlCobroCaja";
            this.pnlCobroCaja.Size = new System.Drawing.Size(981, 50);
            this.pnlCobroCaja.TabIndex = 5;
            this.pnlCobroCaja.Visible = false;
            // 
            // pnlUnidades
            // 
            this.pnlUnidades.BackColor = System.Drawing.Color.White;
            this.pnlUnidades.Controls.Add(this.txtCurImporte);
            this.pnlUnidades.Controls.Add(this.txtCurUnidad);
            this.pnlUnidades.Controls.Add(this.txtCurPrecioUnidad);
            this.pnlUnidades.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlUnidades.Location = new System.Drawing.Point(71, 0);
            this.pnlUnidades.Name = "pnlUnidades";
            this.pnlUnidades.Size = new System.Drawing.Size(257, 50);
            this.pnlUnidades.TabIndex = 2;
            // 
            // txtCurImporte
            // 
            this.txtCurImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtCurImporte.AutoHideBorder = false;
            this.txtCurImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCurImporte.ColumnasQueOcupa = 0;
            this.txtCurImporte.Etiqueta = "Imp.";
            this.txtCurImporte.FilasQueOcupa = 0;
            this.txtCurImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCurImporte.Location = new System.Drawing.Point(116, 0);
            this.txtCurImporte.MaxLength = 0;
            this.txtCurImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCurImporte.Name = "txtCurImporte";
            this.txtCurImporte.Size = new System.Drawing.Size(124, 50);
            this.txtCurImporte.SoloLectura = false;
            this.txtCurImporte.TabIndex = 3;
            this.txtCurImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtCurImporte.Valor = null;
            // 
            // txtCurUnidad
            // 
            this.txtCurUnidad.AutoHideBorder = false;
            this.txtCurUnidad.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurUnidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCurUnidad.ColumnasQueOcupa = 0;
            this.txtCurUnidad.Etiqueta = "Unid.";
            this.txtCurUnidad.FilasQueOcupa = 0;
            this.txtCurUnidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCurUnidad.Location = new System.Drawing.Point(60, 0);
            this.txtCurUnidad.MaxLength = 0;
            this.txtCurUnidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCurUnidad.Name = "txtCurUnidad";
            this.txtCurUnidad.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.txtCurUnidad.Size = new System.Drawing.Size(50, 50);
            this.txtCurUnidad.SoloLectura = false;
            this.txtCurUnidad.TabIndex = 2;
            this.txtCurUnidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtCurUnidad.Valor = null;
            // 
            // txtCurPrecioUnidad
            // 
            this.txtCurPrecioUnidad.AutoHideBorder = false;
            this.txtCurPrecioUnidad.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurPrecioUnidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCurPrecioUnidad.ColumnasQueOcupa = 0;
            this.txtCurPrecioUnidad.Etiqueta = "Imp. Unid.";
            this.txtCurPrecioUnidad.FilasQueOcupa = 0;
            this.txtCurPrecioUnidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCurPrecioUnidad.Location = new System.Drawing.Point(0, 0);
            this.txtCurPrecioUnidad.MaxLength = 0;
            this.txtCurPrecioUnidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCurPrecioUnidad.Name = "txtCurPrecioUnidad";
            this.txtCurPrecioUnidad.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.txtCurPrecioUnidad.Size = new System.Drawing.Size(57, 50);
            this.txtCurPrecioUnidad.SoloLectura = false;
            this.txtCurPrecioUnidad.TabIndex = 1;
            this.txtCurPrecioUnidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtCurPrecioUnidad.Valor = null;
            // 
            // pnlCtaCobro
            // 
            this.pnlCtaCobro.BackColor = System.Drawing.Color.White;
            this.pnlCtaCobro.Controls.Add(this.ctrlCtaCobro);
            this.pnlCtaCobro.Controls.Add(this.lblCtaCobro);
            this.pnlCtaCobro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCtaCobro.Location = new System.Drawing.Point(71, 0);
            this.pnlCtaCobro.Name = "pnlCtaCobro";
            this.pnlCtaCobro.Size = new System.Drawing.Size(910, 50);
            this.pnlCtaCobro.TabIndex = 3;
            // 
            // ctrlCtaCobro
            // 
            this.ctrlCtaCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlCtaCobro.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaCobro.Cuenta = null;
            this.ctrlCtaCobro.Location = new System.Drawing.Point(276, 19);
            this.ctrlCtaCobro.Name = "ctrlCtaCobro";
            this.ctrlCtaCobro.Prefijo = null;
            this.ctrlCtaCobro.PrefijoMayor = null;
            this.ctrlCtaCobro.PrefijoMenor = null;
            this.ctrlCtaCobro.ReadOnly = false;
            this.ctrlCtaCobro.Size = new System.Drawing.Size(628, 24);
            this.ctrlCtaCobro.TabIndex = 1;
            this.ctrlCtaCobro.CuentaModificada += new System.EventHandler(this.ctrlCtaCobro_CuentaModificada);
            // 
            // lblCtaCobro
            // 
            this.lblCtaCobro.AutoSize = true;
            this.lblCtaCobro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCtaCobro.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaCobro.Location = new System.Drawing.Point(3, 5);
            this.lblCtaCobro.Name = "lblCtaCobro";
            this.lblCtaCobro.Size = new System.Drawing.Size(57, 13);
            this.lblCtaCobro.TabIndex = 20;
            this.lblCtaCobro.Text = "Cta. Cobro";
            // 
            // pnlChkImp
            // 
            this.pnlChkImp.BackColor = System.Drawing.Color.White;
            this.pnlChkImp.Controls.Add(this.mnChkImpagado);
            this.pnlChkImp.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlChkImp.Location = new System.Drawing.Point(15, 0);
            this.pnlChkImp.Name = "pnlChkImp";
            this.pnlChkImp.Size = new System.Drawing.Size(56, 50);
            this.pnlChkImp.TabIndex = 1;
            // 
            // mnChkImpagado
            // 
            this.mnChkImpagado.AutoHideBorder = false;
            this.mnChkImpagado.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkImpagado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkImpagado.ColumnasQueOcupa = 0;
            this.mnChkImpagado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnChkImpagado.Etiqueta = "Impagado";
            this.mnChkImpagado.FilasQueOcupa = 0;
            this.mnChkImpagado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkImpagado.Location = new System.Drawing.Point(0, 0);
            this.mnChkImpagado.MaxLength = 0;
            this.mnChkImpagado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnChkImpagado.Name = "mnChkImpagado";
            this.mnChkImpagado.Size = new System.Drawing.Size(56, 50);
            this.mnChkImpagado.SoloLectura = false;
            this.mnChkImpagado.TabIndex = 1;
            this.mnChkImpagado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Logico;
            this.mnChkImpagado.Valor = false;
            // 
            // pnlCobrado
            // 
            this.pnlCobrado.BackColor = System.Drawing.Color.White;
            this.pnlCobrado.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCobrado.Location = new System.Drawing.Point(0, 0);
            this.pnlCobrado.Name = "pnlCobrado";
            this.pnlCobrado.Size = new System.Drawing.Size(15, 50);
            this.pnlCobrado.TabIndex = 15;
            // 
            // pnlCombos
            // 
            this.pnlCombos.BackColor = System.Drawing.Color.White;
            this.pnlCombos.Controls.Add(this.cmbSelTipoDto);
            this.pnlCombos.Controls.Add(this.cmbSelFormaPago);
            this.pnlCombos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCombos.Location = new System.Drawing.Point(0, 330);
            this.pnlCombos.Name = "pnlCombos";
            this.pnlCombos.Size = new System.Drawing.Size(981, 40);
            this.pnlCombos.TabIndex = 6;
            this.pnlCombos.Visible = false;
            // 
            // cmbSelTipoDto
            // 
            this.cmbSelTipoDto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSelTipoDto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelTipoDto.DropDownWidth = 115;
            this.cmbSelTipoDto.FormattingEnabled = true;
            this.cmbSelTipoDto.Items.AddRange(new object[] {
            "Aplicar el mismo Descuento a todos los Cobros",
            "Aplicar a cada registro su Descuento por Defecto"});
            this.cmbSelTipoDto.Location = new System.Drawing.Point(359, 9);
            this.cmbSelTipoDto.MaxLength = 40;
            this.cmbSelTipoDto.Name = "cmbSelTipoDto";
            this.cmbSelTipoDto.Size = new System.Drawing.Size(600, 21);
            this.cmbSelTipoDto.TabIndex = 2;
            // 
            // cmbSelFormaPago
            // 
            this.cmbSelFormaPago.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbSelFormaPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelFormaPago.DropDownWidth = 115;
            this.cmbSelFormaPago.FormattingEnabled = true;
            this.cmbSelFormaPago.Items.AddRange(new object[] {
            "La misma Forma de Cobro a todos los Cobros",
            "La asignada a cada registro; si no tiene, la del desplegable"});
            this.cmbSelFormaPago.Location = new System.Drawing.Point(19, 9);
            this.cmbSelFormaPago.MaxLength = 40;
            this.cmbSelFormaPago.Name = "cmbSelFormaPago";
            this.cmbSelFormaPago.Size = new System.Drawing.Size(309, 21);
            this.cmbSelFormaPago.TabIndex = 1;
            // 
            // pnlImpagado
            // 
            this.pnlImpagado.BackColor = System.Drawing.Color.White;
            this.pnlImpagado.Controls.Add(this.txtImporteImpag);
            this.pnlImpagado.Controls.Add(this.dtImpagado);
            this.pnlImpagado.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImpagado.Location = new System.Drawing.Point(0, 0);
            this.pnlImpagado.Name = "pnlImpagado";
            this.pnlImpagado.Size = new System.Drawing.Size(213, 59);
            this.pnlImpagado.TabIndex = 1;
            this.pnlImpagado.Visible = false;
            // 
            // txtImporteImpag
            // 
            this.txtImporteImpag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtImporteImpag.AutoHideBorder = false;
            this.txtImporteImpag.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporteImpag.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporteImpag.ColumnasQueOcupa = 0;
            this.txtImporteImpag.Etiqueta = "Importe";
            this.txtImporteImpag.FilasQueOcupa = 0;
            this.txtImporteImpag.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporteImpag.Location = new System.Drawing.Point(109, 0);
            this.txtImporteImpag.MaxLength = 0;
            this.txtImporteImpag.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporteImpag.Name = "txtImporteImpag";
            this.txtImporteImpag.Size = new System.Drawing.Size(98, 50);
            this.txtImporteImpag.SoloLectura = false;
            this.txtImporteImpag.TabIndex = 2;
            this.txtImporteImpag.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Moneda;
            this.txtImporteImpag.Valor = null;
            // 
            // dtImpagado
            // 
            this.dtImpagado.AutoHideBorder = false;
            this.dtImpagado.BackColor = System.Drawing.SystemColors.Window;
            this.dtImpagado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtImpagado.ColumnasQueOcupa = 0;
            this.dtImpagado.Etiqueta = "Fecha Alta";
            this.dtImpagado.FilasQueOcupa = 0;
            this.dtImpagado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtImpagado.Location = new System.Drawing.Point(0, 0);
            this.dtImpagado.MaxLength = 0;
            this.dtImpagado.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtImpagado.Name = "dtImpagado";
            this.dtImpagado.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.dtImpagado.Size = new System.Drawing.Size(108, 50);
            this.dtImpagado.SoloLectura = false;
            this.dtImpagado.TabIndex = 1;
            this.dtImpagado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtImpagado.Valor = null;
            // 
            // pnlTipologias
            // 
            this.pnlTipologias.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTipologias.Controls.Add(this.pnlTipologia3);
            this.pnlTipologias.Controls.Add(this.pnlTipologia2);
            this.pnlTipologias.Controls.Add(this.pnlTipologia1);
            this.pnlTipologias.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipologias.Location = new System.Drawing.Point(213, 0);
            this.pnlTipologias.Name = "pnlTipologias";
            this.pnlTipologias.Size = new System.Drawing.Size(400, 59);
            this.pnlTipologias.TabIndex = 2;
            this.pnlTipologias.Visible = false;
            // 
            // pnlTipologia3
            // 
            this.pnlTipologia3.BackColor = System.Drawing.Color.White;
            this.pnlTipologia3.Controls.Add(this.cbxTipologia3);
            this.pnlTipologia3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipologia3.Location = new System.Drawing.Point(269, 0);
            this.pnlTipologia3.Name = "pnlTipologia3";
            this.pnlTipologia3.Size = new System.Drawing.Size(128, 59);
            this.pnlTipologia3.TabIndex = 3;
            // 
            // cbxTipologia3
            // 
            this.cbxTipologia3.AutoHideBorder = false;
            this.cbxTipologia3.BackColor = System.Drawing.SystemColors.Window;
            this.cbxTipologia3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxTipologia3.ColumnasQueOcupa = 0;
            this.cbxTipologia3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTipologia3.Etiqueta = "Tipologías Recibo 3";
            this.cbxTipologia3.FilasQueOcupa = 0;
            this.cbxTipologia3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxTipologia3.Location = new System.Drawing.Point(0, 0);
            this.cbxTipologia3.MaxLength = 0;
            this.cbxTipologia3.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxTipologia3.Name = "cbxTipologia3";
            this.cbxTipologia3.Size = new System.Drawing.Size(128, 59);
            this.cbxTipologia3.SoloLectura = false;
            this.cbxTipologia3.TabIndex = 1;
            this.cbxTipologia3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxTipologia3.Valor = "";
            // 
            // pnlTipologia2
            // 
            this.pnlTipologia2.BackColor = System.Drawing.Color.White;
            this.pnlTipologia2.Controls.Add(this.cbxTipologia2);
            this.pnlTipologia2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipologia2.Location = new System.Drawing.Point(134, 0);
            this.pnlTipologia2.Name = "pnlTipologia2";
            this.pnlTipologia2.Size = new System.Drawing.Size(135, 59);
            this.pnlTipologia2.TabIndex = 2;
            // 
            // cbxTipologia2
            // 
            this.cbxTipologia2.AutoHideBorder = false;
            this.cbxTipologia2.BackColor = System.Drawing.SystemColors.Window;
            this.cbxTipologia2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxTipologia2.ColumnasQueOcupa = 0;
            this.cbxTipologia2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTipologia2.Etiqueta = "Tipologías Recibo 2";
            this.cbxTipologia2.FilasQueOcupa = 0;
            this.cbxTipologia2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxTipologia2.Location = new System.Drawing.Point(0, 0);
            this.cbxTipologia2.MaxLength = 0;
            this.cbxTipologia2.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxTipologia2.Name = "cbxTipologia2";
            this.cbxTipologia2.Size = new System.Drawing.Size(135, 59);
            this.cbxTipologia2.SoloLectura = false;
            this.cbxTipologia2.TabIndex = 1;
            this.cbxTipologia2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxTipologia2.Valor = "";
            // 
            // pnlTipologia1
            // 
            this.pnlTipologia1.BackColor = System.Drawing.Color.White;
            this.pnlTipologia1.Controls.Add(this.cbxTipologia1);
            this.pnlTipologia1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipologia1.Location = new System.Drawing.Point(0, 0);
            this.pnlTipologia1.Name = "pnlTipologia1";
            this.pnlTipologia1.Size = new System.Drawing.Size(134, 59);
            this.pnlTipologia1.TabIndex = 1;
            // 
            // cbxTipologia1
            // 
            this.cbxTipologia1.AutoHideBorder = false;
            this.cbxTipologia1.BackColor = System.Drawing.SystemColors.Window;
            this.cbxTipologia1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxTipologia1.ColumnasQueOcupa = 0;
            this.cbxTipologia1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTipologia1.Etiqueta = "Tipologías Recibo 1";
            this.cbxTipologia1.FilasQueOcupa = 0;
            this.cbxTipologia1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxTipologia1.Location = new System.Drawing.Point(0, 0);
            this.cbxTipologia1.MaxLength = 0;
            this.cbxTipologia1.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxTipologia1.Name = "cbxTipologia1";
            this.cbxTipologia1.Size = new System.Drawing.Size(134, 59);
            this.cbxTipologia1.SoloLectura = false;
            this.cbxTipologia1.TabIndex = 1;
            this.cbxTipologia1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxTipologia1.Valor = "";
            // 
            // pnlInferior
            // 
            this.pnlInferior.BackColor = System.Drawing.Color.White;
            this.pnlInferior.Controls.Add(this.pnlTipologias);
            this.pnlInferior.Controls.Add(this.pnlImpagado);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInferior.Location = new System.Drawing.Point(0, 370);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(981, 59);
            this.pnlInferior.TabIndex = 7;
            // 
            // pnlSupBlanco
            // 
            this.pnlSupBlanco.Controls.Add(this.panel2);
            this.pnlSupBlanco.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSupBlanco.Location = new System.Drawing.Point(0, 0);
            this.pnlSupBlanco.Name = "pnlSupBlanco";
            this.pnlSupBlanco.Size = new System.Drawing.Size(981, 10);
            this.pnlSupBlanco.TabIndex = 23;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(981, 10);
            this.panel2.TabIndex = 25;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(981, 10);
            this.panel3.TabIndex = 24;
            // 
            // pnlInfBlanco
            // 
            this.pnlInfBlanco.Controls.Add(this.label1);
            this.pnlInfBlanco.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfBlanco.Location = new System.Drawing.Point(0, 260);
            this.pnlInfBlanco.Name = "pnlInfBlanco";
            this.pnlInfBlanco.Size = new System.Drawing.Size(981, 20);
            this.pnlInfBlanco.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(635, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "LOS PANELES POR DEBAJO DE ESTE SON INVISIBLES. COLOCAR PANELES SEPARADORES PARA SI" +
                "MULAR 2 COLUMNAS";
            this.label1.Visible = false;
            // 
            // pnlPaciente
            // 
            this.pnlPaciente.Controls.Add(this.txtPaciente);
            this.pnlPaciente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPaciente.Location = new System.Drawing.Point(0, 60);
            this.pnlPaciente.Name = "pnlPaciente";
            this.pnlPaciente.Size = new System.Drawing.Size(981, 50);
            this.pnlPaciente.TabIndex = 1;
            this.pnlPaciente.Visible = false;
            // 
            // txtPaciente
            // 
            this.txtPaciente.AutoHideBorder = false;
            this.txtPaciente.BackColor = System.Drawing.SystemColors.Window;
            this.txtPaciente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPaciente.ColumnasQueOcupa = 0;
            this.txtPaciente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPaciente.Etiqueta = "Paciente";
            this.txtPaciente.FilasQueOcupa = 0;
            this.txtPaciente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPaciente.Location = new System.Drawing.Point(0, 0);
            this.txtPaciente.MaxLength = 0;
            this.txtPaciente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPaciente.Name = "txtPaciente";
            this.txtPaciente.Size = new System.Drawing.Size(981, 50);
            this.txtPaciente.SoloLectura = true;
            this.txtPaciente.TabIndex = 56;
            this.txtPaciente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtPaciente.Valor = "";
            // 
            // pnlDatosPrevCobro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlCombos);
            this.Controls.Add(this.pnlCobroCaja);
            this.Controls.Add(this.pnlInfBlanco);
            this.Controls.Add(this.pnlImporteYUsuario);
            this.Controls.Add(this.pnlFechasConcepto);
            this.Controls.Add(this.pnlExpAl);
            this.Controls.Add(this.pnlPaciente);
            this.Controls.Add(this.pnlNumCobroCli);
            this.Controls.Add(this.pnlSupBlanco);
            this.Name = "pnlDatosPrevCobro";
            this.Size = new System.Drawing.Size(981, 456);
            this.pnlNumCobroCli.ResumeLayout(false);
            this.pnlCliente.ResumeLayout(false);
            this.pnlCentro.ResumeLayout(false);
            this.pnlNumCobro.ResumeLayout(false);
            this.pnlExpAl.ResumeLayout(false);
            this.pnlDatosExpediente.ResumeLayout(false);
            this.pnlAlumno.ResumeLayout(false);
            this.pnlFechasConcepto.ResumeLayout(false);
            this.pnlPer.ResumeLayout(false);
            this.pnlConcepto.ResumeLayout(false);
            this.pnlFechas.ResumeLayout(false);
            this.pnlImporteYUsuario.ResumeLayout(false);
            this.pnlDatosCobro.ResumeLayout(false);
            this.pnlChkCobrado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgFacturar)).EndInit();
            this.pnlUsuario.ResumeLayout(false);
            this.pnlFormaCobro.ResumeLayout(false);
            this.pnlTotal.ResumeLayout(false);
            this.pnlCobroCaja.ResumeLayout(false);
            this.pnlUnidades.ResumeLayout(false);
            this.pnlCtaCobro.ResumeLayout(false);
            this.pnlCtaCobro.PerformLayout();
            this.pnlChkImp.ResumeLayout(false);
            this.pnlCombos.ResumeLayout(false);
            this.pnlImpagado.ResumeLayout(false);
            this.pnlTipologias.ResumeLayout(false);
            this.pnlTipologia3.ResumeLayout(false);
            this.pnlTipologia2.ResumeLayout(false);
            this.pnlTipologia1.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.pnlSupBlanco.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlInfBlanco.ResumeLayout(false);
            this.pnlInfBlanco.PerformLayout();
            this.pnlPaciente.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
