namespace Comun.Facturas.Paneles
{
    partial class pnlNumeroFactura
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtNumFactura = new System.Windows.Forms.NumericUpDown();
            this.lblNumFactura = new System.Windows.Forms.Label();
            this.btnSeleccionNumero = new System.Windows.Forms.Button();
            this.pnlNumero = new System.Windows.Forms.Panel();
            this.pnlDescripciones = new System.Windows.Forms.Panel();
            this.pnlNumDocu = new System.Windows.Forms.Panel();
            this.lblNumDocu = new System.Windows.Forms.Label();
            this.txtNumDocu = new System.Windows.Forms.TextBox();
            this.pnlSerie = new System.Windows.Forms.Panel();
            this.lblSerie = new System.Windows.Forms.Label();
            this.txtSerie = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnSeleccionSerie = new System.Windows.Forms.Button();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.txtFecha = new Controles.BaseDateTimePicker();
            this.lblFecha = new System.Windows.Forms.Label();
            this.pnlFechaContabilidad = new System.Windows.Forms.Panel();
            this.txtFechaContabilidad = new Controles.BaseDateTimePicker();
            this.lblFechaContabilidad = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumFactura)).BeginInit();
            this.pnlNumero.SuspendLayout();
            this.pnlDescripciones.SuspendLayout();
            this.pnlNumDocu.SuspendLayout();
            this.pnlSerie.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.pnlFechaContabilidad.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNumFactura
            // 
            this.txtNumFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumFactura.Location = new System.Drawing.Point(9, 13);
            this.txtNumFactura.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.txtNumFactura.Name = "txtNumFactura";
            this.txtNumFactura.Size = new System.Drawing.Size(71, 20);
            this.txtNumFactura.TabIndex = 0;
            this.txtNumFactura.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblNumFactura
            // 
            this.lblNumFactura.AutoSize = true;
            this.lblNumFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblNumFactura.Location = new System.Drawing.Point(8, 1);
            this.lblNumFactura.Name = "lblNumFactura";
            this.lblNumFactura.Size = new System.Drawing.Size(41, 12);
            this.lblNumFactura.TabIndex = 1;
            this.lblNumFactura.Text = "Núm. {0}";
            // 
            // btnSeleccionNumero
            // 
            this.btnSeleccionNumero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionNumero.Location = new System.Drawing.Point(84, 11);
            this.btnSeleccionNumero.Name = "btnSeleccionNumero";
            this.btnSeleccionNumero.Size = new System.Drawing.Size(30, 24);
            this.btnSeleccionNumero.TabIndex = 1;
            this.btnSeleccionNumero.Text = "...";
            this.btnSeleccionNumero.UseVisualStyleBackColor = true;
            this.btnSeleccionNumero.Click += new System.EventHandler(this.btnSeleccionNumero_Click);
            // 
            // pnlNumero
            // 
            this.pnlNumero.Controls.Add(this.btnSeleccionNumero);
            this.pnlNumero.Controls.Add(this.txtNumFactura);
            this.pnlNumero.Controls.Add(this.lblNumFactura);
            this.pnlNumero.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNumero.Location = new System.Drawing.Point(0, 0);
            this.pnlNumero.Name = "pnlNumero";
            this.pnlNumero.Size = new System.Drawing.Size(120, 35);
            this.pnlNumero.TabIndex = 0;
            // 
            // pnlDescripciones
            // 
            this.pnlDescripciones.Controls.Add(this.pnlNumDocu);
            this.pnlDescripciones.Controls.Add(this.pnlSerie);
            this.pnlDescripciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescripciones.Location = new System.Drawing.Point(120, 0);
            this.pnlDescripciones.Name = "pnlDescripciones";
            this.pnlDescripciones.Size = new System.Drawing.Size(161, 35);
            this.pnlDescripciones.TabIndex = 1;
            // 
            // pnlNumDocu
            // 
            this.pnlNumDocu.Controls.Add(this.lblNumDocu);
            this.pnlNumDocu.Controls.Add(this.txtNumDocu);
            this.pnlNumDocu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumDocu.Location = new System.Drawing.Point(0, 0);
            this.pnlNumDocu.Name = "pnlNumDocu";
            this.pnlNumDocu.Size = new System.Drawing.Size(86, 35);
            this.pnlNumDocu.TabIndex = 4;
            // 
            // lblNumDocu
            // 
            this.lblNumDocu.AutoSize = true;
            this.lblNumDocu.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblNumDocu.Location = new System.Drawing.Point(4, 1);
            this.lblNumDocu.Name = "lblNumDocu";
            this.lblNumDocu.Size = new System.Drawing.Size(78, 12);
            this.lblNumDocu.TabIndex = 3;
            this.lblNumDocu.Text = "Núm. Documento";
            // 
            // txtNumDocu
            // 
            this.txtNumDocu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumDocu.Location = new System.Drawing.Point(5, 13);
            this.txtNumDocu.Name = "txtNumDocu";
            this.txtNumDocu.Size = new System.Drawing.Size(76, 20);
            this.txtNumDocu.TabIndex = 2;
            // 
            // pnlSerie
            // 
            this.pnlSerie.Controls.Add(this.lblSerie);
            this.pnlSerie.Controls.Add(this.txtSerie);
            this.pnlSerie.Controls.Add(this.btnSeleccionSerie);
            this.pnlSerie.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSerie.Location = new System.Drawing.Point(86, 0);
            this.pnlSerie.Name = "pnlSerie";
            this.pnlSerie.Size = new System.Drawing.Size(75, 35);
            this.pnlSerie.TabIndex = 3;
            // 
            // lblSerie
            // 
            this.lblSerie.AutoSize = true;
            this.lblSerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblSerie.Location = new System.Drawing.Point(4, 1);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(26, 12);
            this.lblSerie.TabIndex = 1;
            this.lblSerie.Text = "Serie";
            // 
            // txtSerie
            // 
            this.txtSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerie.BorderColor = System.Drawing.Color.Black;
            this.txtSerie.Location = new System.Drawing.Point(5, 13);
            this.txtSerie.MaxLength = 10;
            this.txtSerie.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtSerie.MostrarEtiqueta = true;
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.SelectionStart = 0;
            this.txtSerie.Size = new System.Drawing.Size(35, 20);
            this.txtSerie.TabIndex = 0;
            this.txtSerie.TextChanged += new System.EventHandler(this.txtSerie_TextChanged);
            // 
            // btnSeleccionSerie
            // 
            this.btnSeleccionSerie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionSerie.Location = new System.Drawing.Point(44, 11);
            this.btnSeleccionSerie.Name = "btnSeleccionSerie";
            this.btnSeleccionSerie.Size = new System.Drawing.Size(30, 24);
            this.btnSeleccionSerie.TabIndex = 1;
            this.btnSeleccionSerie.Text = "...";
            this.btnSeleccionSerie.UseVisualStyleBackColor = true;
            this.btnSeleccionSerie.Click += new System.EventHandler(this.btnSeleccionSerie_Click);
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.txtFecha);
            this.pnlFecha.Controls.Add(this.lblFecha);
            this.pnlFecha.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFecha.Location = new System.Drawing.Point(281, 0);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(126, 35);
            this.pnlFecha.TabIndex = 3;
            // 
            // txtFecha
            // 
            this.txtFecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFecha.Location = new System.Drawing.Point(6, 13);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(110, 20);
            this.txtFecha.TabIndex = 0;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblFecha.Location = new System.Drawing.Point(5, 1);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(31, 12);
            this.lblFecha.TabIndex = 1;
            this.lblFecha.Text = "Fecha";
            // 
            // pnlFechaContabilidad
            // 
            this.pnlFechaContabilidad.Controls.Add(this.txtFechaContabilidad);
            this.pnlFechaContabilidad.Controls.Add(this.lblFechaContabilidad);
            this.pnlFechaContabilidad.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFechaContabilidad.Location = new System.Drawing.Point(407, 0);
            this.pnlFechaContabilidad.Name = "pnlFechaContabilidad";
            this.pnlFechaContabilidad.Size = new System.Drawing.Size(120, 35);
            this.pnlFechaContabilidad.TabIndex = 4;
            this.pnlFechaContabilidad.Visible = false;
            // 
            // txtFechaContabilidad
            // 
            this.txtFechaContabilidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFechaContabilidad.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFechaContabilidad.Location = new System.Drawing.Point(0, 13);
            this.txtFechaContabilidad.Name = "txtFechaContabilidad";
            this.txtFechaContabilidad.Size = new System.Drawing.Size(110, 20);
            this.txtFechaContabilidad.TabIndex = 0;
            // 
            // lblFechaContabilidad
            // 
            this.lblFechaContabilidad.AutoSize = true;
            this.lblFechaContabilidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblFechaContabilidad.Location = new System.Drawing.Point(-1, 1);
            this.lblFechaContabilidad.Name = "lblFechaContabilidad";
            this.lblFechaContabilidad.Size = new System.Drawing.Size(84, 12);
            this.lblFechaContabilidad.TabIndex = 1;
            this.lblFechaContabilidad.Text = "Fecha Contabilidad";
            // 
            // pnlNumeroFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDescripciones);
            this.Controls.Add(this.pnlNumero);
            this.Controls.Add(this.pnlFecha);
            this.Controls.Add(this.pnlFechaContabilidad);
            this.Name = "pnlNumeroFactura";
            this.Size = new System.Drawing.Size(527, 35);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumFactura)).EndInit();
            this.pnlNumero.ResumeLayout(false);
            this.pnlNumero.PerformLayout();
            this.pnlDescripciones.ResumeLayout(false);
            this.pnlNumDocu.ResumeLayout(false);
            this.pnlNumDocu.PerformLayout();
            this.pnlSerie.ResumeLayout(false);
            this.pnlSerie.PerformLayout();
            this.pnlFecha.ResumeLayout(false);
            this.pnlFecha.PerformLayout();
            this.pnlFechaContabilidad.ResumeLayout(false);
            this.pnlFechaContabilidad.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.NumericUpDown txtNumFactura;
        private System.Windows.Forms.Label lblNumFactura;
        private System.Windows.Forms.Button btnSeleccionNumero;
        private System.Windows.Forms.Panel pnlNumero;
        private System.Windows.Forms.Panel pnlDescripciones;
        private System.Windows.Forms.Button btnSeleccionSerie;
        private Controles.IxraLix.MNAutoCompleteTextbox txtSerie;
        private System.Windows.Forms.Label lblSerie;
        private System.Windows.Forms.Panel pnlFecha;
        private Controles.BaseDateTimePicker txtFecha;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Panel pnlSerie;
        private System.Windows.Forms.TextBox txtNumDocu;
        private System.Windows.Forms.Panel pnlNumDocu;
        private System.Windows.Forms.Label lblNumDocu;
        private System.Windows.Forms.Panel pnlFechaContabilidad;
        private Controles.BaseDateTimePicker txtFechaContabilidad;
        private System.Windows.Forms.Label lblFechaContabilidad;
    }
}
