/*
 * Panel for article indicators. Inicializar stores the user context and CargarDatos stores the
 * article, then removes the five indicator controls placed by the designer from the flow panel and
 * hides the whole panel.
 */
using Modelo.Entidades;
using System.Windows.Forms;

namespace Comun.Articulos.Paneles
{
    public partial class pnlIndicadores : UserControl
    {
        Modelo.Contexto.ContextoUsu contextoUsu;
        articulos articulo;

        public delegate void ParentResizingHandler(object sender);

        public ParentResizingHandler ParentResizing;

        public pnlIndicadores()
        {
            InitializeComponent();
        }
        public void Inicializar(Modelo.Contexto.ContextoUsu contextoUsu)
        {
            this.contextoUsu = contextoUsu;
        }

        public void CargarDatos(articulos articulo)
        {
            this.articulo = articulo;
            CargarIndicadores();
        }

        private void CargarIndicadores()
        {
            RecargarInterfaz();

            this.Visible = false;
        }

        private void RecargarInterfaz()
        {
            flpIndicadores.Controls.Clear();
        }
    }
}
