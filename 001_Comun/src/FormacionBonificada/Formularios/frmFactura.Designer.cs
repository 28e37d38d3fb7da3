namespace Comun.FormacionBonificada.Formularios
{
    partial class frmFactura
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.txtPrecioCurso = new Controles.MNCampo();
            this.txtPrecioUnitario = new Controles.MNCampo();
            this.labelMN2 = new Controles.LabelMN();
            this.txtNumAlumnos = new Controles.MNCampo();
            this.lblTexto3 = new Controles.LabelMN();
            this.lblTexto2 = new Controles.LabelMN();
            this.lblTexto1 = new Controles.LabelMN();
            this.pnlPorcentaje = new System.Windows.Forms.Panel();
            this.lblPorcentajeGastos = new Controles.LabelMN();
            this.txtPorcentajeGastos = new Controles.MNCampo();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlPorcentaje.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnGuardar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 272);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(437, 54);
            this.pnlBotones.TabIndex = 5;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(221, 7);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(125, 7);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 3;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlPorcentaje);
            this.pnlContenido.Controls.Add(this.pnlDatos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(437, 272);
            this.pnlContenido.TabIndex = 7;
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.txtPrecioCurso);
            this.pnlDatos.Controls.Add(this.txtPrecioUnitario);
            this.pnlDatos.Controls.Add(this.labelMN2);
            this.pnlDatos.Controls.Add(this.txtNumAlumnos);
            this.pnlDatos.Controls.Add(this.lblTexto3);
            this.pnlDatos.Controls.Add(this.lblTexto2);
            this.pnlDatos.Controls.Add(this.lblTexto1);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(437, 272);
            this.pnlDatos.TabIndex = 15;
            // 
            // txtPrecioCurso
            // 
            this.txtPrecioCurso.AutoHideBorder = false;
            this.txtPrecioCurso.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecioCurso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPrecioCurso.ColumnasQueOcupa = ((short)(0));
            this.txtPrecioCurso.Etiqueta = "Precio Curso";
            this.txtPrecioCurso.FilasQueOcupa = ((short)(0));
            this.txtPrecioCurso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecioCurso.Location = new System.Drawing.Point(244, 148);
            this.txtPrecioCurso.MaxLength = 0;
            this.txtPrecioCurso.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPrecioCurso.Name = "txtPrecioCurso";
            this.txtPrecioCurso.Size = new System.Drawing.Size(103, 46);
            this.txtPrecioCurso.SoloLectura = true;
            this.txtPrecioCurso.TabIndex = 21;
            this.txtPrecioCurso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Dinero2;
            this.txtPrecioCurso.Valor = null;
            // 
            // txtPrecioUnitario
            // 
            this.txtPrecioUnitario.AutoHideBorder = false;
            this.txtPrecioUnitario.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecioUnitario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPrecioUnitario.ColumnasQueOcupa = ((short)(0));
            this.txtPrecioUnitario.Etiqueta = "Precio Unitario";
            this.txtPrecioUnitario.FilasQueOcupa = ((short)(0));
            this.txtPrecioUnitario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecioUnitario.Location = new System.Drawing.Point(135, 148);
            this.txtPrecioUnitario.MaxLength = 0;
            this.txtPrecioUnitario.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPrecioUnitario.Name = "txtPrecioUnitario";
            this.txtPrecioUnitario.Size = new System.Drawing.Size(103, 46);
            this.txtPrecioUnitario.SoloLectura = false;
            this.txtPrecioUnitario.TabIndex = 20;
            this.txtPrecioUnitario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Dinero2;
            this.txtPrecioUnitario.Valor = null;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(24, 117);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(154, 13);
            this.labelMN2.TabIndex = 19;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "1. Introduce el precio del Curso";
            // 
            // txtNumAlumnos
            // 
            this.txtNumAlumnos.AutoHideBorder = false;
            this.txtNumAlumnos.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumAlumnos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumAlumnos.ColumnasQueOcupa = ((short)(0));
            this.txtNumAlumnos.Etiqueta = "Núm. Alumnos";
            this.txtNumAlumnos.FilasQueOcupa = ((short)(0));
            this.txtNumAlumnos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumAlumnos.Location = new System.Drawing.Point(26, 148);
            this.txtNumAlumnos.MaxLength = 0;
            this.txtNumAlumnos.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumAlumnos.Name = "txtNumAlumnos";
            this.txtNumAlumnos.Size = new System.Drawing.Size(103, 46);
            this.txtNumAlumnos.SoloLectura = false;
            this.txtNumAlumnos.TabIndex = 18;
            this.txtNumAlumnos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.txtNumAlumnos.Valor = null;
            // 
            // lblTexto3
            // 
            this.lblTexto3.AutoSize = true;
            this.lblTexto3.campoTipoFicherocli = null;
            this.lblTexto3.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblTexto3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTexto3.LlaveEtiexcel = null;
            this.lblTexto3.LlaveIni = null;
            this.lblTexto3.Location = new System.Drawing.Point(24, 85);
            this.lblTexto3.Name = "lblTexto3";
            this.lblTexto3.SeccionIni = null;
            this.lblTexto3.Size = new System.Drawing.Size(373, 13);
            this.lblTexto3.TabIndex = 17;
            this.lblTexto3.TablaEtiexcel = null;
            this.lblTexto3.Text = "- Gastos de Impartición: El precio del curso menos los gastos de organización.";
            // 
            // lblTexto2
            // 
            this.lblTexto2.campoTipoFicherocli = null;
            this.lblTexto2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblTexto2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTexto2.LlaveEtiexcel = null;
            this.lblTexto2.LlaveIni = null;
            this.lblTexto2.Location = new System.Drawing.Point(24, 45);
            this.lblTexto2.Name = "lblTexto2";
            this.lblTexto2.SeccionIni = null;
            this.lblTexto2.Size = new System.Drawing.Size(371, 26);
            this.lblTexto2.TabIndex = 16;
            this.lblTexto2.TablaEtiexcel = null;
            this.lblTexto2.Text = "- Gastos de Organización: Porcentaje indicado sobre el precio del Curso más " +
    "   el IVA que corresponda.";
            // 
            // lblTexto1
            // 
            this.lblTexto1.AutoSize = true;
            this.lblTexto1.campoTipoFicherocli = null;
            this.lblTexto1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblTexto1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTexto1.LlaveEtiexcel = null;
            this.lblTexto1.LlaveIni = null;
            this.lblTexto1.Location = new System.Drawing.Point(17, 19);
            this.lblTexto1.Name = "lblTexto1";
            this.lblTexto1.SeccionIni = null;
            this.lblTexto1.Size = new System.Drawing.Size(352, 26);
            this.lblTexto1.TabIndex = 15;
            this.lblTexto1.TablaEtiexcel = null;
            this.lblTexto1.Text = "Se generarán dos conceptos en la factura partiendo del precio del Curso:\r\n\r\n";
            // 
            // pnlPorcentaje
            // 
            this.pnlPorcentaje.BackColor = System.Drawing.Color.White;
            this.pnlPorcentaje.Controls.Add(this.lblPorcentajeGastos);
            this.pnlPorcentaje.Controls.Add(this.txtPorcentajeGastos);
            this.pnlPorcentaje.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPorcentaje.Location = new System.Drawing.Point(0, 197);
            this.pnlPorcentaje.Name = "pnlPorcentaje";
            this.pnlPorcentaje.Size = new System.Drawing.Size(437, 75);
            this.pnlPorcentaje.TabIndex = 16;
            // 
            // lblPorcentajeGastos
            // 
            this.lblPorcentajeGastos.AutoSize = true;
            this.lblPorcentajeGastos.campoTipoFicherocli = null;
            this.lblPorcentajeGastos.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblPorcentajeGastos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblPorcentajeGastos.LlaveEtiexcel = null;
            this.lblPorcentajeGastos.LlaveIni = null;
            this.lblPorcentajeGastos.Location = new System.Drawing.Point(30, 12);
            this.lblPorcentajeGastos.Name = "lblPorcentajeGastos";
            this.lblPorcentajeGastos.SeccionIni = null;
            this.lblPorcentajeGastos.Size = new System.Drawing.Size(320, 13);
            this.lblPorcentajeGastos.TabIndex = 13;
            this.lblPorcentajeGastos.TablaEtiexcel = null;
            this.lblPorcentajeGastos.Text = "2. Indica el % de Gastos de Organización sobre el precio del Curso";
            // 
            // txtPorcentajeGastos
            // 
            this.txtPorcentajeGastos.AutoHideBorder = false;
            this.txtPorcentajeGastos.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorcentajeGastos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPorcentajeGastos.ColumnasQueOcupa = ((short)(0));
            this.txtPorcentajeGastos.Etiqueta = "";
            this.txtPorcentajeGastos.FilasQueOcupa = ((short)(0));
            this.txtPorcentajeGastos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPorcentajeGastos.Location = new System.Drawing.Point(27, 12);
            this.txtPorcentajeGastos.MaxLength = 0;
            this.txtPorcentajeGastos.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPorcentajeGastos.Name = "txtPorcentajeGastos";
            this.txtPorcentajeGastos.Size = new System.Drawing.Size(325, 46);
            this.txtPorcentajeGastos.SoloLectura = false;
            this.txtPorcentajeGastos.TabIndex = 12;
            this.txtPorcentajeGastos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Dinero2;
            this.txtPorcentajeGastos.Valor = null;
            // 
            // frmFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 326);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFactura";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Factura Formación Bonificada";
            this.Load += new System.EventHandler(this.frmFactura_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlPorcentaje.ResumeLayout(false);
            this.pnlPorcentaje.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlPorcentaje;
        private Controles.LabelMN lblPorcentajeGastos;
        private Controles.MNCampo txtPorcentajeGastos;
        private System.Windows.Forms.Panel pnlDatos;
        private Controles.MNCampo txtPrecioCurso;
        private Controles.MNCampo txtPrecioUnitario;
        private Controles.LabelMN labelMN2;
        private Controles.MNCampo txtNumAlumnos;
        private Controles.LabelMN lblTexto3;
        private Controles.LabelMN lblTexto2;
        private Controles.LabelMN lblTexto1;
    }
}
