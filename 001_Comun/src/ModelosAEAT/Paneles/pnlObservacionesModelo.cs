/*
 * Shows a single text field for a model's observations. The text is written back only when what is
 * shown differs from what was loaded, so an untouched field leaves the model's observations as
 * they were. Blocking makes the field read-only instead of disabling it.
 */
using Modelo.Servicios.ServicioModelosEAT;
using DevExpress.XtraPdfViewer;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Comun.ModelosAEAT.Paneles
{
    public partial class pnlObservacionesModelo : UserControl, IpanelModelo
    {
        /// <summary>
        /// Observations as last loaded. GuardarDatos compares against it to detect an edit, and it
        /// stays empty until a model with observations is loaded.
        /// </summary>
        private string obsIni = "";

        public pnlObservacionesModelo()
            :base()
        {
            this.InitializeComponent();
        }

        #region IPanelModelo


        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, Modelo.Entidades.Generic.UsuX.modelosEAT modelo)
        {
            // A null or empty value leaves both the field and obsIni unchanged, so whatever the
            // panel already showed stays in place.
            if (!string.IsNullOrEmpty(modelo.observaciones))
            {
                this.mnObservaciones.Valor = modelo.observaciones;
                this.obsIni = modelo.observaciones;
            }
        }

        public void GuardarDatos(modelosEAT modelo)
        {
            // Compares against the control's Text but saves its Valor. With nothing loaded, any
            // non-empty text counts as a change.
            if (this.obsIni != this.mnObservaciones.Text)
                modelo.observaciones = Convert.ToString(this.mnObservaciones.Valor);
        }

        public void BloquearDesbloquearControles(bool bloquear)
        {
            this.mnObservaciones.SoloLectura = bloquear;
        }

        #endregion

        #region Designer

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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.mnObservaciones = new Controles.MNCampo();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.mnObservaciones);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(930, 73);
            this.pnlContenedor.TabIndex = 0;
            // 
            // mnObservaciones
            // 
            this.mnObservaciones.AutoHideBorder = false;
            this.mnObservaciones.BackColor = System.Drawing.SystemColors.Window;
            this.mnObservaciones.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnObservaciones.ColumnasQueOcupa = 0;
            this.mnObservaciones.Etiqueta = "Observaciones";
            this.mnObservaciones.FilasQueOcupa = 0;
            this.mnObservaciones.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnObservaciones.Location = new System.Drawing.Point(18, 16);
            this.mnObservaciones.MaxLength = 0;
            this.mnObservaciones.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnObservaciones.Name = "mnObservaciones";
            this.mnObservaciones.Size = new System.Drawing.Size(897, 46);
            this.mnObservaciones.SoloLectura = false;
            this.mnObservaciones.TabIndex = 0;
            this.mnObservaciones.TabStop = false;
            this.mnObservaciones.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Cadena;
            this.mnObservaciones.Valor = "";
            // 
            // pnlObservacionesModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlObservacionesModelo";
            this.Size = new System.Drawing.Size(930, 73);
            this.pnlContenedor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContenedor;
        private Controles.MNCampo mnObservaciones;


        #endregion
    }
}
