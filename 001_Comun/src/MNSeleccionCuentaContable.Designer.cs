namespace Comun
{
    partial class MNSeleccionCuentaContable
    {
        private System.ComponentModel.IContainer components = null;

        private Controles.MNCampo txtNumero;
        private Controles.MNCampo txtDescripcion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtDescripcion = new Controles.MNCampo();
            this.txtNumero = new Controles.MNCampo();
            this.SuspendLayout();
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescripcion.Etiqueta = "";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDescripcion.Location = new System.Drawing.Point(169, 0);
            this.txtDescripcion.MaxLength = 0;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.txtDescripcion.Size = new System.Drawing.Size(262, 46);
            this.txtDescripcion.SoloLectura = true;
            this.txtDescripcion.TabIndex = 2;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDescripcion.Valor = "";
            // 
            // txtNumero
            // 
            this.txtNumero.AutoHideBorder = false;
            this.txtNumero.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumero.BotonSeleccion = true;
            this.txtNumero.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtNumero.ColumnasQueOcupa = 0;
            this.txtNumero.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtNumero.Etiqueta = "Cuenta Contable";
            this.txtNumero.FilasQueOcupa = 0;
            this.txtNumero.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumero.Location = new System.Drawing.Point(0, 0);
            this.txtNumero.MaxLength = 0;
            this.txtNumero.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(169, 46);
            this.txtNumero.SoloLectura = false;
            this.txtNumero.TabIndex = 1;
            this.txtNumero.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNumero.Valor = "";
            // 
            // MNSeleccionCuentaContable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.txtNumero);
            this.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.Name = "MNSeleccionCuentaContable";
            this.Size = new System.Drawing.Size(431, 46);
            this.ResumeLayout(false);
        }
    }
}
