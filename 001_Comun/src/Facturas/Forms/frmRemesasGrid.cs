/*
 * Shows a list of remittances (remesas) at the top and, in a lower tab, the receipts of the
 * selected one. On load, the form sets up the footer indicators, subscribes to the list panel's
 * indicator and selection events, and loads the list. It then loads the receipts for the current
 * selection, and each later selection change reloads them. Every button and menu action is passed
 * to the list panel. The view mode (list only, or list plus tabs) is read from a per-user stored
 * value, applied by collapsing the split's lower panel, and saved back whenever it is painted.
 */
using System;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Controles.IxraLix;
using Comun.Properties;
using Modelo.Entidades;
using Comun.Clientes.Paneles;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmRemesasGrid : LorreVik
    {
        /// <summary>
        /// Each constant is both the key and the caption of a footer indicator, so adding and
        /// updating must use the same string.
        /// </summary>
        private const string INDICADOR_NUMERO = "Núm. Remesas";
        private const string INDICADOR_IMPORTE = "Importe Remesas";

        /// <summary>
        /// True means list-only view, with the lower split panel collapsed; it stays false unless
        /// the stored value is "1".
        /// </summary>
        private bool vistaRejilla;
        /// <summary>
        /// Set only by the second constructor and checked in btnRecibosRemesar_Click.
        /// </summary>
        private string origen;

        config configuracion { get { return AppContext.AppContext.configuracion; } }

        public frmRemesasGrid()
        {
            InitializeComponent();
        }
        public frmRemesasGrid(string origin)
        {
            InitializeComponent();
            origen = origin;
        }

        #region Métodos

        private void OpcionesVisualizacion()
        {
            // The separator sits just above the diary item, so both are hidden together when
            // bverContPGC is not 1.
            toolStripSeparator1.Visible = configuracion.bverContPGC == 1;
            menuOpcionesDiario.Visible = configuracion.bverContPGC == 1;

            AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, flowBotones, pnlBotoneraSuperior, pnlOpciones, true, this, pnlSuperiorOpciones);

            gestorvalores vista;
            // The key "6|" plus the user code makes the preference per user; with no record,
            // vistaRejilla keeps its current value.
            vista = ServicioGestorConsultas.buscarValor(AppContext.AppContext.instancia, "config", "6|" + AppContext.AppContext.Codusu, "OpcionTipoVista");
            if (vista != null)
                vistaRejilla = vista.valor == "1";

            PintarBotonesOpciones();
        }
        private void PintarBotonesOpciones()
        {
            // The green image marks the active mode; for example, vistaRejilla false turns the
            // list-plus-tabs image green and leaves the lower panel shown.
            btnRejillaPestanas.Image = !vistaRejilla ? Resources.vista_rejilla_pestañas_verde : Resources.vista_rejilla_pestañas;
            btnSoloRejilla.Image = vistaRejilla ? Resources.vista_rejilla_verde : Resources.vista_rejilla;
            splitRemesaRecibos.Panel2Collapsed = vistaRejilla;

            gestorvalores vista;
            // Saves the current mode back to the same record, so loading also rewrites the value
            // just read; when no record exists, nothing is saved.
            vista = ServicioGestorConsultas.buscarValor(AppContext.AppContext.instancia, "config", "6|" + AppContext.AppContext.Codusu, "OpcionTipoVista");
            if (vista != null)
            {
                vista.valor = vistaRejilla ? "1" : "0";
                ServicioGestorConsultas.actualizarValor(AppContext.AppContext.instancia, vista);
            }
        }
        private void ComprobarTipoVista(bool soloRejilla)
        {
            // Skips the repaint and the save when the requested mode is already active.
            if (vistaRejilla != soloRejilla)
            {
                vistaRejilla = soloRejilla;
                PintarBotonesOpciones();
            }
        }

        #endregion

        #region Indicadores
        private void InicializarIndicadores()
        {
            pnlIndicadoresPie.AñadirIndicador(INDICADOR_NUMERO, INDICADOR_NUMERO, Unidades.Entero, MNIndicador.Signo.Positivo, true, false);
            pnlIndicadoresPie.AñadirIndicador(INDICADOR_IMPORTE, INDICADOR_IMPORTE, Unidades.Dinero, MNIndicador.Signo.Positivo, true, false);
        }
        /// <summary>
        /// Handler for the list panel's CalculoIndicadores event.
        /// </summary>
        private void RecalcularIndicadores(int numRemesas, decimal totalRemesas)
        {
            pnlIndicadoresPie.ActualizarValor(INDICADOR_NUMERO, numRemesas);
            pnlIndicadoresPie.ActualizarValor(INDICADOR_IMPORTE, totalRemesas);
        }
        #endregion

        private void frmRemesasGrid_Load(object sender, EventArgs e)
        {
            // The list panel's own buttons are hidden because this form's bottom bar drives its
            // actions.
            pnlPestañaRemesas1.pnlBotonesGrid.Visible = false;
            pnlPestañaRemesas1.pnlBotonesGridImagen.Visible = false;

            InicializarIndicadores();
            // Handlers are attached before CargarDatos2 loads the list, so any event raised during
            // that load reaches this form.
            pnlPestañaRemesas1.CalculoIndicadores += new Pestañas.pnlPestañaRemesas.RecalcularIndicador(RecalcularIndicadores);
            pnlPestañaRemesas1.MostrarFiltros = MNElementList.EMostrarFiltros.Siempre;
            pnlPestañaRemesas1.Inicializar();
            pnlPestañaRemesas1.DeshabilitarEdicion();
            pnlPestañaRemesas1.RemesaSeleccionada += new Pestañas.pnlPestañaRemesas.SeleccionarRemesa(CambioRemesaSeleccionada);
            pnlPestañaRemesas1.CargarDatos2();

            pnlRecibosRemesa.Inicializar();

            OpcionesVisualizacion();

            // Loads receipts for whatever is selected after the list has loaded.
            pnlRecibosRemesa.CargarDatos(pnlPestañaRemesas1.IdRemesaSeleccionada());
        }
        private void CambioRemesaSeleccionada(int idRemesa)
        {
            pnlRecibosRemesa.CargarDatos(idRemesa);
        }

        #region Eventos de Botones

        private void btnBaja_Click(object sender, EventArgs e)
        {
            pnlPestañaRemesas1.Bajas();
        }
        private void btnCobrar_Click(object sender, EventArgs e)
        {
            pnlPestañaRemesas1.Cobrar();
        }
        private void btnGenerarXML_Click(object sender, EventArgs e)
        {
            pnlPestañaRemesas1.GenerarXML();
        }
        private void btnExcel_Click(object sender, EventArgs e)
        {
            pnlPestañaRemesas1.ExportarAExcel();
        }
        private void menuOpcionesDiario_Click(object sender, EventArgs e)
        {
            pnlPestañaRemesas1.EnviarADiario();
        }
        private void btnSoloRejilla_Click(object sender, EventArgs e)
        {
            ComprobarTipoVista(true);
        }
        private void btnRejillaPestanas_Click(object sender, EventArgs e)
        {
            ComprobarTipoVista(false);
        }
        private void menuImprimirRemesa_Click(object sender, EventArgs e)
        {
            pnlPestañaRemesas1.AImprimir();
        }
        private void btnRecibosRemesar_Click(object sender, EventArgs e)
        {
            // Opened from the collection-control form, this shows a warning and stays open;
            // otherwise the list panel handles the request and this form closes.
            if(origen == "Control de Cobros")
            {
                MessageBoxHelper.ShowWarning("No se puede Acceder a Recibos a Remesar desde el formulario de Cobros.");
            } else
            {
                pnlPestañaRemesas1.RecibosRemesar();
                Close();
            }
        }

        #endregion
    }
}
