namespace Comun.FormacionBonificada.Pestañas
{
    partial class pnlPestañaFBonificadaAlum
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.niss = new Controles.MNCampo();
            this.ctacotizacion = new Controles.MNCampo();
            this.sexo = new Controles.MNCampo();
            this.discapacidad = new Controles.MNCampo();
            this.victimaterrorismo = new Controles.MNCampo();
            this.victimaviolencia = new Controles.MNCampo();
            this.nivelestudios = new Controles.MNCampo();
            this.categoriaprofesional = new Controles.MNCampo();
            this.grupocotizacion = new Controles.MNCampo();
            this.pnlDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoScroll = true;
            this.pnlDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatos.Controls.Add(this.niss);
            this.pnlDatos.Controls.Add(this.ctacotizacion);
            this.pnlDatos.Controls.Add(this.sexo);
            this.pnlDatos.Controls.Add(this.discapacidad);
            this.pnlDatos.Controls.Add(this.victimaterrorismo);
            this.pnlDatos.Controls.Add(this.victimaviolencia);
            this.pnlDatos.Controls.Add(this.nivelestudios);
            this.pnlDatos.Controls.Add(this.categoriaprofesional);
            this.pnlDatos.Controls.Add(this.grupocotizacion);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(10);
            this.pnlDatos.Size = new System.Drawing.Size(762, 284);
            this.pnlDatos.TabIndex = 13;
            // 
            // niss
            // 
            this.niss.BackColor = System.Drawing.SystemColors.Window;
            this.niss.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.niss.ColumnasQueOcupa = 1;
            this.niss.Etiqueta = "NISS";
            this.niss.FilasQueOcupa = 0;
            this.niss.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.niss.Location = new System.Drawing.Point(13, 13);
            this.niss.MaxLength = 12;
            this.niss.MinimumSize = new System.Drawing.Size(0, 45);
            this.niss.Name = "niss";
            this.niss.Size = new System.Drawing.Size(240, 46);
            this.niss.SoloLectura = false;
            this.niss.TabIndex = 0;
            this.niss.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.niss.Valor = "";
            // 
            // ctacotizacion
            // 
            this.ctacotizacion.BackColor = System.Drawing.SystemColors.Window;
            this.ctacotizacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.ctacotizacion.ColumnasQueOcupa = 1;
            this.ctacotizacion.Etiqueta = "Cuenta de Cotización";
            this.ctacotizacion.FilasQueOcupa = 0;
            this.ctacotizacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ctacotizacion.Location = new System.Drawing.Point(259, 13);
            this.ctacotizacion.MaxLength = 11;
            this.ctacotizacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.ctacotizacion.Name = "ctacotizacion";
            this.ctacotizacion.Size = new System.Drawing.Size(240, 46);
            this.ctacotizacion.SoloLectura = false;
            this.ctacotizacion.TabIndex = 1;
            this.ctacotizacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.ctacotizacion.Valor = "";
            // 
            // sexo
            // 
            this.sexo.BackColor = System.Drawing.SystemColors.Window;
            this.sexo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.sexo.ColumnasQueOcupa = 1;
            this.sexo.Etiqueta = "Género";
            this.sexo.FilasQueOcupa = 0;
            this.sexo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.sexo.Location = new System.Drawing.Point(505, 13);
            this.sexo.MaxLength = 0;
            this.sexo.MinimumSize = new System.Drawing.Size(0, 45);
            this.sexo.Name = "sexo";
            this.sexo.Size = new System.Drawing.Size(240, 46);
            this.sexo.SoloLectura = false;
            this.sexo.TabIndex = 2;
            this.sexo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.sexo.Valor = "";
            // 
            // discapacidad
            // 
            this.discapacidad.BackColor = System.Drawing.SystemColors.Window;
            this.discapacidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.discapacidad.ColumnasQueOcupa = 1;
            this.discapacidad.Etiqueta = "Discapacidad";
            this.discapacidad.FilasQueOcupa = 0;
            this.discapacidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.discapacidad.Location = new System.Drawing.Point(13, 65);
            this.discapacidad.MaxLength = 0;
            this.discapacidad.MinimumSize = new System.Drawing.Size(0, 45);
            this.discapacidad.Name = "discapacidad";
            this.discapacidad.Size = new System.Drawing.Size(240, 46);
            this.discapacidad.SoloLectura = false;
            this.discapacidad.TabIndex = 3;
            this.discapacidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.discapacidad.Valor = "";
            // 
            // victimaterrorismo
            // 
            this.victimaterrorismo.BackColor = System.Drawing.SystemColors.Window;
            this.victimaterrorismo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.victimaterrorismo.ColumnasQueOcupa = 1;
            this.victimaterrorismo.Etiqueta = "Afectados / víctimas terrorismo";
            this.victimaterrorismo.FilasQueOcupa = 0;
            this.victimaterrorismo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.victimaterrorismo.Location = new System.Drawing.Point(259, 65);
            this.victimaterrorismo.MaxLength = 0;
            this.victimaterrorismo.MinimumSize = new System.Drawing.Size(0, 45);
            this.victimaterrorismo.Name = "victimaterrorismo";
            this.victimaterrorismo.Size = new System.Drawing.Size(240, 46);
            this.victimaterrorismo.SoloLectura = false;
            this.victimaterrorismo.TabIndex = 4;
            this.victimaterrorismo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.victimaterrorismo.Valor = "";
            // 
            // victimaviolencia
            // 
            this.victimaviolencia.BackColor = System.Drawing.SystemColors.Window;
            this.victimaviolencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.victimaviolencia.ColumnasQueOcupa = 1;
            this.victimaviolencia.Etiqueta = "Afectados / víctimas violencia de género";
            this.victimaviolencia.FilasQueOcupa = 0;
            this.victimaviolencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.victimaviolencia.Location = new System.Drawing.Point(505, 65);
            this.victimaviolencia.MaxLength = 0;
            this.victimaviolencia.MinimumSize = new System.Drawing.Size(0, 45);
            this.victimaviolencia.Name = "victimaviolencia";
            this.victimaviolencia.Size = new System.Drawing.Size(240, 46);
            this.victimaviolencia.SoloLectura = false;
            this.victimaviolencia.TabIndex = 5;
            this.victimaviolencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.victimaviolencia.Valor = "";
            // 
            // nivelestudios
            // 
            this.nivelestudios.BackColor = System.Drawing.SystemColors.Window;
            this.nivelestudios.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.nivelestudios.ColumnasQueOcupa = 3;
            this.nivelestudios.Etiqueta = "Nivel de estudios";
            this.nivelestudios.FilasQueOcupa = 0;
            this.nivelestudios.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.nivelestudios.Location = new System.Drawing.Point(13, 117);
            this.nivelestudios.MaxLength = 0;
            this.nivelestudios.MinimumSize = new System.Drawing.Size(0, 45);
            this.nivelestudios.Name = "nivelestudios";
            this.nivelestudios.Size = new System.Drawing.Size(732, 46);
            this.nivelestudios.SoloLectura = false;
            this.nivelestudios.TabIndex = 6;
            this.nivelestudios.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.nivelestudios.Valor = "";
            // 
            // categoriaprofesional
            // 
            this.categoriaprofesional.BackColor = System.Drawing.SystemColors.Window;
            this.categoriaprofesional.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.categoriaprofesional.ColumnasQueOcupa = 3;
            this.categoriaprofesional.Etiqueta = "Categoria Profesional";
            this.categoriaprofesional.FilasQueOcupa = 0;
            this.categoriaprofesional.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.categoriaprofesional.Location = new System.Drawing.Point(13, 169);
            this.categoriaprofesional.MaxLength = 0;
            this.categoriaprofesional.MinimumSize = new System.Drawing.Size(0, 45);
            this.categoriaprofesional.Name = "categoriaprofesional";
            this.categoriaprofesional.Size = new System.Drawing.Size(732, 46);
            this.categoriaprofesional.SoloLectura = false;
            this.categoriaprofesional.TabIndex = 7;
            this.categoriaprofesional.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.categoriaprofesional.Valor = "";
            // 
            // grupocotizacion
            // 
            this.grupocotizacion.BackColor = System.Drawing.SystemColors.Window;
            this.grupocotizacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.grupocotizacion.ColumnasQueOcupa = 3;
            this.grupocotizacion.Etiqueta = "Grupo de Cotización (TGSS)";
            this.grupocotizacion.FilasQueOcupa = 0;
            this.grupocotizacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.grupocotizacion.Location = new System.Drawing.Point(13, 221);
            this.grupocotizacion.MaxLength = 0;
            this.grupocotizacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.grupocotizacion.Name = "grupocotizacion";
            this.grupocotizacion.Size = new System.Drawing.Size(732, 46);
            this.grupocotizacion.SoloLectura = false;
            this.grupocotizacion.TabIndex = 8;
            this.grupocotizacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.grupocotizacion.Valor = "";
            // 
            // pnlPestañaFBonificadaAlum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlDatos);
            this.Name = "pnlPestañaFBonificadaAlum";
            this.Size = new System.Drawing.Size(762, 284);
            this.pnlDatos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlDatos;
        private Controles.MNCampo niss;
        private Controles.MNCampo ctacotizacion;
        private Controles.MNCampo sexo;
        private Controles.MNCampo discapacidad;
        private Controles.MNCampo victimaterrorismo;
        private Controles.MNCampo victimaviolencia;
        private Controles.MNCampo nivelestudios;
        private Controles.MNCampo categoriaprofesional;
        private Controles.MNCampo grupocotizacion;
    }
}
