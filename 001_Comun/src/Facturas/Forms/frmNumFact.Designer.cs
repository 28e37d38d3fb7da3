namespace Comun.Facturas.Forms
{
    partial class frmNumFact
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
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.rbnContador1 = new System.Windows.Forms.RadioButton();
            this.rbnContador2 = new System.Windows.Forms.RadioButton();
            this.rbnContador3 = new System.Windows.Forms.RadioButton();
            this.rbnContador4 = new System.Windows.Forms.RadioButton();
            this.rbnContador5 = new System.Windows.Forms.RadioButton();
            this.txtContador1 = new Controles.NumericTextBox();
            this.txtContador2 = new Controles.NumericTextBox();
            this.txtContador3 = new Controles.NumericTextBox();
            this.txtContador4 = new Controles.NumericTextBox();
            this.txtContador5 = new Controles.NumericTextBox();
            this.marco3D3 = new Controles.Marco3D();
            this.marco3D2 = new Controles.Marco3D();
            this.marco3D1 = new Controles.Marco3D();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(137, 173);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 71;
            this.btnSalir.Text = "  &Cancelar";
            this.btnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalir.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(41, 173);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 70;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAceptar.UseVisualStyleBackColor = true;
            // 
            // rbnContador1
            // 
            this.rbnContador1.AutoSize = true;
            this.rbnContador1.Checked = true;
            this.rbnContador1.Location = new System.Drawing.Point(18, 23);
            this.rbnContador1.Name = "rbnContador1";
            this.rbnContador1.Size = new System.Drawing.Size(121, 17);
            this.rbnContador1.TabIndex = 72;
            this.rbnContador1.TabStop = true;
            this.rbnContador1.Text = "Contador Facturas 1";
            this.rbnContador1.UseVisualStyleBackColor = true;
            this.rbnContador1.CheckedChanged += new System.EventHandler(this.rbnContador1_CheckedChanged);
            // 
            // rbnContador2
            // 
            this.rbnContador2.AutoSize = true;
            this.rbnContador2.Location = new System.Drawing.Point(18, 49);
            this.rbnContador2.Name = "rbnContador2";
            this.rbnContador2.Size = new System.Drawing.Size(121, 17);
            this.rbnContador2.TabIndex = 73;
            this.rbnContador2.Text = "Contador Facturas 2";
            this.rbnContador2.UseVisualStyleBackColor = true;
            this.rbnContador2.CheckedChanged += new System.EventHandler(this.rbnContador2_CheckedChanged);
            // 
            // rbnContador3
            // 
            this.rbnContador3.AutoSize = true;
            this.rbnContador3.Location = new System.Drawing.Point(18, 75);
            this.rbnContador3.Name = "rbnContador3";
            this.rbnContador3.Size = new System.Drawing.Size(121, 17);
            this.rbnContador3.TabIndex = 74;
            this.rbnContador3.Text = "Contador Facturas 3";
            this.rbnContador3.UseVisualStyleBackColor = true;
            this.rbnContador3.CheckedChanged += new System.EventHandler(this.rbnContador3_CheckedChanged);
            // 
            // rbnContador4
            // 
            this.rbnContador4.AutoSize = true;
            this.rbnContador4.Location = new System.Drawing.Point(18, 101);
            this.rbnContador4.Name = "rbnContador4";
            this.rbnContador4.Size = new System.Drawing.Size(121, 17);
            this.rbnContador4.TabIndex = 75;
            this.rbnContador4.Text = "Contador Facturas 4";
            this.rbnContador4.UseVisualStyleBackColor = true;
            this.rbnContador4.CheckedChanged += new System.EventHandler(this.rbnContador4_CheckedChanged);
            // 
            // rbnContador5
            // 
            this.rbnContador5.AutoSize = true;
            this.rbnContador5.Location = new System.Drawing.Point(18, 127);
            this.rbnContador5.Name = "rbnContador5";
            this.rbnContador5.Size = new System.Drawing.Size(121, 17);
            this.rbnContador5.TabIndex = 76;
            this.rbnContador5.Text = "Contador Facturas 5";
            this.rbnContador5.UseVisualStyleBackColor = true;
            this.rbnContador5.CheckedChanged += new System.EventHandler(this.rbnContador5_CheckedChanged);
            // 
            // txtContador1
            // 
            this.txtContador1.AllowNegativeNumbers = false;
            this.txtContador1.AllowNull = false;
            this.txtContador1.AllowSpace = false;
            this.txtContador1.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtContador1.DecimalValueNullable = ((object)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador1.DoubleValue = 1D;
            this.txtContador1.DoubleValueNullable = ((object)(1));
            this.txtContador1.IntValue = 1;
            this.txtContador1.IntValueNullable = ((object)(1));
            this.txtContador1.Location = new System.Drawing.Point(149, 20);
            this.txtContador1.MaxDigitosDecimales = 0;
            this.txtContador1.MaxLength = 8;
            this.txtContador1.MaxValue = null;
            this.txtContador1.MinValue = ((System.Nullable<decimal>)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador1.Name = "txtContador1";
            this.txtContador1.Size = new System.Drawing.Size(100, 20);
            this.txtContador1.TabIndex = 77;
            this.txtContador1.Text = "1";
            this.txtContador1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtContador1.TextChanged += new System.EventHandler(this.txtContador_TextChanged);
            // 
            // txtContador2
            // 
            this.txtContador2.AllowNegativeNumbers = false;
            this.txtContador2.AllowNull = false;
            this.txtContador2.AllowSpace = false;
            this.txtContador2.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtContador2.DecimalValueNullable = ((object)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador2.DoubleValue = 1D;
            this.txtContador2.DoubleValueNullable = ((object)(1));
            this.txtContador2.IntValue = 1;
            this.txtContador2.IntValueNullable = ((object)(1));
            this.txtContador2.Location = new System.Drawing.Point(149, 49);
            this.txtContador2.MaxDigitosDecimales = 0;
            this.txtContador2.MaxLength = 8;
            this.txtContador2.MaxValue = null;
            this.txtContador2.MinValue = ((System.Nullable<decimal>)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador2.Name = "txtContador2";
            this.txtContador2.ReadOnly = true;
            this.txtContador2.Size = new System.Drawing.Size(100, 20);
            this.txtContador2.TabIndex = 78;
            this.txtContador2.Text = "1";
            this.txtContador2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtContador2.TextChanged += new System.EventHandler(this.txtContador_TextChanged);
            // 
            // txtContador3
            // 
            this.txtContador3.AllowNegativeNumbers = false;
            this.txtContador3.AllowNull = false;
            this.txtContador3.AllowSpace = false;
            this.txtContador3.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtContador3.DecimalValueNullable = ((object)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador3.DoubleValue = 1D;
            this.txtContador3.DoubleValueNullable = ((object)(1));
            this.txtContador3.IntValue = 1;
            this.txtContador3.IntValueNullable = ((object)(1));
            this.txtContador3.Location = new System.Drawing.Point(149, 75);
            this.txtContador3.MaxDigitosDecimales = 0;
            this.txtContador3.MaxLength = 8;
            this.txtContador3.MaxValue = null;
            this.txtContador3.MinValue = ((System.Nullable<decimal>)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador3.Name = "txtContador3";
            this.txtContador3.ReadOnly = true;
            this.txtContador3.Size = new System.Drawing.Size(100, 20);
            this.txtContador3.TabIndex = 79;
            this.txtContador3.Text = "1";
            this.txtContador3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtContador3.TextChanged += new System.EventHandler(this.txtContador_TextChanged);
            // 
            // txtContador4
            // 
            this.txtContador4.AllowNegativeNumbers = false;
            this.txtContador4.AllowNull = false;
            this.txtContador4.AllowSpace = false;
            this.txtContador4.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtContador4.DecimalValueNullable = ((object)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador4.DoubleValue = 1D;
            this.txtContador4.DoubleValueNullable = ((object)(1));
            this.txtContador4.IntValue = 1;
            this.txtContador4.IntValueNullable = ((object)(1));
            this.txtContador4.Location = new System.Drawing.Point(149, 101);
            this.txtContador4.MaxDigitosDecimales = 0;
            this.txtContador4.MaxLength = 8;
            this.txtContador4.MaxValue = null;
            this.txtContador4.MinValue = ((System.Nullable<decimal>)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador4.Name = "txtContador4";
            this.txtContador4.ReadOnly = true;
            this.txtContador4.Size = new System.Drawing.Size(100, 20);
            this.txtContador4.TabIndex = 80;
            this.txtContador4.Text = "1";
            this.txtContador4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtContador4.TextChanged += new System.EventHandler(this.txtContador_TextChanged);
            // 
            // txtContador5
            // 
            this.txtContador5.AllowNegativeNumbers = false;
            this.txtContador5.AllowNull = false;
            this.txtContador5.AllowSpace = false;
            this.txtContador5.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtContador5.DecimalValueNullable = ((object)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador5.DoubleValue = 1D;
            this.txtContador5.DoubleValueNullable = ((object)(1));
            this.txtContador5.IntValue = 1;
            this.txtContador5.IntValueNullable = ((object)(1));
            this.txtContador5.Location = new System.Drawing.Point(149, 127);
            this.txtContador5.MaxDigitosDecimales = 0;
            this.txtContador5.MaxLength = 8;
            this.txtContador5.MaxValue = null;
            this.txtContador5.MinValue = ((System.Nullable<decimal>)(new decimal(new int[] {
            1,
            0,
            0,
            0})));
            this.txtContador5.Name = "txtContador5";
            this.txtContador5.ReadOnly = true;
            this.txtContador5.Size = new System.Drawing.Size(100, 20);
            this.txtContador5.TabIndex = 81;
            this.txtContador5.Text = "1";
            this.txtContador5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtContador5.TextChanged += new System.EventHandler(this.txtContador_TextChanged);
            // 
            // marco3D3
            // 
            this.marco3D3.Location = new System.Drawing.Point(10, 10);
            this.marco3D3.Name = "marco3D3";
            this.marco3D3.Size = new System.Drawing.Size(249, 150);
            this.marco3D3.Style = Controles.BevelStyle.Inset;
            this.marco3D3.TabIndex = 68;
            this.marco3D3.TabStop = false;
            this.marco3D3.Text = "marco3D3";
            // 
            // marco3D2
            // 
            this.marco3D2.Location = new System.Drawing.Point(5, 168);
            this.marco3D2.Name = "marco3D2";
            this.marco3D2.Size = new System.Drawing.Size(259, 50);
            this.marco3D2.TabIndex = 67;
            this.marco3D2.TabStop = false;
            this.marco3D2.Text = "marco3D2";
            // 
            // marco3D1
            // 
            this.marco3D1.Location = new System.Drawing.Point(5, 5);
            this.marco3D1.Name = "marco3D1";
            this.marco3D1.Size = new System.Drawing.Size(259, 159);
            this.marco3D1.TabIndex = 69;
            this.marco3D1.TabStop = false;
            this.marco3D1.Text = "marco3D1";
            // 
            // frmNumFact
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(268, 222);
            this.ControlBox = false;
            this.Controls.Add(this.txtContador5);
            this.Controls.Add(this.txtContador4);
            this.Controls.Add(this.txtContador3);
            this.Controls.Add(this.txtContador2);
            this.Controls.Add(this.txtContador1);
            this.Controls.Add(this.rbnContador5);
            this.Controls.Add(this.rbnContador4);
            this.Controls.Add(this.rbnContador3);
            this.Controls.Add(this.rbnContador2);
            this.Controls.Add(this.rbnContador1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.marco3D3);
            this.Controls.Add(this.marco3D2);
            this.Controls.Add(this.marco3D1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNumFact";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contadores Facturas";
            this.Load += new System.EventHandler(this.frmNumFact_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.Marco3D marco3D3;
        private Controles.Marco3D marco3D2;
        private Controles.Marco3D marco3D1;
        private System.Windows.Forms.RadioButton rbnContador1;
        private System.Windows.Forms.RadioButton rbnContador2;
        private System.Windows.Forms.RadioButton rbnContador3;
        private System.Windows.Forms.RadioButton rbnContador4;
        private System.Windows.Forms.RadioButton rbnContador5;
        private Controles.NumericTextBox txtContador1;
        private Controles.NumericTextBox txtContador2;
        private Controles.NumericTextBox txtContador3;
        private Controles.NumericTextBox txtContador4;
        private Controles.NumericTextBox txtContador5;
    }
}
