/*
 * Form with two tabs, each holding one grid panel, for the emitidas and recibidas checks against
 * the diario. Seleccionada reads the current tab's Tag, and CargarDatos uses it to initialize only
 * the visible panel, at construction and again on every tab change. The Excel and Ir a Factura
 * buttons act on whichever panel devolverPanel picks for the current tab.
 */
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.HerramientasChequeo
{
    public partial class frmChequeoDescuadresEntreFactyDiario : Form
    {
        private Modelo.Contexto.ContextoUsu contexto;
        private int ejercicio;

        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Modelo.Entidades.Operador operador { get { return contexto.operador; } }
        private Modelo.Entidades.config configuracion { get { return contexto.configuracion; } }

        enum EPestañas
        {
            DescuadreEmitida,
            DescuadreRecibida,
        }
        /// <summary>
        /// Tag "0" maps to DescuadreEmitida and "1" to DescuadreRecibida, so the result follows the
        /// page's Tag, not its position in the tab strip.
        /// </summary>
        private EPestañas Seleccionada { get { return (EPestañas)Convert.ToInt32(tabPrincipal.SelectedTabPage.Tag); } }


        public frmChequeoDescuadresEntreFactyDiario(Modelo.Contexto.ContextoUsu contexto, int ejercicio)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            InitializeComponent();
            AñadirEventos();
            // Loads the page selected in the designer, which is the emitidas tab; later loads come
            // from the tab-change handler.
            CargarDatos();

        }

        private void CargarDatos()
        {
            ocultarboton();
            switch (Seleccionada)
            {
                case EPestañas.DescuadreEmitida:
                    pnlGridDesEmitidas.Inicializar(contexto, ejercicio, paneles.pnlGridDescuadres.TipoChequeo.DescuadreEmitida);
                    break;
                case EPestañas.DescuadreRecibida:
                    pnlGridDesRecibidas.Inicializar(contexto, ejercicio, paneles.pnlGridDescuadres.TipoChequeo.DescuadreRecibida);
                    break;
                default:
                    break;
            }

        }

        private void ocultarboton()
        {
            // Recomputed on every load, so Ir a Factura is shown on the emitidas tab and hidden as
            // soon as the recibidas tab is selected.
            btnIraFactura.Visible = Seleccionada == EPestañas.DescuadreEmitida;
        }

        private void AñadirEventos()
        {
            // Removing the handler before adding it keeps a repeated call from attaching it twice.
            tabPrincipal.SelectedPageChanged -= new DevExpress.XtraTab.TabPageChangedEventHandler(tabPrincipal_SelectedPageChanged);
            tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabPrincipal_SelectedPageChanged);

        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Calls Inicializar again each time a tab is selected, even when that tab's panel was
            // loaded before.
            CargarDatos();
        }

        private Comun.HerramientasChequeo.paneles.pnlGridDescuadres devolverPanel()
        {
            Comun.HerramientasChequeo.paneles.pnlGridDescuadres pn = null;

            switch (Seleccionada)
            {
                case EPestañas.DescuadreEmitida:
                    pn = pnlGridDesEmitidas;
                    break;
                case EPestañas.DescuadreRecibida:
                    pn = pnlGridDesRecibidas;
                    break;
                default:
                    break;
            }

            return pn;
        }
        private void btnExcel_Click(object sender, EventArgs e)
        {
            Comun.HerramientasChequeo.paneles.pnlGridDescuadres pn = devolverPanel();
            pn.exportarExcel();
        }
        private void btnIraFactura_Click(object sender, EventArgs e)
        {
            Comun.HerramientasChequeo.paneles.pnlGridDescuadres pn = devolverPanel();
            pn.iraFactura();
        }
    }
}
