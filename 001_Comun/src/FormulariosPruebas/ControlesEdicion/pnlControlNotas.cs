/*
 * A notes block for the form editor: a title row above a rich text box. Through IPnlControlPrueba
 * it reports its kind as Notas with a Texto subtype. When it loads it fills the title and sets
 * itself as ControlPadre, so the title row's buttons act on this block.
 */
using Controles;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Windows.Forms;
using Modelo.Servicios.ServicioPruebasForms;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    public partial class pnlControlNotas : UserControl, IPnlControlPrueba
    {
        public int Numero { get; set; }
        public pruebascontrolesformulario PruebasControl { get; set; }

        /// <summary>
        /// Numbers above 1 are appended with no space: Numero 3 gives "Nuevas Notas3", while 0 or 1
        /// give "Nuevas Notas".
        /// </summary>
        public string TituloPorDefecto { get => "Nuevas Notas" + (Numero > 1 ? Numero.ToString() : null); }

        public pnlControlNotas()
        {
            InitializeComponent();
        }

        public string ObtenerTitulo()
        {
            String titulo = pnlTitulo.Titulo;
            // A title that Cadenas.strVacio rejects is replaced by the default, so callers never
            // get it back.
            if (Cadenas.strVacio(titulo)) titulo = TituloPorDefecto;
            return titulo;
        }

        public ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba()
        {
            return ServicioPruebasForms.TipoControlPrueba.Notas;
        }

        public ServicioPruebasForms.TipoCampoPrueba ObtenerSubtipoControlPrueba()
        {
            return ServicioPruebasForms.TipoCampoPrueba.Texto;
        }

        public void IncluirDatosAdicionalesControl(pruebascontrolesformulario pruebascontrol)
        {

        }

        private void pnlControlNotas_Load(object sender, EventArgs e)
        {
            // Stored data takes priority; the default is used only when PruebasControl or its
            // titulo is null.
            pnlTitulo.Titulo = PruebasControl?.titulo ?? TituloPorDefecto;
            pnlTitulo.ControlPadre = this;
        }
    }
}
