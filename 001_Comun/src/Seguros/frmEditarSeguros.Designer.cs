using static Modelo.Configuracion.Visualizacion;

namespace Comun.Seguros
{
	partial class frmEditarSeguros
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

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
			this.lblTitulo = new System.Windows.Forms.Label();
			this.mnObservaciones = new Controles.MNCampo();
			this.mnTramitador = new Controles.MNCampo();
			this.mnMatricula = new Controles.MNCampo();
			this.mnNumSiniestro = new Controles.MNCampo();
			this.mnNumPoliza = new Controles.MNCampo();
			this.mnAsegurado = new Controles.MNCampo();
			this.mnConductor = new Controles.MNCampo();
			this.mnTomador = new Controles.MNCampo();
			this.mnPropietario = new Controles.MNCampo();
			this.mnReclamacion = new Controles.MNCampo();
			this.mnDireccionCia = new Controles.MNCampo();
			this.mnCompaniaSeguro = new Controles.MNCampo();
			this.mnTelefono = new Controles.MNCampo();
			this.mnCiaPropia = new Controles.MNCampo();
			this.pnlContenido = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlContenido.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAceptar
			// 
			this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAceptar.ForeColor = System.Drawing.Color.White;
			this.btnAceptar.Location = new System.Drawing.Point(352, 4);
			this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.btnAceptar.MinimumSize = new System.Drawing.Size(0, 45);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(90, 45);
			this.btnAceptar.TabIndex = 90;
			this.btnAceptar.Text = "&Guardar";
			this.btnAceptar.UseVisualStyleBackColor = false;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// lblTitulo
			// 
			this.lblTitulo.AutoSize = true;
			this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.lblTitulo.Location = new System.Drawing.Point(11, 10);
			this.lblTitulo.Name = "lblTitulo";
			this.lblTitulo.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.lblTitulo.Size = new System.Drawing.Size(190, 20);
			this.lblTitulo.TabIndex = 0;
			this.lblTitulo.Text = "Compañía de Seguros";
			// 
			// mnObservaciones
			// 
			this.mnObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnObservaciones.BackColor = System.Drawing.SystemColors.Window;
			this.mnObservaciones.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnObservaciones.ColumnasQueOcupa = 0;
			this.mnObservaciones.Etiqueta = "Observaciones";
			this.mnObservaciones.FilasQueOcupa = 0;
			this.mnObservaciones.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnObservaciones.Location = new System.Drawing.Point(15, 248);
			this.mnObservaciones.MaxLength = 255;
			this.mnObservaciones.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnObservaciones.Name = "mnObservaciones";
			this.mnObservaciones.Size = new System.Drawing.Size(415, 46);
			this.mnObservaciones.SoloLectura = false;
			this.mnObservaciones.TabIndex = 13;
			this.mnObservaciones.TieneImg = false;
			this.mnObservaciones.Tipo = TipoCampo.Texto;
			this.mnObservaciones.Valor = "";
			// 
			// mnTramitador
			// 
			this.mnTramitador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnTramitador.BackColor = System.Drawing.SystemColors.Window;
			this.mnTramitador.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnTramitador.ColumnasQueOcupa = 0;
			this.mnTramitador.Etiqueta = "Tramitador";
			this.mnTramitador.FilasQueOcupa = 0;
			this.mnTramitador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnTramitador.Location = new System.Drawing.Point(436, 248);
			this.mnTramitador.MaxLength = 100;
			this.mnTramitador.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnTramitador.Name = "mnTramitador";
			this.mnTramitador.Size = new System.Drawing.Size(435, 46);
			this.mnTramitador.SoloLectura = false;
			this.mnTramitador.TabIndex = 14;
			this.mnTramitador.TieneImg = false;
			this.mnTramitador.Tipo = TipoCampo.Texto;
			this.mnTramitador.Valor = "";
			// 
			// mnMatricula
			// 
			this.mnMatricula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnMatricula.BackColor = System.Drawing.SystemColors.Window;
			this.mnMatricula.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnMatricula.ColumnasQueOcupa = 0;
			this.mnMatricula.Etiqueta = "Matrícula";
			this.mnMatricula.FilasQueOcupa = 0;
			this.mnMatricula.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnMatricula.Location = new System.Drawing.Point(760, 92);
			this.mnMatricula.MaxLength = 20;
			this.mnMatricula.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnMatricula.Name = "mnMatricula";
			this.mnMatricula.Size = new System.Drawing.Size(111, 46);
			this.mnMatricula.SoloLectura = false;
			this.mnMatricula.TabIndex = 8;
			this.mnMatricula.TieneImg = false;
			this.mnMatricula.Tipo = TipoCampo.Texto;
			this.mnMatricula.Valor = "";
			// 
			// mnNumSiniestro
			// 
			this.mnNumSiniestro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnNumSiniestro.BackColor = System.Drawing.SystemColors.Window;
			this.mnNumSiniestro.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnNumSiniestro.ColumnasQueOcupa = 0;
			this.mnNumSiniestro.Etiqueta = "Núm. Siniestro";
			this.mnNumSiniestro.FilasQueOcupa = 0;
			this.mnNumSiniestro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnNumSiniestro.Location = new System.Drawing.Point(604, 92);
			this.mnNumSiniestro.MaxLength = 20;
			this.mnNumSiniestro.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnNumSiniestro.Name = "mnNumSiniestro";
			this.mnNumSiniestro.Size = new System.Drawing.Size(150, 46);
			this.mnNumSiniestro.SoloLectura = false;
			this.mnNumSiniestro.TabIndex = 7;
			this.mnNumSiniestro.TieneImg = false;
			this.mnNumSiniestro.Tipo = TipoCampo.Texto;
			this.mnNumSiniestro.Valor = "";
			// 
			// mnNumPoliza
			// 
			this.mnNumPoliza.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnNumPoliza.BackColor = System.Drawing.SystemColors.Window;
			this.mnNumPoliza.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnNumPoliza.ColumnasQueOcupa = 0;
			this.mnNumPoliza.Etiqueta = "Núm. Póliza";
			this.mnNumPoliza.FilasQueOcupa = 0;
			this.mnNumPoliza.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnNumPoliza.Location = new System.Drawing.Point(436, 92);
			this.mnNumPoliza.MaxLength = 20;
			this.mnNumPoliza.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnNumPoliza.Name = "mnNumPoliza";
			this.mnNumPoliza.Size = new System.Drawing.Size(162, 46);
			this.mnNumPoliza.SoloLectura = false;
			this.mnNumPoliza.TabIndex = 6;
			this.mnNumPoliza.TieneImg = false;
			this.mnNumPoliza.Tipo = TipoCampo.Texto;
			this.mnNumPoliza.Valor = "";
			// 
			// mnAsegurado
			// 
			this.mnAsegurado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnAsegurado.BackColor = System.Drawing.SystemColors.Window;
			this.mnAsegurado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnAsegurado.ColumnasQueOcupa = 0;
			this.mnAsegurado.Etiqueta = "Asegurado";
			this.mnAsegurado.FilasQueOcupa = 0;
			this.mnAsegurado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnAsegurado.Location = new System.Drawing.Point(15, 196);
			this.mnAsegurado.MaxLength = 100;
			this.mnAsegurado.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnAsegurado.Name = "mnAsegurado";
			this.mnAsegurado.Size = new System.Drawing.Size(415, 46);
			this.mnAsegurado.SoloLectura = false;
			this.mnAsegurado.TabIndex = 11;
			this.mnAsegurado.TieneImg = false;
			this.mnAsegurado.Tipo = TipoCampo.Texto;
			this.mnAsegurado.Valor = "";
			// 
			// mnConductor
			// 
			this.mnConductor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnConductor.BackColor = System.Drawing.SystemColors.Window;
			this.mnConductor.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnConductor.ColumnasQueOcupa = 0;
			this.mnConductor.Etiqueta = "Conductor";
			this.mnConductor.FilasQueOcupa = 0;
			this.mnConductor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnConductor.Location = new System.Drawing.Point(436, 196);
			this.mnConductor.MaxLength = 100;
			this.mnConductor.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnConductor.Name = "mnConductor";
			this.mnConductor.Size = new System.Drawing.Size(435, 46);
			this.mnConductor.SoloLectura = false;
			this.mnConductor.TabIndex = 12;
			this.mnConductor.TieneImg = false;
			this.mnConductor.Tipo = TipoCampo.Texto;
			this.mnConductor.Valor = "";
			// 
			// mnTomador
			// 
			this.mnTomador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnTomador.BackColor = System.Drawing.SystemColors.Window;
			this.mnTomador.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnTomador.ColumnasQueOcupa = 0;
			this.mnTomador.Etiqueta = "Tomador";
			this.mnTomador.FilasQueOcupa = 0;
			this.mnTomador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnTomador.Location = new System.Drawing.Point(15, 144);
			this.mnTomador.MaxLength = 100;
			this.mnTomador.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnTomador.Name = "mnTomador";
			this.mnTomador.Size = new System.Drawing.Size(415, 46);
			this.mnTomador.SoloLectura = false;
			this.mnTomador.TabIndex = 9;
			this.mnTomador.TieneImg = false;
			this.mnTomador.Tipo = TipoCampo.Texto;
			this.mnTomador.Valor = "";
			// 
			// mnPropietario
			// 
			this.mnPropietario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnPropietario.BackColor = System.Drawing.SystemColors.Window;
			this.mnPropietario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnPropietario.ColumnasQueOcupa = 0;
			this.mnPropietario.Etiqueta = "Propietario";
			this.mnPropietario.FilasQueOcupa = 0;
			this.mnPropietario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnPropietario.Location = new System.Drawing.Point(436, 144);
			this.mnPropietario.MaxLength = 100;
			this.mnPropietario.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnPropietario.Name = "mnPropietario";
			this.mnPropietario.Size = new System.Drawing.Size(435, 46);
			this.mnPropietario.SoloLectura = false;
			this.mnPropietario.TabIndex = 10;
			this.mnPropietario.TieneImg = false;
			this.mnPropietario.Tipo = TipoCampo.Texto;
			this.mnPropietario.Valor = "";
			// 
			// mnReclamacion
			// 
			this.mnReclamacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnReclamacion.BackColor = System.Drawing.SystemColors.Window;
			this.mnReclamacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnReclamacion.ColumnasQueOcupa = 0;
			this.mnReclamacion.Etiqueta = "Reclamación Cía.";
			this.mnReclamacion.FilasQueOcupa = 0;
			this.mnReclamacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnReclamacion.Location = new System.Drawing.Point(604, 40);
			this.mnReclamacion.MaxLength = 20;
			this.mnReclamacion.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnReclamacion.Name = "mnReclamacion";
			this.mnReclamacion.Size = new System.Drawing.Size(150, 46);
			this.mnReclamacion.SoloLectura = false;
			this.mnReclamacion.TabIndex = 3;
			this.mnReclamacion.TieneImg = false;
			this.mnReclamacion.Tipo = TipoCampo.Texto;
			this.mnReclamacion.Valor = "";
			// 
			// mnDireccionCia
			// 
			this.mnDireccionCia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnDireccionCia.BackColor = System.Drawing.SystemColors.Window;
			this.mnDireccionCia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnDireccionCia.ColumnasQueOcupa = 0;
			this.mnDireccionCia.Etiqueta = "Dirección Compañía";
			this.mnDireccionCia.FilasQueOcupa = 0;
			this.mnDireccionCia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnDireccionCia.Location = new System.Drawing.Point(15, 92);
			this.mnDireccionCia.MaxLength = 100;
			this.mnDireccionCia.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnDireccionCia.Name = "mnDireccionCia";
			this.mnDireccionCia.Size = new System.Drawing.Size(415, 46);
			this.mnDireccionCia.SoloLectura = false;
			this.mnDireccionCia.TabIndex = 5;
			this.mnDireccionCia.TieneImg = false;
			this.mnDireccionCia.Tipo = TipoCampo.Texto;
			this.mnDireccionCia.Valor = "";
			// 
			// mnCompaniaSeguro
			// 
			this.mnCompaniaSeguro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnCompaniaSeguro.BackColor = System.Drawing.SystemColors.Window;
			this.mnCompaniaSeguro.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnCompaniaSeguro.ColumnasQueOcupa = 0;
			this.mnCompaniaSeguro.Etiqueta = "Compañía de Seguros";
			this.mnCompaniaSeguro.FilasQueOcupa = 0;
			this.mnCompaniaSeguro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCompaniaSeguro.Location = new System.Drawing.Point(15, 40);
			this.mnCompaniaSeguro.MaxLength = 100;
			this.mnCompaniaSeguro.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnCompaniaSeguro.Name = "mnCompaniaSeguro";
			this.mnCompaniaSeguro.Size = new System.Drawing.Size(415, 46);
			this.mnCompaniaSeguro.SoloLectura = false;
			this.mnCompaniaSeguro.TabIndex = 1;
			this.mnCompaniaSeguro.TieneImg = false;
			this.mnCompaniaSeguro.Tipo = TipoCampo.Texto;
			this.mnCompaniaSeguro.Valor = "";
			// 
			// mnTelefono
			// 
			this.mnTelefono.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnTelefono.BackColor = System.Drawing.SystemColors.Window;
			this.mnTelefono.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnTelefono.ColumnasQueOcupa = 0;
			this.mnTelefono.Etiqueta = "Teléfono Cía.";
			this.mnTelefono.FilasQueOcupa = 0;
			this.mnTelefono.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnTelefono.Location = new System.Drawing.Point(436, 40);
			this.mnTelefono.MaxLength = 20;
			this.mnTelefono.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnTelefono.Name = "mnTelefono";
			this.mnTelefono.Size = new System.Drawing.Size(162, 46);
			this.mnTelefono.SoloLectura = false;
			this.mnTelefono.TabIndex = 2;
			this.mnTelefono.TieneImg = false;
			this.mnTelefono.Tipo = TipoCampo.Texto;
			this.mnTelefono.Valor = "";
			// 
			// mnCiaPropia
			// 
			this.mnCiaPropia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mnCiaPropia.BackColor = System.Drawing.SystemColors.Window;
			this.mnCiaPropia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnCiaPropia.ColumnasQueOcupa = 0;
			this.mnCiaPropia.Etiqueta = "Cliente";
			this.mnCiaPropia.FilasQueOcupa = 0;
			this.mnCiaPropia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCiaPropia.Location = new System.Drawing.Point(760, 40);
			this.mnCiaPropia.MaxLength = 100;
			this.mnCiaPropia.MinimumSize = new System.Drawing.Size(0, 45);
			this.mnCiaPropia.Name = "mnCiaPropia";
			this.mnCiaPropia.Size = new System.Drawing.Size(50, 46);
			this.mnCiaPropia.SoloLectura = false;
			this.mnCiaPropia.TabIndex = 4;
			this.mnCiaPropia.TieneImg = false;
			this.mnCiaPropia.Tipo = TipoCampo.Booleano;
			this.mnCiaPropia.Valor = false;
			// 
			// pnlContenido
			// 
			this.pnlContenido.AutoSize = true;
			this.pnlContenido.BackColor = System.Drawing.Color.White;
			this.pnlContenido.Controls.Add(this.mnObservaciones);
			this.pnlContenido.Controls.Add(this.mnTramitador);
			this.pnlContenido.Controls.Add(this.mnMatricula);
			this.pnlContenido.Controls.Add(this.mnNumSiniestro);
			this.pnlContenido.Controls.Add(this.mnNumPoliza);
			this.pnlContenido.Controls.Add(this.mnAsegurado);
			this.pnlContenido.Controls.Add(this.mnConductor);
			this.pnlContenido.Controls.Add(this.mnTomador);
			this.pnlContenido.Controls.Add(this.mnPropietario);
			this.pnlContenido.Controls.Add(this.mnReclamacion);
			this.pnlContenido.Controls.Add(this.mnDireccionCia);
			this.pnlContenido.Controls.Add(this.lblTitulo);
			this.pnlContenido.Controls.Add(this.mnCompaniaSeguro);
			this.pnlContenido.Controls.Add(this.mnTelefono);
			this.pnlContenido.Controls.Add(this.mnCiaPropia);
			this.pnlContenido.Location = new System.Drawing.Point(12, 12);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new System.Drawing.Size(890, 307);
			this.pnlContenido.TabIndex = 37;
			this.pnlContenido.TabStop = true;
			// 
			// panel3
			// 
			this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel3.Controls.Add(this.btnAceptar);
			this.panel3.Controls.Add(this.btnCancelar);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 322);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(914, 55);
			this.panel3.TabIndex = 89;
			this.panel3.TabStop = true;
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(448, 4);
			this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.btnCancelar.MinimumSize = new System.Drawing.Size(0, 45);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 45);
			this.btnCancelar.TabIndex = 91;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = false;
			// 
			// frmEditarSeguros
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
			this.CancelButton = this.btnCancelar;
			this.cerrarConEscape = true;
			this.ClientSize = new System.Drawing.Size(914, 377);
			this.Controls.Add(this.pnlContenido);
			this.Controls.Add(this.panel3);
			this.KeyPreview = true;
			this.MaximumSize = new System.Drawing.Size(934, 417);
			this.MinimumSize = new System.Drawing.Size(930, 300);
			this.Name = "frmEditarSeguros";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Editar Compañía Seguros";
			this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
			this.pnlContenido.ResumeLayout(false);
			this.pnlContenido.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlContenido;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblTitulo;
		private Controles.MNCampo mnDireccionCia;
		private Controles.MNCampo mnPropietario;
		private Controles.MNCampo mnReclamacion;
		private Controles.MNCampo mnTomador;
		private Controles.MNCampo mnAsegurado;
		private Controles.MNCampo mnConductor;
		private Controles.MNCampo mnMatricula;
		private Controles.MNCampo mnNumSiniestro;
		private Controles.MNCampo mnNumPoliza;
		private Controles.MNCampo mnObservaciones;
		private Controles.MNCampo mnTramitador;
		private Controles.MNCampo mnCiaPropia;
		private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
		private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
		private System.Windows.Forms.ToolTip toolTip1;
		private Controles.MNCampo mnCompaniaSeguro;
		private Controles.MNCampo mnTelefono;
	}
}
