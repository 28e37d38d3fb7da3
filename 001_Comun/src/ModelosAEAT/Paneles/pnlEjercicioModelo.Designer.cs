namespace Comun.ModelosAEAT.Paneles {
    partial class pnlEjercicioModelo {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.mnBloqueado = new Controles.MNCampo();
            this.mnFechaPresen = new Controles.MNCampo();
            this.mnPresentado = new Controles.MNCampo();
            this.mnPeriodo2 = new Controles.MNCampo();
            this.mnEjercicio = new Controles.MNCampo();
            this.mnPeriodo = new Controles.MNCampo();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.mnBloqueado);
            this.pnlContenedor.Controls.Add(this.mnFechaPresen);
            this.pnlContenedor.Controls.Add(this.mnPresentado);
            this.pnlContenedor.Controls.Add(this.mnPeriodo2);
            this.pnlContenedor.Controls.Add(this.mnEjercicio);
            this.pnlContenedor.Controls.Add(this.mnPeriodo);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(930, 75);
            this.pnlContenedor.TabIndex = 0;
            // 
            // mnBloqueado
            // 
            this.mnBloqueado.AutoHideBorder = false;
            this.mnBloqueado.BackColor = System.Drawing.SystemColors.Window;
            this.mnBloqueado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnBloqueado.ColumnasQueOcupa = 0;
            this.mnBloqueado.Etiqueta = "Bloqueado";
            this.mnBloqueado.FilasQueOcupa = 0;
            this.mnBloqueado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnBloqueado.Location = new System.Drawing.Point(539, 20);
            this.mnBloqueado.MaxLength = 0;
            this.mnBloqueado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnBloqueado.Name = "mnBloqueado";
            this.mnBloqueado.Size = new System.Drawing.Size(70, 46);
            this.mnBloqueado.SoloLectura = false;
            this.mnBloqueado.TabIndex = 5;
            this.mnBloqueado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnBloqueado.Valor = "";
            // 
            // mnFechaPresen
            // 
            this.mnFechaPresen.AutoHideBorder = false;
            this.mnFechaPresen.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaPresen.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaPresen.ColumnasQueOcupa = 0;
            this.mnFechaPresen.Etiqueta = "Fecha Presentación";
            this.mnFechaPresen.FilasQueOcupa = 0;
            this.mnFechaPresen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaPresen.Location = new System.Drawing.Point(423, 20);
            this.mnFechaPresen.MaxLength = 0;
            this.mnFechaPresen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaPresen.Name = "mnFechaPresen";
            this.mnFechaPresen.Size = new System.Drawing.Size(110, 46);
            this.mnFechaPresen.SoloLectura = false;
            this.mnFechaPresen.TabIndex = 4;
            this.mnFechaPresen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaPresen.Valor = null;
            // 
            // mnPresentado
            // 
            this.mnPresentado.AutoHideBorder = false;
            this.mnPresentado.BackColor = System.Drawing.SystemColors.Window;
            this.mnPresentado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPresentado.ColumnasQueOcupa = 0;
            this.mnPresentado.Etiqueta = "Presentado";
            this.mnPresentado.FilasQueOcupa = 0;
            this.mnPresentado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPresentado.Location = new System.Drawing.Point(347, 20);
            this.mnPresentado.MaxLength = 0;
            this.mnPresentado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPresentado.Name = "mnPresentado";
            this.mnPresentado.Size = new System.Drawing.Size(70, 46);
            this.mnPresentado.SoloLectura = false;
            this.mnPresentado.TabIndex = 3;
            this.mnPresentado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnPresentado.Valor = "";
            // 
            // mnPeriodo2
            // 
            this.mnPeriodo2.AutoHideBorder = false;
            this.mnPeriodo2.BackColor = System.Drawing.SystemColors.Window;
            this.mnPeriodo2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPeriodo2.ColumnasQueOcupa = 0;
            this.mnPeriodo2.Etiqueta = "";
            this.mnPeriodo2.FilasQueOcupa = 0;
            this.mnPeriodo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPeriodo2.Location = new System.Drawing.Point(291, 20);
            this.mnPeriodo2.MaxLength = 0;
            this.mnPeriodo2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPeriodo2.Name = "mnPeriodo2";
            this.mnPeriodo2.Size = new System.Drawing.Size(50, 46);
            this.mnPeriodo2.SoloLectura = true;
            this.mnPeriodo2.TabIndex = 2;
            this.mnPeriodo2.TabStop = false;
            this.mnPeriodo2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPeriodo2.Valor = "";
            // 
            // mnEjercicio
            // 
            this.mnEjercicio.AutoHideBorder = false;
            this.mnEjercicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnEjercicio.Color = System.Drawing.Color.FromArgb(33, 33, 33);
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
            this.mnEjercicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnEjercicio.Valor = "";
            // 
            // mnPeriodo
            // 
            this.mnPeriodo.AutoHideBorder = false;
            this.mnPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.mnPeriodo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPeriodo.ColumnasQueOcupa = 0;
            this.mnPeriodo.Etiqueta = "Período";
            this.mnPeriodo.FilasQueOcupa = 0;
            this.mnPeriodo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPeriodo.Location = new System.Drawing.Point(115, 20);
            this.mnPeriodo.MaxLength = 0;
            this.mnPeriodo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPeriodo.Name = "mnPeriodo";
            this.mnPeriodo.Size = new System.Drawing.Size(170, 46);
            this.mnPeriodo.SoloLectura = false;
            this.mnPeriodo.TabIndex = 1;
            this.mnPeriodo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnPeriodo.Valor = "";
            // 
            // pnlEjercicioModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlEjercicioModelo";
            this.Size = new System.Drawing.Size(930, 75);
            this.pnlContenedor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContenedor;
        private Controles.MNCampo mnPeriodo;
        private Controles.MNCampo mnBloqueado;
        private Controles.MNCampo mnFechaPresen;
        private Controles.MNCampo mnPresentado;
        private Controles.MNCampo mnPeriodo2;
        private Controles.MNCampo mnEjercicio;
    }
}
