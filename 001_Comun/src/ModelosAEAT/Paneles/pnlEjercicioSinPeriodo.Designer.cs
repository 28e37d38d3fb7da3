namespace Comun.ModelosAEAT.Paneles
{
    partial class pnlEjercicioSinPeriodo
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
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.txtImporte = new Controles.NumericTextBox();
            this.mnBloqueado = new Controles.MNCampo();
            this.mnFecha = new Controles.MNCampo();
            this.mnPresentado = new Controles.MNCampo();
            this.mnEjercicio = new Controles.MNCampo();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.txtImporte);
            this.pnlContenedor.Controls.Add(this.mnBloqueado);
            this.pnlContenedor.Controls.Add(this.mnFecha);
            this.pnlContenedor.Controls.Add(this.mnPresentado);
            this.pnlContenedor.Controls.Add(this.mnEjercicio);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(930, 70);
            this.pnlContenedor.TabIndex = 0;
            // 
            // txtImporte
            // 
            this.txtImporte.AllowNegativeNumbers = true;
            this.txtImporte.AllowNull = true;
            this.txtImporte.AllowSpace = false;
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.txtImporte.Location = new System.Drawing.Point(801, 40);
            this.txtImporte.MaxDigitosDecimales = 2;
            this.txtImporte.MaxValue = null;
            this.txtImporte.MinValue = null;
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.ReadOnly = true;
            this.txtImporte.Size = new System.Drawing.Size(100, 20);
            this.txtImporte.SuspendeOnTextChange = false;
            this.txtImporte.TabIndex = 4;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporte.Visible = false;
            // 
            // mnBloqueado
            // 
            this.mnBloqueado.AutoHideBorder = false;
            this.mnBloqueado.BackColor = System.Drawing.SystemColors.Window;
            this.mnBloqueado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnBloqueado.ColumnasQueOcupa = 0;
            this.mnBloqueado.Etiqueta = "Bloqueado";
            this.mnBloqueado.FilasQueOcupa = 0;
            this.mnBloqueado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnBloqueado.Location = new System.Drawing.Point(307, 20);
            this.mnBloqueado.MaxLength = 0;
            this.mnBloqueado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnBloqueado.Name = "mnBloqueado";
            this.mnBloqueado.Size = new System.Drawing.Size(70, 46);
            this.mnBloqueado.SoloLectura = false;
            this.mnBloqueado.TabIndex = 3;
            this.mnBloqueado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoCombo;
            this.mnBloqueado.Valor = "";
            // 
            // mnFecha
            // 
            this.mnFecha.AutoHideBorder = false;
            this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha.ColumnasQueOcupa = 0;
            this.mnFecha.Etiqueta = "Fecha Presentación";
            this.mnFecha.FilasQueOcupa = 0;
            this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha.Location = new System.Drawing.Point(191, 20);
            this.mnFecha.MaxLength = 0;
            this.mnFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha.Name = "mnFecha";
            this.mnFecha.Size = new System.Drawing.Size(110, 46);
            this.mnFecha.SoloLectura = false;
            this.mnFecha.TabIndex = 2;
            this.mnFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoFecha;
            this.mnFecha.Valor = null;
            // 
            // mnPresentado
            // 
            this.mnPresentado.AutoHideBorder = false;
            this.mnPresentado.BackColor = System.Drawing.SystemColors.Window;
            this.mnPresentado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPresentado.ColumnasQueOcupa = 0;
            this.mnPresentado.Etiqueta = "Presentado";
            this.mnPresentado.FilasQueOcupa = 0;
            this.mnPresentado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPresentado.Location = new System.Drawing.Point(115, 20);
            this.mnPresentado.MaxLength = 0;
            this.mnPresentado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPresentado.Name = "mnPresentado";
            this.mnPresentado.Size = new System.Drawing.Size(70, 46);
            this.mnPresentado.SoloLectura = false;
            this.mnPresentado.TabIndex = 1;
            this.mnPresentado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoCombo;
            this.mnPresentado.Valor = "";
            // 
            // mnEjercicio
            // 
            this.mnEjercicio.AutoHideBorder = false;
            this.mnEjercicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnEjercicio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEjercicio.ColumnasQueOcupa = 0;
            this.mnEjercicio.Etiqueta = "Ejercicio";
            this.mnEjercicio.FilasQueOcupa = 0;
            this.mnEjercicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEjercicio.Location = new System.Drawing.Point(20, 20);
            this.mnEjercicio.MaxLength = 0;
            this.mnEjercicio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEjercicio.Name = "mnEjercicio";
            this.mnEjercicio.Size = new System.Drawing.Size(89, 46);
            this.mnEjercicio.SoloLectura = true;
            this.mnEjercicio.TabIndex = 0;
            this.mnEjercicio.TabStop = false;
            this.mnEjercicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CampoEntero;
            this.mnEjercicio.Valor = "";
            // 
            // pnlEjercicioSinPeriodo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlEjercicioSinPeriodo";
            this.Size = new System.Drawing.Size(930, 70);
            this.pnlContenedor.ResumeLayout(false);
            this.pnlContenedor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContenedor;
        private Controles.MNCampo mnBloqueado;
        private Controles.MNCampo mnFecha;
        private Controles.MNCampo mnPresentado;
        private Controles.MNCampo mnEjercicio;
        private Controles.NumericTextBox txtImporte;
    }
}
