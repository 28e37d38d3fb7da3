namespace Comun.Facturas.Paneles
{
    partial class pnlDatosPlazoC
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlFila2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlCombos = new System.Windows.Forms.Panel();
            this.pnlFila1 = new System.Windows.Forms.Panel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.pnlOrdenRef = new System.Windows.Forms.Panel();
            this.txtOrden = new Controles.MNCampo();
            this.txtDescripcion = new Controles.MNCampo();
            this.txtRef = new Controles.MNCampoPersonalizable();
            this.cmbTipoPlazo = new Controles.MNCampo();
            this.cmbTipoImporte = new Controles.MNCampo();
            this.txtDiasCobro = new Controles.MNCampo();
            this.pnlContenido.SuspendLayout();
            this.pnlFila2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlCombos.SuspendLayout();
            this.pnlFila1.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlOrdenRef.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlFila2);
            this.pnlContenido.Controls.Add(this.pnlFila1);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(713, 95);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlFila2
            // 
            this.pnlFila2.Controls.Add(this.txtDiasCobro);
            this.pnlFila2.Controls.Add(this.panel1);
            this.pnlFila2.Controls.Add(this.pnlCombos);
            this.pnlFila2.Location = new System.Drawing.Point(0, 44);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.Size = new System.Drawing.Size(713, 51);
            this.pnlFila2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbTipoImporte);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(198, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 51);
            this.panel1.TabIndex = 1;
            // 
            // pnlCombos
            // 
            this.pnlCombos.Controls.Add(this.cmbTipoPlazo);
            this.pnlCombos.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCombos.Location = new System.Drawing.Point(0, 0);
            this.pnlCombos.Name = "pnlCombos";
            this.pnlCombos.Size = new System.Drawing.Size(198, 51);
            this.pnlCombos.TabIndex = 0;
            // 
            // pnlFila1
            // 
            this.pnlFila1.Controls.Add(this.pnlDescripcion);
            this.pnlFila1.Controls.Add(this.pnlOrdenRef);
            this.pnlFila1.Location = new System.Drawing.Point(0, 3);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.Size = new System.Drawing.Size(713, 40);
            this.pnlFila1.TabIndex = 0;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.txtDescripcion);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescripcion.Location = new System.Drawing.Point(198, 0);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(515, 40);
            this.pnlDescripcion.TabIndex = 1;
            // 
            // pnlOrdenRef
            // 
            this.pnlOrdenRef.Controls.Add(this.txtRef);
            this.pnlOrdenRef.Controls.Add(this.txtOrden);
            this.pnlOrdenRef.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrdenRef.Location = new System.Drawing.Point(0, 0);
            this.pnlOrdenRef.Name = "pnlOrdenRef";
            this.pnlOrdenRef.Size = new System.Drawing.Size(198, 40);
            this.pnlOrdenRef.TabIndex = 0;
            // 
            // txtOrden
            // 
            this.txtOrden.AutoHideBorder = false;
            this.txtOrden.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrden.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtOrden.ColumnasQueOcupa = 0;
            this.txtOrden.Etiqueta = "Orden";
            this.txtOrden.FilasQueOcupa = 0;
            this.txtOrden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtOrden.Location = new System.Drawing.Point(3, -2);
            this.txtOrden.MaxLength = 0;
            this.txtOrden.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Size = new System.Drawing.Size(90, 43);
            this.txtOrden.SoloLectura = false;
            this.txtOrden.TabIndex = 4;
            this.txtOrden.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNatural;
            this.txtOrden.Valor = null;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Etiqueta = "Descripción";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDescripcion.Location = new System.Drawing.Point(0, -2);
            this.txtDescripcion.MaxLength = 0;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(512, 46);
            this.txtDescripcion.SoloLectura = false;
            this.txtDescripcion.TabIndex = 5;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDescripcion.Valor = "";
            // 
            // txtRef
            // 
            this.txtRef.AutoHideBorder = false;
            this.txtRef.BackColor = System.Drawing.SystemColors.Window;
            this.txtRef.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtRef.ColumnasQueOcupa = 0;
            this.txtRef.Etiqueta = "Referencia";
            this.txtRef.FilasQueOcupa = 0;
            this.txtRef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtRef.IdCampo = null;
            this.txtRef.Location = new System.Drawing.Point(99, -2);
            this.txtRef.MaxLength = 0;
            this.txtRef.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtRef.Name = "txtRef";
            this.txtRef.Proporcion = 0;
            this.txtRef.Size = new System.Drawing.Size(93, 43);
            this.txtRef.SoloLectura = false;
            this.txtRef.TabIndex = 5;
            this.txtRef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtRef.Valor = "";
            // 
            // cmbTipoPlazo
            // 
            this.cmbTipoPlazo.AutoHideBorder = false;
            this.cmbTipoPlazo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoPlazo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbTipoPlazo.ColumnasQueOcupa = 0;
            this.cmbTipoPlazo.Etiqueta = "Tipo Plazo";
            this.cmbTipoPlazo.FilasQueOcupa = 0;
            this.cmbTipoPlazo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbTipoPlazo.Location = new System.Drawing.Point(0, 2);
            this.cmbTipoPlazo.MaxLength = 0;
            this.cmbTipoPlazo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbTipoPlazo.Name = "cmbTipoPlazo";
            this.cmbTipoPlazo.Size = new System.Drawing.Size(192, 45);
            this.cmbTipoPlazo.SoloLectura = false;
            this.cmbTipoPlazo.TabIndex = 6;
            this.cmbTipoPlazo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbTipoPlazo.Valor = "";
            // 
            // cmbTipoImporte
            // 
            this.cmbTipoImporte.AutoHideBorder = false;
            this.cmbTipoImporte.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbTipoImporte.ColumnasQueOcupa = 0;
            this.cmbTipoImporte.Etiqueta = "Tipo Importe";
            this.cmbTipoImporte.FilasQueOcupa = 0;
            this.cmbTipoImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbTipoImporte.Location = new System.Drawing.Point(0, 2);
            this.cmbTipoImporte.MaxLength = 0;
            this.cmbTipoImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbTipoImporte.Name = "cmbTipoImporte";
            this.cmbTipoImporte.Size = new System.Drawing.Size(175, 46);
            this.cmbTipoImporte.SoloLectura = false;
            this.cmbTipoImporte.TabIndex = 2;
            this.cmbTipoImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbTipoImporte.Valor = "";
            // 
            // txtDiasCobro
            // 
            this.txtDiasCobro.AutoHideBorder = false;
            this.txtDiasCobro.BackColor = System.Drawing.SystemColors.Window;
            this.txtDiasCobro.BotonSeleccion = true;
            this.txtDiasCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDiasCobro.ColumnasQueOcupa = 0;
            this.txtDiasCobro.Etiqueta = "Descripción Días Cobro Predefinido";
            this.txtDiasCobro.FilasQueOcupa = 0;
            this.txtDiasCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDiasCobro.Location = new System.Drawing.Point(377, 2);
            this.txtDiasCobro.MaxLength = 0;
            this.txtDiasCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDiasCobro.Name = "txtDiasCobro";
            this.txtDiasCobro.Size = new System.Drawing.Size(331, 43);
            this.txtDiasCobro.SoloLectura = false;
            this.txtDiasCobro.TabIndex = 3;
            this.txtDiasCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDiasCobro.Valor = "";
            // 
            // pnlDatosPlazoC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenido);
            this.Name = "pnlDatosPlazoC";
            this.Size = new System.Drawing.Size(713, 95);
            this.pnlContenido.ResumeLayout(false);
            this.pnlFila2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlCombos.ResumeLayout(false);
            this.pnlFila1.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlOrdenRef.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Panel pnlContenido;
		private System.Windows.Forms.Panel pnlFila1;
        private System.Windows.Forms.Panel pnlFila2;
		private System.Windows.Forms.Panel pnlOrdenRef;
		private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.MNCampo txtDescripcion;
        private Controles.MNCampo txtOrden;
        private Controles.MNCampoPersonalizable txtRef;
		private System.Windows.Forms.Panel pnlCombos;
		private Controles.MNCampo cmbTipoPlazo;
		private Controles.MNCampo txtDiasCobro;
        private Controles.MNCampo cmbTipoImporte;
        private System.Windows.Forms.Panel panel1;
    }
}
