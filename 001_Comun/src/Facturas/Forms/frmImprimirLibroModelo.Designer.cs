namespace Comun.Facturas.Forms
{
    partial class frmImprimirLibroModelo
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
            this.components = new System.ComponentModel.Container();
            this.pnlFacturas = new System.Windows.Forms.Panel();
            this.labelMN2 = new Controles.LabelMN();
            this.txtImporte = new System.Windows.Forms.TextBox();
            this.labelMN1 = new Controles.LabelMN();
            this.chkFacRecibidas = new System.Windows.Forms.RadioButton();
            this.chkFacEmitidas = new System.Windows.Forms.RadioButton();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.cmbTrimestres = new MNComboValores();
            this.pnlPeriodo = new System.Windows.Forms.Panel();
            this.mnDtHasta = new Controles.MNCampo();
            this.mnDtDesde = new Controles.MNCampo();
            this.chkImprFechas = new System.Windows.Forms.RadioButton();
            this.chkImprTrimestre = new System.Windows.Forms.RadioButton();
            this.pnlOpcionesUsuario = new System.Windows.Forms.Panel();
            this.pnlTipoExportación = new System.Windows.Forms.Panel();
            this.cmbTipoExportacion = new Controles.IxraLix.MNComboBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.chkSoloUno = new System.Windows.Forms.RadioButton();
            this.chkTodos = new System.Windows.Forms.RadioButton();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.btnUsuario = new System.Windows.Forms.Button();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFacturas.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.pnlPeriodo.SuspendLayout();
            this.pnlOpcionesUsuario.SuspendLayout();
            this.pnlTipoExportación.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFacturas
            // 
            this.pnlFacturas.BackColor = System.Drawing.Color.White;
            this.pnlFacturas.Controls.Add(this.labelMN2);
            this.pnlFacturas.Controls.Add(this.txtImporte);
            this.pnlFacturas.Controls.Add(this.labelMN1);
            this.pnlFacturas.Controls.Add(this.chkFacRecibidas);
            this.pnlFacturas.Controls.Add(this.chkFacEmitidas);
            this.pnlFacturas.Location = new System.Drawing.Point(5, 6);
            this.pnlFacturas.Name = "pnlFacturas";
            this.pnlFacturas.Size = new System.Drawing.Size(263, 100);
            this.pnlFacturas.TabIndex = 0;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(219, 70);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(13, 13);
            this.labelMN2.TabIndex = 3;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "€";
            // 
            // txtImporte
            // 
            this.txtImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(113, 64);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(100, 23);
            this.txtImporte.TabIndex = 1;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(7, 70);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(100, 13);
            this.labelMN1.TabIndex = 2;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Cantidad Superior a";
            // 
            // chkFacRecibidas
            // 
            this.chkFacRecibidas.AutoSize = true;
            this.chkFacRecibidas.Location = new System.Drawing.Point(10, 33);
            this.chkFacRecibidas.Name = "chkFacRecibidas";
            this.chkFacRecibidas.Size = new System.Drawing.Size(116, 17);
            this.chkFacRecibidas.TabIndex = 1;
            this.chkFacRecibidas.TabStop = true;
            this.chkFacRecibidas.Text = "Facturas Recibidas";
            this.chkFacRecibidas.UseVisualStyleBackColor = true;
            // 
            // chkFacEmitidas
            // 
            this.chkFacEmitidas.AutoSize = true;
            this.chkFacEmitidas.Location = new System.Drawing.Point(10, 10);
            this.chkFacEmitidas.Name = "chkFacEmitidas";
            this.chkFacEmitidas.Size = new System.Drawing.Size(108, 17);
            this.chkFacEmitidas.TabIndex = 0;
            this.chkFacEmitidas.TabStop = true;
            this.chkFacEmitidas.Text = "Facturas Emitidas";
            this.chkFacEmitidas.UseVisualStyleBackColor = true;
            // 
            // pnlFecha
            // 
            this.pnlFecha.BackColor = System.Drawing.Color.White;
            this.pnlFecha.Controls.Add(this.cmbTrimestres);
            this.pnlFecha.Controls.Add(this.pnlPeriodo);
            this.pnlFecha.Controls.Add(this.chkImprFechas);
            this.pnlFecha.Controls.Add(this.chkImprTrimestre);
            this.pnlFecha.Location = new System.Drawing.Point(5, 112);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(263, 113);
            this.pnlFecha.TabIndex = 1;
            // 
            // cmbTrimestres
            // 
            this.cmbTrimestres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrimestres.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbTrimestres.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTrimestres.FormattingEnabled = true;
            this.cmbTrimestres.Location = new System.Drawing.Point(122, 6);
            this.cmbTrimestres.Name = "cmbTrimestres";
            this.cmbTrimestres.Size = new System.Drawing.Size(132, 23);
            this.cmbTrimestres.TabIndex = 18;
            // 
            // pnlPeriodo
            // 
            this.pnlPeriodo.BackColor = System.Drawing.Color.White;
            this.pnlPeriodo.Controls.Add(this.mnDtHasta);
            this.pnlPeriodo.Controls.Add(this.mnDtDesde);
            this.pnlPeriodo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPeriodo.Location = new System.Drawing.Point(0, 56);
            this.pnlPeriodo.Name = "pnlPeriodo";
            this.pnlPeriodo.Size = new System.Drawing.Size(263, 57);
            this.pnlPeriodo.TabIndex = 2;
            // 
            // mnDtHasta
            // 
            this.mnDtHasta.AutoHideBorder = false;
            this.mnDtHasta.BackColor = System.Drawing.SystemColors.Window;
            this.mnDtHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDtHasta.ColumnasQueOcupa = 0;
            this.mnDtHasta.Etiqueta = "Hasta";
            this.mnDtHasta.FilasQueOcupa = 0;
            this.mnDtHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDtHasta.Location = new System.Drawing.Point(146, 7);
            this.mnDtHasta.MaxLength = 0;
            this.mnDtHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDtHasta.Name = "mnDtHasta";
            this.mnDtHasta.Size = new System.Drawing.Size(100, 43);
            this.mnDtHasta.SoloLectura = false;
            this.mnDtHasta.TabIndex = 6;
            this.mnDtHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnDtHasta.Valor = null;
            // 
            // mnDtDesde
            // 
            this.mnDtDesde.AutoHideBorder = false;
            this.mnDtDesde.BackColor = System.Drawing.SystemColors.Window;
            this.mnDtDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDtDesde.ColumnasQueOcupa = 0;
            this.mnDtDesde.Etiqueta = "Desde";
            this.mnDtDesde.FilasQueOcupa = 0;
            this.mnDtDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDtDesde.Location = new System.Drawing.Point(12, 7);
            this.mnDtDesde.MaxLength = 0;
            this.mnDtDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDtDesde.Name = "mnDtDesde";
            this.mnDtDesde.Size = new System.Drawing.Size(100, 43);
            this.mnDtDesde.SoloLectura = false;
            this.mnDtDesde.TabIndex = 5;
            this.mnDtDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnDtDesde.Valor = null;
            // 
            // chkImprFechas
            // 
            this.chkImprFechas.AutoSize = true;
            this.chkImprFechas.Location = new System.Drawing.Point(10, 33);
            this.chkImprFechas.Name = "chkImprFechas";
            this.chkImprFechas.Size = new System.Drawing.Size(116, 17);
            this.chkImprFechas.TabIndex = 1;
            this.chkImprFechas.TabStop = true;
            this.chkImprFechas.Text = "Imprimir por Fechas";
            this.chkImprFechas.UseVisualStyleBackColor = true;
            this.chkImprFechas.CheckedChanged += new System.EventHandler(this.chkImprFechas_CheckedChanged);
            // 
            // chkImprTrimestre
            // 
            this.chkImprTrimestre.AutoSize = true;
            this.chkImprTrimestre.Location = new System.Drawing.Point(10, 10);
            this.chkImprTrimestre.Name = "chkImprTrimestre";
            this.chkImprTrimestre.Size = new System.Drawing.Size(106, 17);
            this.chkImprTrimestre.TabIndex = 0;
            this.chkImprTrimestre.TabStop = true;
            this.chkImprTrimestre.Text = "Imprimir Trimestre";
            this.chkImprTrimestre.UseVisualStyleBackColor = true;
            this.chkImprTrimestre.CheckedChanged += new System.EventHandler(this.chkImprTrimestre_CheckedChanged);
            // 
            // pnlOpcionesUsuario
            // 
            this.pnlOpcionesUsuario.BackColor = System.Drawing.Color.White;
            this.pnlOpcionesUsuario.Controls.Add(this.pnlTipoExportación);
            this.pnlOpcionesUsuario.Controls.Add(this.chkSoloUno);
            this.pnlOpcionesUsuario.Controls.Add(this.chkTodos);
            this.pnlOpcionesUsuario.Controls.Add(this.pnlUsuario);
            this.pnlOpcionesUsuario.Location = new System.Drawing.Point(5, 231);
            this.pnlOpcionesUsuario.Name = "pnlOpcionesUsuario";
            this.pnlOpcionesUsuario.Size = new System.Drawing.Size(263, 146);
            this.pnlOpcionesUsuario.TabIndex = 2;
            // 
            // pnlTipoExportación
            // 
            this.pnlTipoExportación.BackColor = System.Drawing.Color.White;
            this.pnlTipoExportación.Controls.Add(this.cmbTipoExportacion);
            this.pnlTipoExportación.Controls.Add(this.label1);
            this.pnlTipoExportación.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTipoExportación.Location = new System.Drawing.Point(0, 105);
            this.pnlTipoExportación.Name = "pnlTipoExportación";
            this.pnlTipoExportación.Size = new System.Drawing.Size(263, 41);
            this.pnlTipoExportación.TabIndex = 9;
            // 
            // cmbTipoExportacion
            // 
            this.cmbTipoExportacion.AutoDropDownWidth = false;
            this.cmbTipoExportacion.BorderColor = System.Drawing.Color.Transparent;
            this.cmbTipoExportacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoExportacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoExportacion.FormattingEnabled = true;
            this.cmbTipoExportacion.HideBoxBorder = false;
            this.cmbTipoExportacion.IntegralHeight = false;
            this.cmbTipoExportacion.Location = new System.Drawing.Point(115, 10);
            this.cmbTipoExportacion.MaxDropDownItems = 15;
            this.cmbTipoExportacion.Name = "cmbTipoExportacion";
            this.cmbTipoExportacion.Size = new System.Drawing.Size(88, 21);
            this.cmbTipoExportacion.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Generar archivo en";
            // 
            // chkSoloUno
            // 
            this.chkSoloUno.AutoSize = true;
            this.chkSoloUno.Location = new System.Drawing.Point(14, 35);
            this.chkSoloUno.Name = "chkSoloUno";
            this.chkSoloUno.Size = new System.Drawing.Size(160, 17);
            this.chkSoloUno.TabIndex = 8;
            this.chkSoloUno.TabStop = true;
            this.chkSoloUno.Text = "Solo el usuario seleccionado";
            this.chkSoloUno.UseVisualStyleBackColor = true;
            this.chkSoloUno.CheckedChanged += new System.EventHandler(this.chkSoloUno_CheckedChanged);
            // 
            // chkTodos
            // 
            this.chkTodos.AutoSize = true;
            this.chkTodos.Location = new System.Drawing.Point(14, 12);
            this.chkTodos.Name = "chkTodos";
            this.chkTodos.Size = new System.Drawing.Size(113, 17);
            this.chkTodos.TabIndex = 7;
            this.chkTodos.TabStop = true;
            this.chkTodos.Text = "Todos los usuarios";
            this.chkTodos.UseVisualStyleBackColor = true;
            this.chkTodos.CheckedChanged += new System.EventHandler(this.chkTodos_CheckedChanged);
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.BackColor = System.Drawing.Color.White;
            this.pnlUsuario.Controls.Add(this.txtUsuario);
            this.pnlUsuario.Controls.Add(this.btnUsuario);
            this.pnlUsuario.Location = new System.Drawing.Point(0, 60);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(263, 46);
            this.pnlUsuario.TabIndex = 1;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsuario.Location = new System.Drawing.Point(14, 9);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.ReadOnly = true;
            this.txtUsuario.Size = new System.Drawing.Size(161, 24);
            this.txtUsuario.TabIndex = 9;
            // 
            // btnUsuario
            // 
            this.btnUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuario.BackColor = System.Drawing.Color.LightGray;
            this.btnUsuario.FlatAppearance.BorderSize = 0;
            this.btnUsuario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsuario.Location = new System.Drawing.Point(185, 9);
            this.btnUsuario.Name = "btnUsuario";
            this.btnUsuario.Size = new System.Drawing.Size(24, 23);
            this.btnUsuario.TabIndex = 10;
            this.btnUsuario.Text = "...";
            this.btnUsuario.UseVisualStyleBackColor = false;
            this.btnUsuario.Click += new System.EventHandler(this.btnUsuario_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(138, 383);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 17;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(42, 383);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 16;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmImprimirLibroModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 433);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlFecha);
            this.Controls.Add(this.pnlFacturas);
            this.Controls.Add(this.pnlOpcionesUsuario);
            this.Name = "frmImprimirLibroModelo";
            this.ShowIcon = false;
            this.Text = "frmImprimirLibroModelo";
            this.pnlFacturas.ResumeLayout(false);
            this.pnlFacturas.PerformLayout();
            this.pnlFecha.ResumeLayout(false);
            this.pnlFecha.PerformLayout();
            this.pnlPeriodo.ResumeLayout(false);
            this.pnlOpcionesUsuario.ResumeLayout(false);
            this.pnlOpcionesUsuario.PerformLayout();
            this.pnlTipoExportación.ResumeLayout(false);
            this.pnlTipoExportación.PerformLayout();
            this.pnlUsuario.ResumeLayout(false);
            this.pnlUsuario.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlFacturas;
        private Controles.LabelMN labelMN1;
        private System.Windows.Forms.RadioButton chkFacRecibidas;
        private System.Windows.Forms.RadioButton chkFacEmitidas;
        private System.Windows.Forms.TextBox txtImporte;
        private Controles.LabelMN labelMN2;
        private System.Windows.Forms.Panel pnlFecha;
        private System.Windows.Forms.RadioButton chkImprFechas;
        private System.Windows.Forms.RadioButton chkImprTrimestre;
        private System.Windows.Forms.Panel pnlPeriodo;
        private Controles.MNCampo mnDtHasta;
        private Controles.MNCampo mnDtDesde;
        private System.Windows.Forms.Panel pnlOpcionesUsuario;
        private System.Windows.Forms.RadioButton chkSoloUno;
        private System.Windows.Forms.RadioButton chkTodos;
        private System.Windows.Forms.Panel pnlUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Button btnUsuario;
        private System.Windows.Forms.Panel pnlTipoExportación;
        private Controles.IxraLix.MNComboBox cmbTipoExportacion;
        private System.Windows.Forms.Label label1;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private MNComboValores cmbTrimestres;
    }
}
