/*
 * Editor block for a single field in the test-form editor: a pnlTituloControl docked at the top
 * holds the title and the field type. It reports itself as a CAMPO control whose subtype is the
 * type chosen in that title panel, and on Load it fills the panel from PruebasControl when one was
 * set, or with the default title otherwise.
 */
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;
using System;
using System.Windows.Forms;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    /// <summary>
    /// Bloque de campo del editor de formularios de pruebas: título y tipo de campo
    /// </summary>
    public class pnlControlCampo : UserControl, IPnlControlPrueba
    {
        public int Numero { get; set; }
        public pruebascontrolesformulario PruebasControl { get; set; }

        /// <summary>
        /// The number is appended without a space and only when above 1, as in the notes block.
        /// </summary>
        public string TituloPorDefecto { get => "Nuevo Campo" + (Numero > 1 ? Numero.ToString() : null); }

        private pnlTituloControl pnlTitulo;

        public pnlControlCampo()
        {
            InitializeComponent();
        }

        public string ObtenerTitulo()
        {
            String titulo = pnlTitulo.Titulo;
            // An empty title falls back to the default, e.g. Numero 2 gives "Nuevo Campo2".
            if (Cadenas.strVacio(titulo)) titulo = TituloPorDefecto;
            return titulo;
        }

        public ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba()
        {
            return ServicioPruebasForms.TipoControlPrueba.CAMPO;
        }

        public ServicioPruebasForms.TipoCampoPrueba ObtenerSubtipoControlPrueba()
        {
            return pnlTitulo.Tipo;
        }

        public void IncluirDatosAdicionalesControl(pruebascontrolesformulario pruebascontrol)
        {

        }

        private void pnlControlCampo_Load(object sender, EventArgs e)
        {
            pnlTitulo.Titulo = PruebasControl?.titulo ?? TituloPorDefecto;
            if (PruebasControl != null)
                pnlTitulo.Tipo = (ServicioPruebasForms.TipoCampoPrueba)PruebasControl.subtipo;
            pnlTitulo.ControlPadre = this;
        }

        private void InitializeComponent()
        {
            this.pnlTitulo = new Comun.FormulariosPruebas.ControlesEdicion.pnlTituloControl();
            this.SuspendLayout();
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.MostrarCampoTipo = true;
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(740, 56);
            this.pnlTitulo.TabIndex = 0;
            this.pnlTitulo.Titulo = "";
            // 
            // pnlControlCampo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlTitulo);
            this.Name = "pnlControlCampo";
            this.Size = new System.Drawing.Size(740, 56);
            this.Load += new System.EventHandler(this.pnlControlCampo_Load);
            this.ResumeLayout(false);
        }
    }
}
