namespace Comun.Facturas.Forms
{
    partial class frmFormaCobro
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ChkImprimir = new System.Windows.Forms.CheckBox();
            this.lblCuentaContable = new System.Windows.Forms.Label();
            this.pnlNotas = new System.Windows.Forms.Panel();
            this.pestanhaNotas = new pnlNotas();
            this.pnlImprimir = new System.Windows.Forms.Panel();
            this.cmbImprimir = new Controles.IxraLix.MNComboBox();
            this.pnlCuentaContable = new System.Windows.Forms.Panel();
            this.ctrlSeleccionCuentaContable1 = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.flwCampos = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlFechaImporte = new System.Windows.Forms.Panel();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.lblFecha = new System.Windows.Forms.Label();
            this.dateCobro = new Controles.MNDateEdit();
            this.pnlImporte = new System.Windows.Forms.Panel();
            this.lblImporte = new System.Windows.Forms.Label();
            this.txtImporte = new Controles.NumericTextBox();
            this.pnlConcepto = new System.Windows.Forms.Panel();
            this.txtConcepto = new System.Windows.Forms.TextBox();
            this.lblConcepto = new Controles.LabelMN();
            this.pnlFormaPagoUsuario = new System.Windows.Forms.Panel();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.ctrlSeleccionUsuarios = new Comun.Seleccion.ctrlSeleccionUsuarios();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.pnlFormaPago = new System.Windows.Forms.Panel();
            this.cbxFormaPago = new System.Windows.Forms.ComboBox();
            this.lblFormaPago = new System.Windows.Forms.Label();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.chkCobrar = new System.Windows.Forms.CheckBox();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.pnlNotas.SuspendLayout();
            this.pnlImprimir.SuspendLayout();
            this.pnlCuentaContable.SuspendLayout();
            this.flwCampos.SuspendLayout();
            this.pnlFechaImporte.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateCobro.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCobro.Properties)).BeginInit();
            this.pnlImporte.SuspendLayout();
            this.pnlConcepto.SuspendLayout();
            this.pnlFormaPagoUsuario.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlFormaPago.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChkImprimir
            // 
            this.ChkImprimir.AutoSize = true;
            this.ChkImprimir.Location = new System.Drawing.Point(7, 8);
            this.ChkImprimir.Name = "ChkImprimir";
            this.ChkImprimir.Size = new System.Drawing.Size(61, 17);
            this.ChkImprimir.TabIndex = 17;
            this.ChkImprimir.Text = "Imprimir";
            this.ChkImprimir.UseVisualStyleBackColor = true;
            this.ChkImprimir.CheckedChanged += new System.EventHandler(this.ChkImprimir_CheckedChanged);
            // 
            // lblCuentaContable
            // 
            this.lblCuentaContable.AutoSize = true;
            this.lblCuentaContable.Location = new System.Drawing.Point(1, 1);
            this.lblCuentaContable.Name = "lblCuentaContable";
            this.lblCuentaContable.Size = new System.Drawing.Size(90, 13);
            this.lblCuentaContable.TabIndex = 20;
            this.lblCuentaContable.Text = "Cuenta de Cobro:";
            // 
            // pnlNotas
            // 
            this.pnlNotas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNotas.AutoSize = true;
            this.pnlNotas.Controls.Add(this.pestanhaNotas);
            this.pnlNotas.Location = new System.Drawing.Point(1, 192);
            this.pnlNotas.Margin = new System.Windows.Forms.Padding(1);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(403, 193);
            this.pnlNotas.TabIndex = 17;
            this.pnlNotas.Visible = false;
            // 
            // pestanhaNotas
            // 
            this.pestanhaNotas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pestanhaNotas.GuardarComoTextoPlano = false;
            this.pestanhaNotas.Location = new System.Drawing.Point(0, 0);
            this.pestanhaNotas.ModoEscritura = false;
            this.pestanhaNotas.Name = "pestanhaNotas";
            this.pestanhaNotas.Size = new System.Drawing.Size(400, 190);
            this.pestanhaNotas.TabIndex = 18;
            // 
            // pnlImprimir
            // 
            this.pnlImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlImprimir.Controls.Add(this.ChkImprimir);
            this.pnlImprimir.Controls.Add(this.cmbImprimir);
            this.pnlImprimir.Location = new System.Drawing.Point(1, 155);
            this.pnlImprimir.Margin = new System.Windows.Forms.Padding(1);
            this.pnlImprimir.Name = "pnlImprimir";
            this.pnlImprimir.Size = new System.Drawing.Size(403, 35);
            this.pnlImprimir.TabIndex = 16;
            this.pnlImprimir.Visible = false;
            // 
            // cmbImprimir
            // 
            this.cmbImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbImprimir.BorderColor = System.Drawing.Color.Transparent;
            this.cmbImprimir.ClaveRegistro = "devenv\\frmFormaCobro\\cmbImprimir";
            this.cmbImprimir.Enabled = false;
            this.cmbImprimir.FormattingEnabled = true;
            this.cmbImprimir.HideBoxBorder = false;
            this.cmbImprimir.Location = new System.Drawing.Point(72, 6);
            this.cmbImprimir.Name = "cmbImprimir";
            this.cmbImprimir.Size = new System.Drawing.Size(324, 21);
            this.cmbImprimir.TabIndex = 18;
            this.cmbImprimir.SelectedIndexChanged += new System.EventHandler(this.cmbImprimir_SelectedIndexChanged);
            // 
            // pnlCuentaContable
            // 
            this.pnlCuentaContable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCuentaContable.Controls.Add(this.lblCuentaContable);
            this.pnlCuentaContable.Controls.Add(this.ctrlSeleccionCuentaContable1);
            this.pnlCuentaContable.Location = new System.Drawing.Point(1, 387);
            this.pnlCuentaContable.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCuentaContable.Name = "pnlCuentaContable";
            this.pnlCuentaContable.Size = new System.Drawing.Size(403, 48);
            this.pnlCuentaContable.TabIndex = 80;
            // 
            // ctrlSeleccionCuentaContable1
            // 
            this.ctrlSeleccionCuentaContable1.BackColor = System.Drawing.Color.Transparent;
            this.ctrlSeleccionCuentaContable1.Cuenta = null;
            this.ctrlSeleccionCuentaContable1.Location = new System.Drawing.Point(1, 21);
            this.ctrlSeleccionCuentaContable1.Name = "ctrlSeleccionCuentaContable1";
            this.ctrlSeleccionCuentaContable1.Prefijo = null;
            this.ctrlSeleccionCuentaContable1.PrefijoMayor = null;
            this.ctrlSeleccionCuentaContable1.PrefijoMenor = null;
            this.ctrlSeleccionCuentaContable1.ReadOnly = false;
            this.ctrlSeleccionCuentaContable1.Size = new System.Drawing.Size(266, 24);
            this.ctrlSeleccionCuentaContable1.TabIndex = 21;
            // 
            // flwCampos
            // 
            this.flwCampos.AutoSize = true;
            this.flwCampos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flwCampos.BackColor = System.Drawing.Color.White;
            this.flwCampos.Controls.Add(this.pnlFechaImporte);
            this.flwCampos.Controls.Add(this.pnlConcepto);
            this.flwCampos.Controls.Add(this.pnlFormaPagoUsuario);
            this.flwCampos.Controls.Add(this.pnlImprimir);
            this.flwCampos.Controls.Add(this.pnlNotas);
            this.flwCampos.Controls.Add(this.pnlCuentaContable);
            this.flwCampos.Controls.Add(this.pnlBotones);
            this.flwCampos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flwCampos.Location = new System.Drawing.Point(0, 0);
            this.flwCampos.Margin = new System.Windows.Forms.Padding(1);
            this.flwCampos.Name = "flwCampos";
            this.flwCampos.Size = new System.Drawing.Size(405, 486);
            this.flwCampos.TabIndex = 0;
            // 
            // pnlFechaImporte
            // 
            this.pnlFechaImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFechaImporte.Controls.Add(this.pnlFecha);
            this.pnlFechaImporte.Controls.Add(this.pnlImporte);
            this.pnlFechaImporte.Location = new System.Drawing.Point(1, 1);
            this.pnlFechaImporte.Margin = new System.Windows.Forms.Padding(1);
            this.pnlFechaImporte.Name = "pnlFechaImporte";
            this.pnlFechaImporte.Size = new System.Drawing.Size(403, 48);
            this.pnlFechaImporte.TabIndex = 0;
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.lblFecha);
            this.pnlFecha.Controls.Add(this.dateCobro);
            this.pnlFecha.Location = new System.Drawing.Point(0, 0);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(230, 48);
            this.pnlFecha.TabIndex = 1;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(4, 5);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(83, 13);
            this.lblFecha.TabIndex = 2;
            this.lblFecha.Text = "Fecha de Cobro";
            // 
            // dateCobro
            // 
            this.dateCobro.AllowNull = false;
            this.dateCobro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateCobro.BorderColor = System.Drawing.Color.Black;
            this.dateCobro.EditValue = null;
            this.dateCobro.Location = new System.Drawing.Point(7, 21);
            this.dateCobro.Name = "dateCobro";
            this.dateCobro.NullableDateTime = null;
            this.dateCobro.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateCobro.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateCobro.Properties.EditValueChangedDelay = 2000;
            this.dateCobro.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dateCobro.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateCobro.Properties.NullText = "  /  /    ";
            this.dateCobro.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateCobro.Size = new System.Drawing.Size(216, 20);
            this.dateCobro.TabIndex = 3;
            // 
            // pnlImporte
            // 
            this.pnlImporte.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlImporte.Controls.Add(this.lblImporte);
            this.pnlImporte.Controls.Add(this.txtImporte);
            this.pnlImporte.Location = new System.Drawing.Point(230, 0);
            this.pnlImporte.Name = "pnlImporte";
            this.pnlImporte.Size = new System.Drawing.Size(173, 48);
            this.pnlImporte.TabIndex = 4;
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Location = new System.Drawing.Point(-3, 5);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(42, 13);
            this.lblImporte.TabIndex = 5;
            this.lblImporte.Text = "Importe";
            // 
            // txtImporte
            // 
            this.txtImporte.AllowNegativeNumbers = false;
            this.txtImporte.AllowNull = true;
            this.txtImporte.AllowSpace = false;
            this.txtImporte.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtImporte.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtImporte.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporte.DecimalValueNullable = null;
            this.txtImporte.DoubleValue = 0D;
            this.txtImporte.DoubleValueNullable = null;
            this.txtImporte.DValue = 0D;
            this.txtImporte.IntValue = 0;
            this.txtImporte.IntValueNullable = null;
            this.txtImporte.Location = new System.Drawing.Point(0, 21);
            this.txtImporte.MaxDigitosDecimales = 2;
            this.txtImporte.MaxValue = null;
            this.txtImporte.MinValue = null;
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(166, 20);
            this.txtImporte.SuspendeOnTextChange = false;
            this.txtImporte.TabIndex = 6;
            this.txtImporte.TextChanged += new System.EventHandler(this.txtImporte_TextChanged);
            // 
            // pnlConcepto
            // 
            this.pnlConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConcepto.Controls.Add(this.txtConcepto);
            this.pnlConcepto.Controls.Add(this.lblConcepto);
            this.pnlConcepto.Location = new System.Drawing.Point(3, 53);
            this.pnlConcepto.Name = "pnlConcepto";
            this.pnlConcepto.Size = new System.Drawing.Size(399, 48);
            this.pnlConcepto.TabIndex = 6;
            // 
            // txtConcepto
            // 
            this.txtConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConcepto.Location = new System.Drawing.Point(5, 16);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(389, 20);
            this.txtConcepto.TabIndex = 8;
            // 
            // lblConcepto
            // 
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.campoTipoFicherocli = null;
            this.lblConcepto.LlaveEtiexcel = null;
            this.lblConcepto.LlaveIni = null;
            this.lblConcepto.Location = new System.Drawing.Point(3, 0);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.SeccionIni = null;
            this.lblConcepto.Size = new System.Drawing.Size(53, 13);
            this.lblConcepto.TabIndex = 7;
            this.lblConcepto.TablaEtiexcel = null;
            this.lblConcepto.Text = "Concepto";
            // 
            // pnlFormaPagoUsuario
            // 
            this.pnlFormaPagoUsuario.Controls.Add(this.pnlUsuario);
            this.pnlFormaPagoUsuario.Controls.Add(this.pnlFormaPago);
            this.pnlFormaPagoUsuario.Location = new System.Drawing.Point(1, 105);
            this.pnlFormaPagoUsuario.Margin = new System.Windows.Forms.Padding(1);
            this.pnlFormaPagoUsuario.Name = "pnlFormaPagoUsuario";
            this.pnlFormaPagoUsuario.Size = new System.Drawing.Size(403, 48);
            this.pnlFormaPagoUsuario.TabIndex = 9;
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.ctrlSeleccionUsuarios);
            this.pnlUsuario.Controls.Add(this.lblUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlUsuario.Location = new System.Drawing.Point(227, 0);
            this.pnlUsuario.Margin = new System.Windows.Forms.Padding(1);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(176, 48);
            this.pnlUsuario.TabIndex = 13;
            // 
            // ctrlSeleccionUsuarios
            // 
            this.ctrlSeleccionUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlSeleccionUsuarios.BackColor = System.Drawing.Color.Transparent;
            this.ctrlSeleccionUsuarios.instancia = null;
            this.ctrlSeleccionUsuarios.Location = new System.Drawing.Point(0, 17);
            this.ctrlSeleccionUsuarios.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlSeleccionUsuarios.MostrarListaUsuarios_OnDblClick = false;
            this.ctrlSeleccionUsuarios.MostrarListaUsuarios_OnKeyDown = false;
            this.ctrlSeleccionUsuarios.Name = "ctrlSeleccionUsuarios";
            this.ctrlSeleccionUsuarios.numEmpresa = 0;
            this.ctrlSeleccionUsuarios.Size = new System.Drawing.Size(172, 24);
            this.ctrlSeleccionUsuarios.TabIndex = 15;
            this.ctrlSeleccionUsuarios.Usuario = 0;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Location = new System.Drawing.Point(0, 2);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(43, 13);
            this.lblUsuario.TabIndex = 14;
            this.lblUsuario.Text = "Usuario";
            // 
            // pnlFormaPago
            // 
            this.pnlFormaPago.Controls.Add(this.cbxFormaPago);
            this.pnlFormaPago.Controls.Add(this.lblFormaPago);
            this.pnlFormaPago.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormaPago.Location = new System.Drawing.Point(0, 0);
            this.pnlFormaPago.Margin = new System.Windows.Forms.Padding(1);
            this.pnlFormaPago.Name = "pnlFormaPago";
            this.pnlFormaPago.Size = new System.Drawing.Size(403, 48);
            this.pnlFormaPago.TabIndex = 10;
            // 
            // cbxFormaPago
            // 
            this.cbxFormaPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFormaPago.FormattingEnabled = true;
            this.cbxFormaPago.Location = new System.Drawing.Point(7, 18);
            this.cbxFormaPago.Name = "cbxFormaPago";
            this.cbxFormaPago.Size = new System.Drawing.Size(216, 21);
            this.cbxFormaPago.TabIndex = 12;
            // 
            // lblFormaPago
            // 
            this.lblFormaPago.AutoSize = true;
            this.lblFormaPago.Location = new System.Drawing.Point(4, 2);
            this.lblFormaPago.Name = "lblFormaPago";
            this.lblFormaPago.Size = new System.Drawing.Size(67, 13);
            this.lblFormaPago.TabIndex = 11;
            this.lblFormaPago.Text = "Forma Cobro";
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.LightGray;
            this.pnlBotones.Controls.Add(this.chkCobrar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotones.Location = new System.Drawing.Point(1, 437);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(403, 48);
            this.pnlBotones.TabIndex = 22;
            // 
            // chkCobrar
            // 
            this.chkCobrar.AutoSize = true;
            this.chkCobrar.Checked = true;
            this.chkCobrar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCobrar.Location = new System.Drawing.Point(16, 16);
            this.chkCobrar.Name = "chkCobrar";
            this.chkCobrar.Size = new System.Drawing.Size(66, 17);
            this.chkCobrar.TabIndex = 23;
            this.chkCobrar.Text = "Cobrado";
            this.chkCobrar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(101, 5);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 200;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.TieneIconoNuevo = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(197, 5);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 201;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TieneIconoNuevo = false;
            // 
            // frmFormaCobro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(407, 608);
            this.ControlBox = false;
            this.Controls.Add(this.flwCampos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmFormaCobro";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Forma de Cobro";
            this.Load += new System.EventHandler(this.frmFormaCobro_Load);
            this.pnlNotas.ResumeLayout(false);
            this.pnlImprimir.ResumeLayout(false);
            this.pnlImprimir.PerformLayout();
            this.pnlCuentaContable.ResumeLayout(false);
            this.pnlCuentaContable.PerformLayout();
            this.flwCampos.ResumeLayout(false);
            this.flwCampos.PerformLayout();
            this.pnlFechaImporte.ResumeLayout(false);
            this.pnlFecha.ResumeLayout(false);
            this.pnlFecha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateCobro.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCobro.Properties)).EndInit();
            this.pnlImporte.ResumeLayout(false);
            this.pnlImporte.PerformLayout();
            this.pnlConcepto.ResumeLayout(false);
            this.pnlConcepto.PerformLayout();
            this.pnlFormaPagoUsuario.ResumeLayout(false);
            this.pnlUsuario.ResumeLayout(false);
            this.pnlUsuario.PerformLayout();
            this.pnlFormaPago.ResumeLayout(false);
            this.pnlFormaPago.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlBotones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlSeleccionCuentaContable1;
        private System.Windows.Forms.Label lblCuentaContable;
        private System.Windows.Forms.CheckBox ChkImprimir;
        private Controles.IxraLix.MNComboBox cmbImprimir;
        private System.Windows.Forms.Panel pnlNotas;
        private pnlNotas pestanhaNotas;
        private System.Windows.Forms.Panel pnlImprimir;
        private System.Windows.Forms.Panel pnlCuentaContable;
        private System.Windows.Forms.FlowLayoutPanel flwCampos;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlConcepto;
        private System.Windows.Forms.TextBox txtConcepto;
        private Controles.LabelMN lblConcepto;
        private System.Windows.Forms.Panel pnlFechaImporte;
        private System.Windows.Forms.Panel pnlFecha;
        private System.Windows.Forms.Label lblFecha;
        private Controles.MNDateEdit dateCobro;
        private System.Windows.Forms.Panel pnlImporte;
        private System.Windows.Forms.Label lblImporte;
        private Controles.NumericTextBox txtImporte;
        private System.Windows.Forms.Panel pnlFormaPagoUsuario;
        private System.Windows.Forms.Panel pnlUsuario;
        private Comun.Seleccion.ctrlSeleccionUsuarios ctrlSeleccionUsuarios;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.Panel pnlFormaPago;
        private System.Windows.Forms.ComboBox cbxFormaPago;
        private System.Windows.Forms.Label lblFormaPago;
        private System.Windows.Forms.CheckBox chkCobrar;
    }
}
