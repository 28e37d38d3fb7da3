namespace Comun.Facturas
{
    partial class pnlAltaRapidaConcepto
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

        #region Código generado por el Diseñador de componentes
        private void InitializeComponent()
        {
            this.lblAltaRapida = new System.Windows.Forms.Label();
            this.txtTipo = new System.Windows.Forms.Label();
            this.lblUnidades = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.Label();
            this.pnlResumen = new System.Windows.Forms.Panel();
            this.lblDcto = new System.Windows.Forms.Label();
            this.txtDcto = new Controles.NumericTextBox();
            this.txtImporte = new Controles.NumericTextBox();
            this.lblPrecio = new System.Windows.Forms.Label();
            this.txtPrecio = new Controles.NumericTextBox();
            this.txtUnidades = new Controles.NumericTextBox();
            this.lblImporte = new System.Windows.Forms.Label();
            this.pnlBusqueda = new System.Windows.Forms.Panel();
            this.txtBuscar = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAvanzado = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlResumen.SuspendLayout();
            this.pnlBusqueda.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAltaRapida
            // 
            this.lblAltaRapida.AutoSize = true;
            this.lblAltaRapida.Location = new System.Drawing.Point(9, 9);
            this.lblAltaRapida.Name = "lblAltaRapida";
            this.lblAltaRapida.Size = new System.Drawing.Size(120, 13);
            this.lblAltaRapida.TabIndex = 1;
            this.lblAltaRapida.Text = "Alta rápida de concepto";
            // 
            // txtTipo
            // 
            this.txtTipo.AutoSize = true;
            this.txtTipo.Location = new System.Drawing.Point(4, 9);
            this.txtTipo.Name = "txtTipo";
            this.txtTipo.Size = new System.Drawing.Size(40, 13);
            this.txtTipo.TabIndex = 3;
            this.txtTipo.Text = "<Tipo>";
            // 
            // lblUnidades
            // 
            this.lblUnidades.AutoSize = true;
            this.lblUnidades.Location = new System.Drawing.Point(4, 34);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Size = new System.Drawing.Size(29, 13);
            this.lblUnidades.TabIndex = 4;
            this.lblUnidades.Text = "Uds.";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.AutoSize = true;
            this.txtDescripcion.Location = new System.Drawing.Point(85, 9);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(75, 13);
            this.txtDescripcion.TabIndex = 7;
            this.txtDescripcion.Text = "<Descripción>";
            // 
            // pnlResumen
            // 
            this.pnlResumen.Controls.Add(this.lblDcto);
            this.pnlResumen.Controls.Add(this.txtDcto);
            this.pnlResumen.Controls.Add(this.txtImporte);
            this.pnlResumen.Controls.Add(this.lblPrecio);
            this.pnlResumen.Controls.Add(this.txtPrecio);
            this.pnlResumen.Controls.Add(this.txtDescripcion);
            this.pnlResumen.Controls.Add(this.txtTipo);
            this.pnlResumen.Controls.Add(this.lblUnidades);
            this.pnlResumen.Controls.Add(this.txtUnidades);
            this.pnlResumen.Controls.Add(this.lblImporte);
            this.pnlResumen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlResumen.Location = new System.Drawing.Point(317, 0);
            this.pnlResumen.Name = "pnlResumen";
            this.pnlResumen.Size = new System.Drawing.Size(424, 59);
            this.pnlResumen.TabIndex = 1;
            // 
            // lblDcto
            // 
            this.lblDcto.AutoSize = true;
            this.lblDcto.Location = new System.Drawing.Point(327, 33);
            this.lblDcto.Name = "lblDcto";
            this.lblDcto.Size = new System.Drawing.Size(41, 13);
            this.lblDcto.TabIndex = 13;
            this.lblDcto.Text = "% Dcto";
            // 
            // txtDcto
            // 
            this.txtDcto.AllowNegativeNumbers = false;
            this.txtDcto.AllowNull = true;
            this.txtDcto.AllowSpace = false;
            this.txtDcto.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDcto.DecimalValueNullable = null;
            this.txtDcto.DoubleValue = 0D;
            this.txtDcto.DoubleValueNullable = null;
            this.txtDcto.DValue = 0D;
            this.txtDcto.IntValue = 0;
            this.txtDcto.IntValueNullable = null;
            this.txtDcto.Location = new System.Drawing.Point(374, 30);
            this.txtDcto.MaxDigitosDecimales = 2;
            this.txtDcto.MaxLength = 5;
            this.txtDcto.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.txtDcto.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDcto.Name = "txtDcto";
            this.txtDcto.Size = new System.Drawing.Size(40, 20);
            this.txtDcto.SuspendeOnTextChange = false;
            this.txtDcto.TabIndex = 3;
            this.txtDcto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // txtImporte
            // 
            this.txtImporte.AllowNegativeNumbers = false;
            this.txtImporte.AllowNull = false;
            this.txtImporte.AllowSpace = false;
            this.txtImporte.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtImporte.DecimalValueNullable = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtImporte.DoubleValue = 0D;
            this.txtImporte.DoubleValueNullable = 0D;
            this.txtImporte.DValue = 0D;
            this.txtImporte.IntValue = 0;
            this.txtImporte.IntValueNullable = 0;
            this.txtImporte.Location = new System.Drawing.Point(150, 31);
            this.txtImporte.MaxDigitosDecimales = 2;
            this.txtImporte.MaxLength = 8;
            this.txtImporte.MaxValue = null;
            this.txtImporte.MinValue = null;
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(60, 20);
            this.txtImporte.SuspendeOnTextChange = false;
            this.txtImporte.TabIndex = 1;
            this.txtImporte.Text = "0";
            this.txtImporte.TextChanged += new System.EventHandler(this.txtImporte_TextChanged);
            this.txtImporte.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // lblPrecio
            // 
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Location = new System.Drawing.Point(213, 34);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Size = new System.Drawing.Size(42, 13);
            this.lblPrecio.TabIndex = 9;
            this.lblPrecio.Text = "Importe";
            // 
            // txtPrecio
            // 
            this.txtPrecio.AllowNegativeNumbers = false;
            this.txtPrecio.AllowNull = false;
            this.txtPrecio.AllowSpace = false;
            this.txtPrecio.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPrecio.DecimalValueNullable = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPrecio.DoubleValue = 0D;
            this.txtPrecio.DoubleValueNullable = 0D;
            this.txtPrecio.DValue = 0D;
            this.txtPrecio.IntValue = 0;
            this.txtPrecio.IntValueNullable = 0;
            this.txtPrecio.Location = new System.Drawing.Point(265, 31);
            this.txtPrecio.MaxDigitosDecimales = 2;
            this.txtPrecio.MaxLength = 15;
            this.txtPrecio.MaxValue = null;
            this.txtPrecio.MinValue = null;
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new System.Drawing.Size(60, 20);
            this.txtPrecio.SuspendeOnTextChange = false;
            this.txtPrecio.TabIndex = 2;
            this.txtPrecio.Text = "0";
            this.txtPrecio.TextChanged += new System.EventHandler(this.txtPrecio_TextChanged);
            this.txtPrecio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // txtUnidades
            // 
            this.txtUnidades.AllowNegativeNumbers = true;
            this.txtUnidades.AllowNull = false;
            this.txtUnidades.AllowSpace = false;
            this.txtUnidades.DecimalValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtUnidades.DecimalValueNullable = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtUnidades.DoubleValue = 1D;
            this.txtUnidades.DoubleValueNullable = 1D;
            this.txtUnidades.DValue = 1D;
            this.txtUnidades.IntValue = 1;
            this.txtUnidades.IntValueNullable = 1;
            this.txtUnidades.Location = new System.Drawing.Point(39, 30);
            this.txtUnidades.MaxDigitosDecimales = 2;
            this.txtUnidades.MaxLength = 5;
            this.txtUnidades.MaxValue = new decimal(new int[] { 99999, 0, 0, 0 });
            this.txtUnidades.MinValue = new decimal(new int[] { 99999, 0, 0, -2147483648 });
            this.txtUnidades.Name = "txtUnidades";
            this.txtUnidades.Size = new System.Drawing.Size(40, 20);
            this.txtUnidades.SuspendeOnTextChange = false;
            this.txtUnidades.TabIndex = 0;
            this.txtUnidades.Text = "1";
            this.txtUnidades.TextChanged += new System.EventHandler(this.txtUnidades_TextChanged);
            this.txtUnidades.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Location = new System.Drawing.Point(85, 34);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(57, 13);
            this.lblImporte.TabIndex = 11;
            this.lblImporte.Text = "Precio Ud.";
            // 
            // pnlBusqueda
            // 
            this.pnlBusqueda.Controls.Add(this.lblAltaRapida);
            this.pnlBusqueda.Controls.Add(this.txtBuscar);
            this.pnlBusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBusqueda.Location = new System.Drawing.Point(0, 0);
            this.pnlBusqueda.Name = "pnlBusqueda";
            this.pnlBusqueda.Size = new System.Drawing.Size(317, 59);
            this.pnlBusqueda.TabIndex = 0;
            // 
            // txtBuscar
            // 
            this.txtBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBuscar.BorderColor = System.Drawing.Color.Black;
            this.txtBuscar.Location = new System.Drawing.Point(9, 30);
            this.txtBuscar.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtBuscar.MostrarEtiqueta = true;
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.SelectionStart = 0;
            this.txtBuscar.Size = new System.Drawing.Size(302, 23);
            this.txtBuscar.TabIndex = 0;
            this.txtBuscar.TextChanged += new System.EventHandler(this.txtBuscar_TextChanged);
            this.txtBuscar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAvanzado);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnGuardar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 59);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(741, 40);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnAvanzado
            // 
            this.btnAvanzado.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAvanzado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAvanzado.FlatAppearance.BorderSize = 0;
            this.btnAvanzado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAvanzado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAvanzado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAvanzado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAvanzado.ForeColor = System.Drawing.Color.White;
            this.btnAvanzado.Location = new System.Drawing.Point(656, 6);
            this.btnAvanzado.Name = "btnAvanzado";
            this.btnAvanzado.Size = new System.Drawing.Size(75, 25);
            this.btnAvanzado.TabIndex = 3;
            this.btnAvanzado.Text = "&Editar";
            this.btnAvanzado.UseVisualStyleBackColor = true;
            this.btnAvanzado.Click += new System.EventHandler(this.btnSeleccionConcepto_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(90, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            this.btnCancelar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancelar_KeyDown);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(9, 6);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 25);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            this.btnGuardar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnGuardar_KeyDown);
            // 
            // pnlAltaRapidaConcepto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBusqueda);
            this.Controls.Add(this.pnlResumen);
            this.Controls.Add(this.pnlBotones);
            this.Name = "pnlAltaRapidaConcepto";
            this.Size = new System.Drawing.Size(741, 99);
            this.pnlResumen.ResumeLayout(false);
            this.pnlResumen.PerformLayout();
            this.pnlBusqueda.ResumeLayout(false);
            this.pnlBusqueda.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Controles.IxraLix.MNAutoCompleteTextbox txtBuscar;
        private System.Windows.Forms.Label lblAltaRapida;
        private System.Windows.Forms.Label txtTipo;
        private System.Windows.Forms.Label lblUnidades;
        private System.Windows.Forms.Label txtDescripcion;
        private System.Windows.Forms.Panel pnlResumen;
        private Controles.NumericTextBox txtUnidades;
        private System.Windows.Forms.Label lblPrecio;
        private Controles.NumericTextBox txtPrecio;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Panel pnlBusqueda;
        private System.Windows.Forms.Label lblImporte;
        private Controles.NumericTextBox txtImporte;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Label lblDcto;
        private Controles.NumericTextBox txtDcto;
        private Controles.IxraLix.DaltaVia_WinForms btnAvanzado;
    }
}
