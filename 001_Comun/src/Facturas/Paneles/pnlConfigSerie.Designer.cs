namespace Comun.Facturas.Paneles
{
    partial class pnlConfigSerie
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSerie = new Controles.MNCampo();
            this.SuspendLayout();
            // 
            // txtSerie
            // 
            this.txtSerie.AutoHideBorder = false;
            this.txtSerie.BackColor = System.Drawing.SystemColors.Window;
            this.txtSerie.BotonSeleccion = true;
            this.txtSerie.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtSerie.ColumnasQueOcupa = 0;
            this.txtSerie.Etiqueta = "Serie";
            this.txtSerie.FilasQueOcupa = 0;
            this.txtSerie.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtSerie.Location = new System.Drawing.Point(4, 0);
            this.txtSerie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.txtSerie.MaxLength = 10;
            this.txtSerie.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(256, 46);
            this.txtSerie.SoloLectura = false;
            this.txtSerie.TabIndex = 14;
            this.txtSerie.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtSerie.Valor = "";
            // 
            // pnlConfigSerie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSerie);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.Name = "pnlConfigSerie";
            this.Size = new System.Drawing.Size(264, 43);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.MNCampo txtSerie;
    }
}
