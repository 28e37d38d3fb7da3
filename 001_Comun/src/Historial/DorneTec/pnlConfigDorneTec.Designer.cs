namespace Comun.Historial.DorneTec
{
    partial class pnlConfigDorneTec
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlConfigDorneTec));
            this.label1 = new System.Windows.Forms.Label();
            this.chkPreviaActuCobroContrario = new System.Windows.Forms.CheckBox();
            this.chkPreviaLiquidacionCobros = new System.Windows.Forms.CheckBox();
            this.cmbTipoPrevia1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbTipoPrevia2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbValorTipoPrevia1 = new Controles.MNCampo();
            this.cmbValorTipoPrevia2 = new Controles.MNCampo();
            this.mnPredefLiquidacion = new Controles.MNCampo();
            this.mnNumGestor = new Controles.MNCampo();
            this.cmbIdioma = new Controles.MNCampo();
            this.chkOcultarColumnas = new System.Windows.Forms.CheckBox();
            this.chkRealizarActuExcel = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoPrevia1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoPrevia2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(526, 95);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // chkPreviaActuCobroContrario
            // 
            this.chkPreviaActuCobroContrario.Location = new System.Drawing.Point(30, 180);
            this.chkPreviaActuCobroContrario.Name = "chkPreviaActuCobroContrario";
            this.chkPreviaActuCobroContrario.Size = new System.Drawing.Size(501, 68);
            this.chkPreviaActuCobroContrario.TabIndex = 5;
            this.chkPreviaActuCobroContrario.Text = "Crear automáticamente una previa tipo                                               al crear una actuación con tipo Cobro a Contrario.";
            this.chkPreviaActuCobroContrario.UseVisualStyleBackColor = true;
            // 
            // chkPreviaLiquidacionCobros
            // 
            this.chkPreviaLiquidacionCobros.AutoSize = true;
            this.chkPreviaLiquidacionCobros.Location = new System.Drawing.Point(30, 300);
            this.chkPreviaLiquidacionCobros.Name = "chkPreviaLiquidacionCobros";
            this.chkPreviaLiquidacionCobros.Size = new System.Drawing.Size(474, 17);
            this.chkPreviaLiquidacionCobros.TabIndex = 8;
            this.chkPreviaLiquidacionCobros.Text = "Crear automáticamente una previa tipo                                               al realizar una Liquidación.";
            this.chkPreviaLiquidacionCobros.UseVisualStyleBackColor = true;
            // 
            // cmbTipoPrevia1
            // 
            this.cmbTipoPrevia1.Location = new System.Drawing.Point(240, 198);
            this.cmbTipoPrevia1.Name = "cmbTipoPrevia1";
            this.cmbTipoPrevia1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoPrevia1.Size = new System.Drawing.Size(121, 20);
            this.cmbTipoPrevia1.TabIndex = 6;
            // 
            // cmbTipoPrevia2
            // 
            this.cmbTipoPrevia2.Location = new System.Drawing.Point(240, 297);
            this.cmbTipoPrevia2.Name = "cmbTipoPrevia2";
            this.cmbTipoPrevia2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoPrevia2.Size = new System.Drawing.Size(121, 20);
            this.cmbTipoPrevia2.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 395);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(423, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Selecciona la actuación predefinida que se creará al generar una Liquidación de Cobros";
            // 
            // cmbValorTipoPrevia1
            // 
            this.cmbValorTipoPrevia1.AutoHideBorder = false;
            this.cmbValorTipoPrevia1.BackColor = System.Drawing.SystemColors.Window;
            this.cmbValorTipoPrevia1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbValorTipoPrevia1.ColumnasQueOcupa = 0;
            this.cmbValorTipoPrevia1.Etiqueta = "Selecciona el tipo concreto de previa para las actuaciones de Cobro a Contrario";
            this.cmbValorTipoPrevia1.FilasQueOcupa = 0;
            this.cmbValorTipoPrevia1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbValorTipoPrevia1.Location = new System.Drawing.Point(30, 237);
            this.cmbValorTipoPrevia1.MaxLength = 0;
            this.cmbValorTipoPrevia1.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbValorTipoPrevia1.Name = "cmbValorTipoPrevia1";
            this.cmbValorTipoPrevia1.Size = new System.Drawing.Size(391, 46);
            this.cmbValorTipoPrevia1.SoloLectura = false;
            this.cmbValorTipoPrevia1.TabIndex = 7;
            this.cmbValorTipoPrevia1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbValorTipoPrevia1.Valor = "";
            // 
            // cmbValorTipoPrevia2
            // 
            this.cmbValorTipoPrevia2.AutoHideBorder = false;
            this.cmbValorTipoPrevia2.BackColor = System.Drawing.SystemColors.Window;
            this.cmbValorTipoPrevia2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbValorTipoPrevia2.ColumnasQueOcupa = 0;
            this.cmbValorTipoPrevia2.Etiqueta = "Selecciona el tipo concreto de previa para las actuaciones de tipo Liquidación de Cobros";
            this.cmbValorTipoPrevia2.FilasQueOcupa = 0;
            this.cmbValorTipoPrevia2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbValorTipoPrevia2.Location = new System.Drawing.Point(34, 323);
            this.cmbValorTipoPrevia2.MaxLength = 0;
            this.cmbValorTipoPrevia2.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbValorTipoPrevia2.Name = "cmbValorTipoPrevia2";
            this.cmbValorTipoPrevia2.Size = new System.Drawing.Size(451, 46);
            this.cmbValorTipoPrevia2.SoloLectura = false;
            this.cmbValorTipoPrevia2.TabIndex = 10;
            this.cmbValorTipoPrevia2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbValorTipoPrevia2.Valor = "";
            // 
            // mnPredefLiquidacion
            // 
            this.mnPredefLiquidacion.AutoHideBorder = false;
            this.mnPredefLiquidacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPredefLiquidacion.BotonSeleccion = true;
            this.mnPredefLiquidacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPredefLiquidacion.ColumnasQueOcupa = 0;
            this.mnPredefLiquidacion.Etiqueta = "";
            this.mnPredefLiquidacion.FilasQueOcupa = 0;
            this.mnPredefLiquidacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPredefLiquidacion.Location = new System.Drawing.Point(30, 395);
            this.mnPredefLiquidacion.MaxLength = 0;
            this.mnPredefLiquidacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPredefLiquidacion.Name = "mnPredefLiquidacion";
            this.mnPredefLiquidacion.Size = new System.Drawing.Size(515, 46);
            this.mnPredefLiquidacion.SoloLectura = false;
            this.mnPredefLiquidacion.TabIndex = 11;
            this.mnPredefLiquidacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPredefLiquidacion.Valor = "";
            // 
            // mnNumGestor
            // 
            this.mnNumGestor.AutoHideBorder = false;
            this.mnNumGestor.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumGestor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumGestor.ColumnasQueOcupa = 0;
            this.mnNumGestor.Etiqueta = "Nº de Gestor";
            this.mnNumGestor.FilasQueOcupa = 0;
            this.mnNumGestor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumGestor.Location = new System.Drawing.Point(30, 135);
            this.mnNumGestor.MaxLength = 0;
            this.mnNumGestor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumGestor.Name = "mnNumGestor";
            this.mnNumGestor.Size = new System.Drawing.Size(170, 46);
            this.mnNumGestor.SoloLectura = false;
            this.mnNumGestor.TabIndex = 3;
            this.mnNumGestor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNumGestor.Valor = "";
            // 
            // cmbIdioma
            // 
            this.cmbIdioma.AutoHideBorder = false;
            this.cmbIdioma.BackColor = System.Drawing.SystemColors.Window;
            this.cmbIdioma.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbIdioma.ColumnasQueOcupa = 0;
            this.cmbIdioma.Etiqueta = "Idioma del informe";
            this.cmbIdioma.FilasQueOcupa = 0;
            this.cmbIdioma.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbIdioma.Location = new System.Drawing.Point(240, 135);
            this.cmbIdioma.MaxLength = 0;
            this.cmbIdioma.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbIdioma.Name = "cmbIdioma";
            this.cmbIdioma.Size = new System.Drawing.Size(170, 46);
            this.cmbIdioma.SoloLectura = false;
            this.cmbIdioma.TabIndex = 4;
            this.cmbIdioma.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbIdioma.Valor = "";
            // 
            // chkOcultarColumnas
            // 
            this.chkOcultarColumnas.AutoSize = true;
            this.chkOcultarColumnas.Location = new System.Drawing.Point(30, 459);
            this.chkOcultarColumnas.Name = "chkOcultarColumnas";
            this.chkOcultarColumnas.Size = new System.Drawing.Size(296, 17);
            this.chkOcultarColumnas.TabIndex = 12;
            this.chkOcultarColumnas.Text = "Ocultar en el documento las columnas de Asunto y Póliza";
            this.chkOcultarColumnas.UseVisualStyleBackColor = true;
            // 
            // chkRealizarActuExcel
            // 
            this.chkRealizarActuExcel.AutoSize = true;
            this.chkRealizarActuExcel.Location = new System.Drawing.Point(30, 490);
            this.chkRealizarActuExcel.Name = "chkRealizarActuExcel";
            this.chkRealizarActuExcel.Size = new System.Drawing.Size(360, 17);
            this.chkRealizarActuExcel.TabIndex = 13;
            this.chkRealizarActuExcel.Text = "Marcar las actuaciones como realizadas al generar el informe en Excel ";
            this.chkRealizarActuExcel.UseVisualStyleBackColor = true;
            // 
            // pnlConfigDorneTec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkRealizarActuExcel);
            this.Controls.Add(this.chkOcultarColumnas);
            this.Controls.Add(this.cmbIdioma);
            this.Controls.Add(this.cmbValorTipoPrevia1);
            this.Controls.Add(this.cmbValorTipoPrevia2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mnPredefLiquidacion);
            this.Controls.Add(this.cmbTipoPrevia2);
            this.Controls.Add(this.cmbTipoPrevia1);
            this.Controls.Add(this.chkPreviaLiquidacionCobros);
            this.Controls.Add(this.chkPreviaActuCobroContrario);
            this.Controls.Add(this.mnNumGestor);
            this.Controls.Add(this.label1);
            this.Name = "pnlConfigDorneTec";
            this.Size = new System.Drawing.Size(574, 530);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoPrevia1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoPrevia2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Controles.MNCampo mnNumGestor;
        private System.Windows.Forms.CheckBox chkPreviaActuCobroContrario;
        private System.Windows.Forms.CheckBox chkPreviaLiquidacionCobros;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTipoPrevia1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTipoPrevia2;
        private Controles.MNCampo mnPredefLiquidacion;
        private System.Windows.Forms.Label label2;
        private Controles.MNCampo cmbValorTipoPrevia2;
        private Controles.MNCampo cmbValorTipoPrevia1;
        private Controles.MNCampo cmbIdioma;
        private System.Windows.Forms.CheckBox chkOcultarColumnas;
        private System.Windows.Forms.CheckBox chkRealizarActuExcel;
    }
}
