namespace Comun.Facturas.Forms.Conceptos
{
    partial class frmSuplidosPredefinidos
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.descripcion = new Controles.MNCampo();
            this.Referencia = new Controles.MNCampo();
            this.cbArea = new Controles.MNCampo();
            this.tabpestanas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.dtCampo5 = new DevExpress.XtraEditors.DateEdit();
            this.lblCampo1 = new System.Windows.Forms.Label();
            this.txtCampo1 = new System.Windows.Forms.TextBox();
            this.lblCampo3 = new System.Windows.Forms.Label();
            this.lblCampo4 = new System.Windows.Forms.Label();
            this.lblCampo2 = new System.Windows.Forms.Label();
            this.cbxCampo3 = new System.Windows.Forms.ComboBox();
            this.cbxCampo4 = new System.Windows.Forms.ComboBox();
            this.lblCampo5 = new System.Windows.Forms.Label();
            this.txtCampo2 = new System.Windows.Forms.TextBox();
            this.lblCampo6 = new System.Windows.Forms.Label();
            this.dtCampo6 = new DevExpress.XtraEditors.DateEdit();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.cta = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIngresoGasto = new System.Windows.Forms.Label();
            this.contrapart = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblctaiva = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabpestanas)).BeginInit();
            this.tabpestanas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabOtrosDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties)).BeginInit();
            this.tabContable.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pnlDescripcion);
            this.panel1.Location = new System.Drawing.Point(15, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(720, 64);
            this.panel1.TabIndex = 11;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDescripcion.BackColor = System.Drawing.Color.White;
            this.pnlDescripcion.Controls.Add(this.descripcion);
            this.pnlDescripcion.Controls.Add(this.Referencia);
            this.pnlDescripcion.Controls.Add(this.cbArea);
            this.pnlDescripcion.Location = new System.Drawing.Point(0, 1);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Padding = new System.Windows.Forms.Padding(6);
            this.pnlDescripcion.Size = new System.Drawing.Size(717, 58);
            this.pnlDescripcion.TabIndex = 12;
            // 
            // descripcion
            // 
            this.descripcion.AutoHideBorder = false;
            this.descripcion.BackColor = System.Drawing.SystemColors.Window;
            this.descripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.descripcion.ColumnasQueOcupa = 0;
            this.descripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descripcion.Etiqueta = "Descripción";
            this.descripcion.FilasQueOcupa = 0;
            this.descripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descripcion.Location = new System.Drawing.Point(197, 6);
            this.descripcion.MaxLength = 0;
            this.descripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.descripcion.Name = "descripcion";
            this.descripcion.Size = new System.Drawing.Size(514, 46);
            this.descripcion.SoloLectura = false;
            this.descripcion.TabIndex = 4;
            this.descripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.descripcion.Valor = "";
            // 
            // Referencia
            // 
            this.Referencia.AutoHideBorder = false;
            this.Referencia.BackColor = System.Drawing.SystemColors.Window;
            this.Referencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.Referencia.ColumnasQueOcupa = 0;
            this.Referencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.Referencia.Etiqueta = "Referencia";
            this.Referencia.FilasQueOcupa = 0;
            this.Referencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Referencia.Location = new System.Drawing.Point(115, 6);
            this.Referencia.MaxLength = 0;
            this.Referencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.Referencia.Name = "Referencia";
            this.Referencia.Size = new System.Drawing.Size(82, 46);
            this.Referencia.SoloLectura = false;
            this.Referencia.TabIndex = 2;
            this.Referencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.Referencia.Valor = "";
            this.Referencia.Visible = false;
            // 
            // cbArea
            // 
            this.cbArea.AutoHideBorder = false;
            this.cbArea.BackColor = System.Drawing.SystemColors.Window;
            this.cbArea.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbArea.ColumnasQueOcupa = 0;
            this.cbArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbArea.Etiqueta = "Área";
            this.cbArea.FilasQueOcupa = 0;
            this.cbArea.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbArea.Location = new System.Drawing.Point(6, 6);
            this.cbArea.MaxLength = 20;
            this.cbArea.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbArea.Name = "cbArea";
            this.cbArea.Size = new System.Drawing.Size(109, 46);
            this.cbArea.SoloLectura = false;
            this.cbArea.TabIndex = 1;
            this.cbArea.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable;
            this.cbArea.Valor = "";
            this.cbArea.Visible = false;
            // 
            // tabpestanas
            // 
            this.tabpestanas.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tabpestanas.AllowDrop = true;
            this.tabpestanas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabpestanas.Appearance.Options.UseBackColor = true;
            this.tabpestanas.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabpestanas.Location = new System.Drawing.Point(15, 79);
            this.tabpestanas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabpestanas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabpestanas.Name = "tabpestanas";
            this.tabpestanas.SelectedTabPage = this.tabNotas;
            this.tabpestanas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabpestanas.Size = new System.Drawing.Size(720, 219);
            this.tabpestanas.TabIndex = 12;
            this.tabpestanas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabOtrosDatos,
            this.tabContable});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.PageVisible = false;
            this.tabNotas.Size = new System.Drawing.Size(720, 189);
            this.tabNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.SinBordes;
            this.txtNotas.HabilitarHtml = false;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.MostrarBarraHerramientas = false;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(720, 220);
            this.txtNotas.TabIndex = 8;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Controls.Add(this.dtCampo5);
            this.tabOtrosDatos.Controls.Add(this.lblCampo1);
            this.tabOtrosDatos.Controls.Add(this.txtCampo1);
            this.tabOtrosDatos.Controls.Add(this.lblCampo3);
            this.tabOtrosDatos.Controls.Add(this.lblCampo4);
            this.tabOtrosDatos.Controls.Add(this.lblCampo2);
            this.tabOtrosDatos.Controls.Add(this.cbxCampo3);
            this.tabOtrosDatos.Controls.Add(this.cbxCampo4);
            this.tabOtrosDatos.Controls.Add(this.lblCampo5);
            this.tabOtrosDatos.Controls.Add(this.txtCampo2);
            this.tabOtrosDatos.Controls.Add(this.lblCampo6);
            this.tabOtrosDatos.Controls.Add(this.dtCampo6);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.PageVisible = false;
            this.tabOtrosDatos.Size = new System.Drawing.Size(720, 189);
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // dtCampo5
            // 
            this.dtCampo5.EditValue = null;
            this.dtCampo5.Location = new System.Drawing.Point(440, 30);
            this.dtCampo5.Name = "dtCampo5";
            this.dtCampo5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtCampo5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCampo5.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCampo5.Properties.EditValueChangedDelay = 2000;
            this.dtCampo5.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtCampo5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtCampo5.Properties.NullText = "  /  /    ";
            this.dtCampo5.Size = new System.Drawing.Size(149, 20);
            this.dtCampo5.TabIndex = 2;
            // 
            // lblCampo1
            // 
            this.lblCampo1.AutoSize = true;
            this.lblCampo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo1.Location = new System.Drawing.Point(12, 13);
            this.lblCampo1.Name = "lblCampo1";
            this.lblCampo1.Size = new System.Drawing.Size(46, 13);
            this.lblCampo1.TabIndex = 156;
            this.lblCampo1.Text = "Campo1";
            // 
            // txtCampo1
            // 
            this.txtCampo1.Location = new System.Drawing.Point(14, 31);
            this.txtCampo1.Name = "txtCampo1";
            this.txtCampo1.Size = new System.Drawing.Size(200, 21);
            this.txtCampo1.TabIndex = 0;
            // 
            // lblCampo3
            // 
            this.lblCampo3.AutoSize = true;
            this.lblCampo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo3.Location = new System.Drawing.Point(225, 13);
            this.lblCampo3.Name = "lblCampo3";
            this.lblCampo3.Size = new System.Drawing.Size(46, 13);
            this.lblCampo3.TabIndex = 158;
            this.lblCampo3.Text = "Campo3";
            // 
            // lblCampo4
            // 
            this.lblCampo4.AutoSize = true;
            this.lblCampo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo4.Location = new System.Drawing.Point(225, 58);
            this.lblCampo4.Name = "lblCampo4";
            this.lblCampo4.Size = new System.Drawing.Size(46, 13);
            this.lblCampo4.TabIndex = 159;
            this.lblCampo4.Text = "Campo4";
            // 
            // lblCampo2
            // 
            this.lblCampo2.AutoSize = true;
            this.lblCampo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo2.Location = new System.Drawing.Point(12, 58);
            this.lblCampo2.Name = "lblCampo2";
            this.lblCampo2.Size = new System.Drawing.Size(46, 13);
            this.lblCampo2.TabIndex = 157;
            this.lblCampo2.Text = "Campo2";
            // 
            // cbxCampo3
            // 
            this.cbxCampo3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxCampo3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCampo3.FormattingEnabled = true;
            this.cbxCampo3.Location = new System.Drawing.Point(226, 29);
            this.cbxCampo3.Name = "cbxCampo3";
            this.cbxCampo3.Size = new System.Drawing.Size(200, 21);
            this.cbxCampo3.TabIndex = 1;
            // 
            // cbxCampo4
            // 
            this.cbxCampo4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxCampo4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCampo4.FormattingEnabled = true;
            this.cbxCampo4.Location = new System.Drawing.Point(226, 74);
            this.cbxCampo4.Name = "cbxCampo4";
            this.cbxCampo4.Size = new System.Drawing.Size(200, 21);
            this.cbxCampo4.TabIndex = 4;
            // 
            // lblCampo5
            // 
            this.lblCampo5.AutoSize = true;
            this.lblCampo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo5.Location = new System.Drawing.Point(437, 13);
            this.lblCampo5.Name = "lblCampo5";
            this.lblCampo5.Size = new System.Drawing.Size(46, 13);
            this.lblCampo5.TabIndex = 154;
            this.lblCampo5.Text = "Campo5";
            // 
            // txtCampo2
            // 
            this.txtCampo2.Location = new System.Drawing.Point(14, 75);
            this.txtCampo2.Name = "txtCampo2";
            this.txtCampo2.Size = new System.Drawing.Size(200, 21);
            this.txtCampo2.TabIndex = 3;
            // 
            // lblCampo6
            // 
            this.lblCampo6.AutoSize = true;
            this.lblCampo6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo6.Location = new System.Drawing.Point(437, 58);
            this.lblCampo6.Name = "lblCampo6";
            this.lblCampo6.Size = new System.Drawing.Size(46, 13);
            this.lblCampo6.TabIndex = 155;
            this.lblCampo6.Text = "Campo6";
            // 
            // dtCampo6
            // 
            this.dtCampo6.EditValue = null;
            this.dtCampo6.Location = new System.Drawing.Point(440, 75);
            this.dtCampo6.Name = "dtCampo6";
            this.dtCampo6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtCampo6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCampo6.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCampo6.Properties.EditValueChangedDelay = 2000;
            this.dtCampo6.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtCampo6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtCampo6.Properties.NullText = "  /  /    ";
            this.dtCampo6.Size = new System.Drawing.Size(149, 20);
            this.dtCampo6.TabIndex = 5;
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.cta);
            this.tabContable.Controls.Add(this.lblCtaIngresoGasto);
            this.tabContable.Controls.Add(this.contrapart);
            this.tabContable.Controls.Add(this.lblctaiva);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(720, 189);
            this.tabContable.Text = "Contable";
            // 
            // cta
            // 
            this.cta.BackColor = System.Drawing.Color.Transparent;
            this.cta.Cuenta = null;
            this.cta.Location = new System.Drawing.Point(101, 14);
            this.cta.Name = "cta";
            this.cta.Prefijo = null;
            this.cta.PrefijoMayor = null;
            this.cta.PrefijoMenor = null;
            this.cta.ReadOnly = false;
            this.cta.Size = new System.Drawing.Size(501, 24);
            this.cta.TabIndex = 0;
            // 
            // lblCtaIngresoGasto
            // 
            this.lblCtaIngresoGasto.Location = new System.Drawing.Point(9, 19);
            this.lblCtaIngresoGasto.Name = "lblCtaIngresoGasto";
            this.lblCtaIngresoGasto.Size = new System.Drawing.Size(86, 13);
            this.lblCtaIngresoGasto.TabIndex = 6;
            this.lblCtaIngresoGasto.Text = "Cuenta :";
            this.lblCtaIngresoGasto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contrapart
            // 
            this.contrapart.BackColor = System.Drawing.Color.Transparent;
            this.contrapart.Cuenta = null;
            this.contrapart.Location = new System.Drawing.Point(101, 44);
            this.contrapart.Name = "contrapart";
            this.contrapart.Prefijo = null;
            this.contrapart.PrefijoMayor = null;
            this.contrapart.PrefijoMenor = null;
            this.contrapart.ReadOnly = false;
            this.contrapart.Size = new System.Drawing.Size(501, 24);
            this.contrapart.TabIndex = 1;
            // 
            // lblctaiva
            // 
            this.lblctaiva.AutoSize = true;
            this.lblctaiva.Location = new System.Drawing.Point(18, 50);
            this.lblctaiva.Name = "lblctaiva";
            this.lblctaiva.Size = new System.Drawing.Size(81, 13);
            this.lblctaiva.TabIndex = 2;
            this.lblctaiva.Text = "Contrapartida :";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Controls.Add(this.btnAceptar);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 303);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(747, 51);
            this.panel2.TabIndex = 13;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(378, 1);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(279, 1);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmSuplidosPredefinidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 354);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tabpestanas);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "frmSuplidosPredefinidos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suplidos Predefinidos";
            this.panel1.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabpestanas)).EndInit();
            this.tabpestanas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabOtrosDatos.ResumeLayout(false);
            this.tabOtrosDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties)).EndInit();
            this.tabContable.ResumeLayout(false);
            this.tabContable.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private Controles.IxraLix.MNTabControl tabpestanas;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Controles.RichHtmlEditor txtNotas;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private DevExpress.XtraEditors.DateEdit dtCampo5;
        private System.Windows.Forms.Label lblCampo1;
        private System.Windows.Forms.TextBox txtCampo1;
        private System.Windows.Forms.Label lblCampo3;
        private System.Windows.Forms.Label lblCampo4;
        private System.Windows.Forms.Label lblCampo2;
        private System.Windows.Forms.ComboBox cbxCampo3;
        private System.Windows.Forms.ComboBox cbxCampo4;
        private System.Windows.Forms.Label lblCampo5;
        private System.Windows.Forms.TextBox txtCampo2;
        private System.Windows.Forms.Label lblCampo6;
        private DevExpress.XtraEditors.DateEdit dtCampo6;
        private DevExpress.XtraTab.XtraTabPage tabContable;
        private Seleccion.ctrlSeleccionCuentaContable cta;
        private System.Windows.Forms.Label lblCtaIngresoGasto;
        private Seleccion.ctrlSeleccionCuentaContable contrapart;
        private System.Windows.Forms.Label lblctaiva;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Controles.MNCampo cbArea;
        private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.MNCampo descripcion;
        private Controles.MNCampo Referencia;
    }
}
