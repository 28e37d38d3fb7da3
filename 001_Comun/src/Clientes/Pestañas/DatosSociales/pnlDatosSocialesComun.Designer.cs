using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Properties;
using Controles;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosSociales
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosSocialesComun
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
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.mnPais = new Controles.MNCampo();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnCodPostal = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnEstCivil = new Controles.MNCampo();
            this.mnFechaNac = new Controles.MNCampo();
            this.mnNumSS = new Controles.MNCampo();
            this.mnDireccion = new Controles.MNCampo();
            this.mnNIF = new Controles.MNCampo();
            this.mnNombre = new Controles.MNCampo();
            this.label = new Controles.LabelMN();
            this.mnNacionalidad = new Controles.MNCampo();
            this.pnlDatosGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.mnNacionalidad);
            this.pnlDatosGenerales.Controls.Add(this.mnPais);
            this.pnlDatosGenerales.Controls.Add(this.mnPoblacion);
            this.pnlDatosGenerales.Controls.Add(this.mnCodPostal);
            this.pnlDatosGenerales.Controls.Add(this.mnProvincia);
            this.pnlDatosGenerales.Controls.Add(this.mnEstCivil);
            this.pnlDatosGenerales.Controls.Add(this.mnFechaNac);
            this.pnlDatosGenerales.Controls.Add(this.mnNumSS);
            this.pnlDatosGenerales.Controls.Add(this.mnDireccion);
            this.pnlDatosGenerales.Controls.Add(this.mnNIF);
            this.pnlDatosGenerales.Controls.Add(this.mnNombre);
            this.pnlDatosGenerales.Controls.Add(this.label);
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(760, 247);
            this.pnlDatosGenerales.TabIndex = 1;
            // 
            // mnPais
            // 
            this.mnPais.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mnPais.AutoHideBorder = false;
            this.mnPais.BackColor = System.Drawing.SystemColors.Window;
            this.mnPais.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPais.ColumnasQueOcupa = 0;
            this.mnPais.Etiqueta = "País";
            this.mnPais.FilasQueOcupa = 0;
            this.mnPais.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPais.Location = new System.Drawing.Point(308, 186);
            this.mnPais.MaxLength = 50;
            this.mnPais.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPais.Name = "mnPais";
            this.mnPais.Size = new System.Drawing.Size(215, 46);
            this.mnPais.SoloLectura = false;
            this.mnPais.TabIndex = 10;
            this.mnPais.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Cadena;
            this.mnPais.Valor = "";
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPoblacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPoblacion.ColumnasQueOcupa = 0;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new System.Drawing.Point(629, 134);
            this.mnPoblacion.MaxLength = 40;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(117, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 8;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Cadena;
            this.mnPoblacion.Valor = "";
            // 
            // mnCodPostal
            // 
            this.mnCodPostal.AutoHideBorder = false;
            this.mnCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodPostal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodPostal.ColumnasQueOcupa = 0;
            this.mnCodPostal.Etiqueta = "Código Postal";
            this.mnCodPostal.FilasQueOcupa = 0;
            this.mnCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodPostal.Location = new System.Drawing.Point(529, 134);
            this.mnCodPostal.MaxLength = 10;
            this.mnCodPostal.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCodPostal.Name = "mnCodPostal";
            this.mnCodPostal.Size = new System.Drawing.Size(94, 46);
            this.mnCodPostal.SoloLectura = false;
            this.mnCodPostal.TabIndex = 7;
            this.mnCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCodPostal.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(6, 186);
            this.mnProvincia.MaxLength = 30;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(297, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 9;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Cadena;
            this.mnProvincia.Valor = "";
            // 
            // mnEstCivil
            // 
            this.mnEstCivil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnEstCivil.AutoHideBorder = false;
            this.mnEstCivil.BackColor = System.Drawing.SystemColors.Window;
            this.mnEstCivil.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEstCivil.ColumnasQueOcupa = 0;
            this.mnEstCivil.Etiqueta = "Estado Civil";
            this.mnEstCivil.FilasQueOcupa = 0;
            this.mnEstCivil.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstCivil.Location = new System.Drawing.Point(529, 82);
            this.mnEstCivil.MaxLength = 25;
            this.mnEstCivil.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEstCivil.Name = "mnEstCivil";
            this.mnEstCivil.Size = new System.Drawing.Size(217, 46);
            this.mnEstCivil.SoloLectura = false;
            this.mnEstCivil.TabIndex = 5;
            this.mnEstCivil.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Cadena;
            this.mnEstCivil.Valor = "";
            // 
            // mnFechaNac
            // 
            this.mnFechaNac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaNac.AutoHideBorder = false;
            this.mnFechaNac.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaNac.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaNac.ColumnasQueOcupa = 0;
            this.mnFechaNac.Etiqueta = "Fecha Nacimiento";
            this.mnFechaNac.FilasQueOcupa = 0;
            this.mnFechaNac.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaNac.Location = new System.Drawing.Point(308, 82);
            this.mnFechaNac.MaxLength = 0;
            this.mnFechaNac.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaNac.Name = "mnFechaNac";
            this.mnFechaNac.Size = new System.Drawing.Size(215, 46);
            this.mnFechaNac.SoloLectura = false;
            this.mnFechaNac.TabIndex = 4;
            this.mnFechaNac.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaNac.Valor = null;
            // 
            // mnNumSS
            // 
            this.mnNumSS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNumSS.AutoHideBorder = false;
            this.mnNumSS.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumSS.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumSS.ColumnasQueOcupa = 0;
            this.mnNumSS.Etiqueta = "Núm. Seguridad Social";
            this.mnNumSS.FilasQueOcupa = 0;
            this.mnNumSS.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumSS.Location = new System.Drawing.Point(6, 82);
            this.mnNumSS.MaxLength = 25;
            this.mnNumSS.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumSS.Name = "mnNumSS";
            this.mnNumSS.Size = new System.Drawing.Size(297, 46);
            this.mnNumSS.SoloLectura = false;
            this.mnNumSS.TabIndex = 3;
            this.mnNumSS.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNumSS.Valor = "";
            // 
            // mnDireccion
            // 
            this.mnDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDireccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDireccion.ColumnasQueOcupa = 0;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new System.Drawing.Point(6, 134);
            this.mnDireccion.MaxLength = 70;
            this.mnDireccion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new System.Drawing.Size(517, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 6;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDireccion.Valor = "";
            // 
            // mnNIF
            // 
            this.mnNIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNIF.AutoHideBorder = false;
            this.mnNIF.BackColor = System.Drawing.SystemColors.Window;
            this.mnNIF.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNIF.ColumnasQueOcupa = 0;
            this.mnNIF.Etiqueta = "NIF/CIF";
            this.mnNIF.FilasQueOcupa = 0;
            this.mnNIF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNIF.Location = new System.Drawing.Point(529, 30);
            this.mnNIF.MaxLength = 20;
            this.mnNIF.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNIF.Name = "mnNIF";
            this.mnNIF.Size = new System.Drawing.Size(217, 46);
            this.mnNIF.SoloLectura = false;
            this.mnNIF.TabIndex = 2;
            this.mnNIF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CIF_NIF_NIE;
            this.mnNIF.Valor = "";
            // 
            // mnNombre
            // 
            this.mnNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(6, 30);
            this.mnNombre.MaxLength = 70;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(517, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 1;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.campoTipoFicherocli = null;
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label.LlaveEtiexcel = null;
            this.label.LlaveIni = null;
            this.label.Location = new System.Drawing.Point(3, 4);
            this.label.Name = "label";
            this.label.SeccionIni = null;
            this.label.Size = new System.Drawing.Size(99, 13);
            this.label.TabIndex = 23;
            this.label.TablaEtiexcel = null;
            this.label.Text = "Datos generales";
            // 
            // mnNacionalidad
            // 
            this.mnNacionalidad.AutoHideBorder = false;
            this.mnNacionalidad.BackColor = System.Drawing.SystemColors.Window;
            this.mnNacionalidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNacionalidad.ColumnasQueOcupa = 0;
            this.mnNacionalidad.Etiqueta = "Nacionalidad";
            this.mnNacionalidad.FilasQueOcupa = 0;
            this.mnNacionalidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNacionalidad.Location = new System.Drawing.Point(529, 186);
            this.mnNacionalidad.MaxLength = 0;
            this.mnNacionalidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNacionalidad.Name = "mnNacionalidad";
            this.mnNacionalidad.Size = new System.Drawing.Size(217, 46);
            this.mnNacionalidad.SoloLectura = false;
            this.mnNacionalidad.TabIndex = 24;
            this.mnNacionalidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Cadena;
            this.mnNacionalidad.Valor = "";
            // 
            // pnlDatosSocialesComun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatosGenerales);
            this.Name = "pnlDatosSocialesComun";
            this.Size = new System.Drawing.Size(760, 247);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.pnlDatosGenerales.PerformLayout();
            this.ResumeLayout(false);

        }

        private Panel pnlDatosGenerales;
        private LabelMN label;
        private MNCampo mnEstCivil;
        private MNCampo mnFechaNac;
        private MNCampo mnNumSS;
        private MNCampo mnDireccion;
        private MNCampo mnNIF;
        private MNCampo mnNombre;
        private MNCampo mnPoblacion;
        private MNCampo mnCodPostal;
        private MNCampo mnProvincia;
        private MNCampo mnPais;
        private MNCampo mnNacionalidad;

        #endregion
    }
}
