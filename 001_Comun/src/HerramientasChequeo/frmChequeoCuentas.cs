/*
 * Shows four invoice account checks, one per tab, each tab holding its own pnlGridChequeos panel.
 * The selected tab's Tag is read as an EPestañas value to decide which panel to load and which
 * panel the Excel and Ir a Factura buttons act on. Loading is lazy: only the panel of the visible
 * tab is initialized, at construction and again on each tab change. The Ir a Factura button is
 * shown only on the two emitted-invoice tabs.
 */
using Comun.HerramientasChequeo.paneles;
using DevExpress.XtraTab;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.HerramientasChequeo
{
    public partial class frmChequeoCuentas : Form
    {

        #region Declaraciones

        ContextoUsu contexto;
        string instancia { get => ((ContextoCom)contexto).instancia; }
        int numEmpresa { get => contexto.numEmpresa; }
        Operador operador { get => contexto.operador; }
        config configuracion { get => contexto.configuracion; }
        int ejercicio;
        /// <summary>
        /// The tab is identified by its Tag, not by its position, so the mapping still holds after
        /// tabs are dragged into a new order. For example, tabEmiSinCtaIva carries Tag "2", which
        /// gives EmiSinCtaIva.
        /// </summary>
        EPestañas Seleccionada { get => (EPestañas)Convert.ToInt32(((XtraTabControl)tabPrincipal).SelectedTabPage.Tag); }
        #endregion

        #region Constructor
        public frmChequeoCuentas(ContextoUsu contexto, int ejercicio)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            // InitializeComponent must run before CargarDatos, because Seleccionada reads
            // tabPrincipal. The designer preselects tabEmiSinCtaHono, so the first load is always
            // the honorario panel.
            InitializeComponent();
            AñadirEventos();
            CargarDatos();
        }

        private void CargarDatos()
        {
            ocultarboton();
            // Inicializar is called again every time a tab is selected, so returning to a tab
            // reloads its grid with the same contexto and ejercicio.
            switch (Seleccionada)
            {
                case EPestañas.EmiSinCtaHono:
                    pnlGridCheqCtaHonoFE.Inicializar(contexto, ejercicio, pnlGridChequeos.TipoChequeoCta.EmitidaSinCtaHono);
                    break;
                case EPestañas.RecSinCtaGasto:
                    pnlGridCheqCtaGastoFR.Inicializar(contexto, ejercicio, pnlGridChequeos.TipoChequeoCta.RecibidaSinCtaGasto);
                    break;
                case EPestañas.EmiSinCtaIva:
                    pnlGridCheqCtaIvaFE.Inicializar(contexto, ejercicio, pnlGridChequeos.TipoChequeoCta.EmitiaSinCtaIva);
                    break;
                case EPestañas.RecSinCtaIva:
                    pnlGridCheqCtaIvaFR.Inicializar(contexto, ejercicio, pnlGridChequeos.TipoChequeoCta.RecibidaSinCtaIva);
                    break;
            }
        }

        private void ocultarboton()
        {
            // Button visibility is recomputed on each load, so it follows the newly selected tab.
            btnIraFactura.Visible = Seleccionada == EPestañas.EmiSinCtaHono || Seleccionada == EPestañas.EmiSinCtaIva;
        }

        #region Eventos ventana
        private void AñadirEventos()
        {
            // Removing the handler before adding it keeps a single subscription even if
            // AñadirEventos is called more than once.
            tabPrincipal.SelectedPageChanged -= new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
        }
        #endregion

        #region Eventos Controles
        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarDatos();
        }

        /// <summary>
        /// Maps the selected tab to its panel the same way CargarDatos does. It returns null if the
        /// Tag matches none of the four values.
        /// </summary>
        private paneles.pnlGridChequeos devolverPanel()
        {
            pnlGridChequeos panel = null;
            switch (Seleccionada)
            {
                case EPestañas.EmiSinCtaHono:
                    panel = pnlGridCheqCtaHonoFE;
                    break;
                case EPestañas.RecSinCtaGasto:
                    panel = pnlGridCheqCtaGastoFR;
                    break;
                case EPestañas.EmiSinCtaIva:
                    panel = pnlGridCheqCtaIvaFE;
                    break;
                case EPestañas.RecSinCtaIva:
                    panel = pnlGridCheqCtaIvaFR;
                    break;
            }

            return panel;
        }

        #endregion
        #endregion

        #region Botones Excel e "Ir a Factura"

        private void btnExcel_Click(object sender, EventArgs e)
        {
            pnlGridChequeos panel = devolverPanel();
            panel.exportarExcel();
        }

        private void btnIraFactura_Click(object sender, EventArgs e)
        {
            pnlGridChequeos panel = devolverPanel();
            // This handler can only be reached on the emitted-invoice tabs, because the button is
            // hidden on the other two.
            panel.iraFactura();
        }
        #endregion
    }
}
