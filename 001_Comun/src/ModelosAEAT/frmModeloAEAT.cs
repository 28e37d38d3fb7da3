/*
 * Hosts the tax-form editor: the constructor either builds a new model for the current fiscal year
 * or takes an existing one, and the Load handler fills a flow panel with a list of section panels
 * chosen by form type. Form type 347 also gets a second tab with a record-sheet panel and sheet
 * navigation buttons. Each section panel reads from and writes into the one shared modelo object.
 * On Aceptar, every panel writes its values into modelo, then the model is created or updated, and
 * for type 347 the sheets are saved last. Panels talk to each other through events wired here.
 */
using Modelo.Servicios.ServicioModelosEAT;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.ModelosAEAT.Paneles;
using Comun.ModelosAEAT.PanelesRegistros;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.ModelosAEAT
{
    public partial class frmModeloAEAT : LorreVik
    {
        /// <summary>
        /// Tab captions compared against XtraTabPage.Text; they must match the page texts set in
        /// the designer ("Resumen", "Registros").
        /// </summary>
        private static string TABRESUMEN = "Resumen";
        private static string TABREGISTROS = "Registros";

        private ContextoUsu contexto;
        private ServicioModeloEAT.TipoModelosEAT tipo;
        private modelosEAT modelo;
        private bool esAutonomo;
        /// <summary>
        /// True only when the form builds a new model; it chooses create instead of update on save
        /// and is passed to the record panel.
        /// </summary>
        private Boolean esAlta = false;
        /// <summary>
        /// Section panels in display order; CargarPaneles fills it, and guardarDatos and
        /// BloquearControlesModelo walk it.
        /// </summary>
        private List<Control> paneles;
        /// <summary>
        /// Set only for type 347; stays null for every other type, which is why its uses are
        /// guarded.
        /// </summary>
        private IpanelRegistros pnlRegistros;
        /// <summary>
        /// Caption of the last selected tab, so a change can tell that the user came from
        /// Registros.
        /// </summary>
        private string tabAnterior = "";
        /// <summary>
        /// Only type 347 has a record tab.
        /// </summary>
        private bool tieneRegistros { get => this.tipo == ServicioModeloEAT.TipoModelosEAT.modelo347; }
        /// <summary>
        /// Read from the application context on every access, not stored.
        /// </summary>
        private int Ejercicio { get => AppContext.AppContext.ejercicio; }

        /// <summary>
        /// New-model constructor: the factory builds an empty model of the given type for the
        /// current Ejercicio.
        /// </summary>
        public frmModeloAEAT(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, bool esAutonomo)
        {
            esAlta = true;
            this.esAutonomo = esAutonomo;
            modelosEAT modelo = FactoriaModelosEAT.NuevoModelo(contexto, Ejercicio, tipo, esAutonomo);
            ComunConstructor(contexto, tipo, modelo);
        }
        /// <summary>
        /// Edit constructor for a stored model.
        /// </summary>
        public frmModeloAEAT(ContextoUsu contexto, modelosEAT modelo)
        {
            
            // A null model counts as type 0, so null and any type below 111 go to InvalidarForm,
            // and ComunConstructor is not run.
            if ((modelo?.tipomodelo ?? 0)<111)
            {
                InvalidarForm();
            }
            else
                ComunConstructor(contexto, (ServicioModeloEAT.TipoModelosEAT)modelo.tipomodelo, modelo);
        }
        /// <summary>
        /// Shared setup; the panel list is created here empty and is filled only when the form
        /// loads.
        /// </summary>
        private void ComunConstructor(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, modelosEAT modelo)
        {
            this.contexto = contexto;
            InitializeComponent();
            this.tipo = tipo;
            this.modelo = modelo;
            // The title uses the numeric value of the type.
            this.Text = "Modelo " + Convert.ToString((int)tipo);
            paneles = new List<Control>();
        }
        private void ConfigurarTabControl()
        {
            // Unsubscribe first so calling this again never attaches the handler twice.
            tabModeloEAT.SelectedPageChanged -= tabModeloEAT_SelectedPageChanged;
            switch (tipo)
            {
                case ServicioModeloEAT.TipoModelosEAT.modelo347:
                    tabModeloEAT.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                    tabModeloEAT.SelectedPageChanged += tabModeloEAT_SelectedPageChanged;
                    // The Resumen page is selected by default in the designer, so tracking starts
                    // there.
                    tabAnterior = TABRESUMEN;
                    break;
                default:
                    // Other types use only the Resumen page, with the tab headers hidden.
                    tabModeloEAT.ShowTabHeader= DevExpress.Utils.DefaultBoolean.False;
                    break;
            }
        }
        /// <summary>
        /// Builds the section panels for the current type; their order in the list is the order
        /// they appear in the flow panel.
        /// </summary>
        private void CargarPaneles()
        {
            switch (tipo)
            {
                case ServicioModeloEAT.TipoModelosEAT.modelo111:
                    pnlUsuariosModelo PUsuario111 = new pnlUsuariosModelo();
                    paneles.Add(PUsuario111);
                    paneles.Add(new pnlPersonaModelo(tipo));
                    pnlEjercicioModelo PEjercicio111 = new pnlEjercicioModelo(tipo, Ejercicio);
                    paneles.Add(PEjercicio111);
                    var PCampos111 =new pnlCamposModelo111(tipo, Ejercicio);
                    paneles.Add(PCampos111);
                    var PFirma= new pnlFinalModelo111();
                    paneles.Add(PFirma);

                    // User and date changes go to the fields panel; locking goes to the form,
                    // which passes it to every panel; a change to field 30 goes to the signature
                    // panel.
                    PUsuario111.CambioUsuario += PCampos111.CambiarUsuarioSeleccionado;
                    PEjercicio111.CambioFechas += PCampos111.CambiarFechasSeleccionadas;
                    PEjercicio111.BloquearControles += BloquearControlesModelo;
                    PCampos111.Campo30Modificado += PFirma.Campo30Modificado;
                    break;
                case ServicioModeloEAT.TipoModelosEAT.modelo115:
                    pnlUsuariosModelo PUsuario115 = new pnlUsuariosModelo();
                    paneles.Add(PUsuario115);
                    paneles.Add(new pnlPersonaModelo(tipo));
                    pnlEjercicioModelo PEjercicio115 = new pnlEjercicioModelo(tipo, Ejercicio);

                    paneles.Add(PEjercicio115);
                    var PCampos115 = new pnlCamposModelo115(tipo, Ejercicio);
                    paneles.Add(PCampos115);

                    var pnlDeclComplementaria115 = new pnlDeclaracionComplementaria();
                    paneles.Add(pnlDeclComplementaria115);                  
                    paneles.Add(new pnlTipoDeclaracionModelo(ServicioModeloEAT.TipoModelosEAT.modelo115));
                    break;
                case ServicioModeloEAT.TipoModelosEAT.modelo130:
                    pnlUsuariosModelo PUsuario130 = new pnlUsuariosModelo();
                    paneles.Add(PUsuario130);
                    paneles.Add(new pnlDelegacionModelo());

                    paneles.Add(new pnlEtiquetaModelo("Declarante (1)"));
                    paneles.Add(new pnlPersonaModelo(tipo));
                    paneles.Add(new pnlEtiquetaModelo("Devengo (2)"));
                    pnlEjercicioModelo PEjercicio130= new pnlEjercicioModelo(tipo, Ejercicio);
                    paneles.Add(PEjercicio130);
                    paneles.Add(new pnlEtiquetaModelo("Liquidación (3)"));

                    pnlCamposModelo130 PCampos130=new pnlCamposModelo130(tipo, Ejercicio);
                    paneles.Add(PCampos130);
                    pnlDatos130Modelo PDatos130 =new pnlDatos130Modelo();
                    paneles.Add(PDatos130);
                    paneles.Add(new pnlFirmaModelo());
                    paneles.Add(new pnlTipoDeclaracionModelo(ServicioModeloEAT.TipoModelosEAT.modelo130));
                    paneles.Add(new pnlObservacionesModelo());

                    // In type 130, a change in the fields panel's amount goes to the data panel.
                    PUsuario130.CambioUsuario += PCampos130.CambiarUsuarioSeleccionado;
                    PEjercicio130.CambioFechas += PCampos130.CambiarFechasSeleccionadas;
                    PCampos130.CambioImporte += PDatos130.CambiarImporte;
                    break;
                case ServicioModeloEAT.TipoModelosEAT.modelo347:
                    CargarModelo347();
                    break;
                case ServicioModeloEAT.TipoModelosEAT.Modelo696:
                    paneles.Add(new pnlEtiquetaModelo("1. Persona que realiza la Autoliquidación"));
                    paneles.Add(new pnlUsuarioAutoliquidacion());
                    break;
                default:
                    // Any type without a case here stops loading with an exception.
                    throw new Exception("Modelo no implementado");
            }
            
            foreach (Control panelEAT in paneles)
            {
                mnFlowPanel.Controls.Add(panelEAT);

                // Every panel except the label panels is cast to IpanelModelo, so each one must
                // implement it; each loads its values from the shared model.
                if (panelEAT.Name!= "pnlEtiquetaModelo")
                    ((IpanelModelo)panelEAT).CargarDatos(contexto, tipo, modelo);
            }
            mnFlowPanel.AutoScroll = true;
        }
        /// <summary>
        /// Type 347: summary panels go on the Resumen tab, and the record-sheet panel goes on the
        /// Registros tab. The record panel gets the summary fields panel in its constructor.
        /// </summary>
        private void CargarModelo347()
        {
            pnlUsuariosModelo PUsuario = new pnlUsuariosModelo();
            paneles.Add(PUsuario);
            pnlEjercicioSinPeriodo PEjercicio = new pnlEjercicioSinPeriodo(Ejercicio);
            paneles.Add(PEjercicio);
            paneles.Add(new pnlPersonaModelo(this.tipo));
            paneles.Add(new pnlModalidadPresentacion());
            pnlCamposModelo347 PCampos = new pnlCamposModelo347(Ejercicio);
            paneles.Add(PCampos);
            paneles.Add(new pnlDeclaracionCompSus());

            PEjercicio.BloquearControles += BloquearControlesModelo;
            pnlRegistrosMod347 pnlCampos = new pnlRegistrosMod347(contexto, PCampos);

            pnlCampos.HojaSeleccionada += ConfigurarBotonesNavegacion; // 1. EL mod347 nos envía el evento 2. Manejamos botones de navegación en frm.

            this.pnlTabRegistros.Controls.Add(pnlCampos);
            pnlRegistros = pnlCampos;
            CargarPanelRegistros(PCampos);
        }
        /// <summary>
        /// Loads the sheets for the current year and model; new-model mode is passed so the panel
        /// knows whether stored sheets exist.
        /// </summary>
        private void CargarPanelRegistros(IpanelModelo pnlCamposResumen)
        {
            if (pnlRegistros != null)
            {
                pnlRegistros.CargarDatos(contexto, Ejercicio, modelo, this.esAlta);
                this.pnlTabRegistros.AutoScroll = true;
            }
        }
        /// <summary>
        /// Order matters: summary totals are refreshed, panels write into modelo, the model is
        /// persisted, then sheets are saved.
        /// </summary>
        private void guardarDatos()
        {
            // If the user accepts while on Registros, the tab-change recalculation never ran, so
            // the summary totals are computed here before the panels save them.
            if (tieneRegistros && this.tabModeloEAT.SelectedTabPage.Text== TABREGISTROS)
            {
                if (pnlRegistros != null)
                    pnlRegistros.CalcularDatosResumenModelo(modelo);
            }

            foreach (Control panelEAT in paneles)
            {
                if(panelEAT.Name != "pnlEtiquetaModelo")
                    ((IpanelModelo)panelEAT).GuardarDatos(modelo);
            }
            // Creating returns the new id, which is stored on the model before the sheets are
            // saved with it.
            if (this.esAlta)
                modelo.id = Modelo.Factorias.Servicios.ServicioModeloEAT.crearModeloEAT(contexto,modelo);
            else
                Modelo.Factorias.Servicios.ServicioModeloEAT.actualizarModeloEAT(contexto, modelo);

            if (tieneRegistros)
            {
                this.pnlRegistros.GuardarDatos(contexto, modelo, this.esAlta);
            }
        }
        /// <summary>
        /// Every panel in the list is asked to lock or unlock, and the record panel too when it
        /// exists.
        /// </summary>
        private void BloquearControlesModelo(bool bloquear)
        { // Se suscribirán a este control los paneles que necesiten.
            foreach (IpanelModelo PanelEatModelo in paneles)
                PanelEatModelo.BloquearDesbloquearControles(bloquear);

            if (pnlRegistros != null)
                this.pnlRegistros.BloquearDesbloquearControles(bloquear);
        }
        /// <summary>
        /// hojaActual is zero-based. With 3 sheets, sheet 0 enables only Siguiente, sheet 2 enables
        /// only Anterior, and sheet 1 enables both. With 0 sheets, both stay disabled.
        /// </summary>
        private void ConfigurarBotonesNavegacion(int hojaActual, int totalHojas)
        {
            btnSiguiente.Enabled = hojaActual < totalHojas - 1;
            btnAnterior.Enabled = hojaActual > 0;
        }
        private void frmModeloAEAT_Load(object sender, EventArgs e)
        {
            // The tab setup runs before the panels are built, so the tab-change handler is
            // attached before the record panel exists.
            ConfigurarTabControl();
            CargarPaneles();

            // When the app setting puts buttons on top, both button rows are moved to the top of
            // their containers.
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(
                    this,
                    new Control[] { this.btnAceptar, this.btnCancelar },
                    null,
                    true,
                    null,
                    new[] { this.pnlBotones }
                );

                AuxMNStyle.CrearBotoneraSuperior(
                    this.pnlInferiorRegistros,                          // panel que queremos dockear arriba
                    new Control[] { this.btnAltaHoja, this.btnBajaHoja, this.btnAnterior, this.btnSiguiente },
                    null,
                    true,
                    null,
                    new[] { this.pnlBotonesRegistros }                         // el panel que va a quedar fill debajo
                );
            }
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saving runs before the dialog result is set; an exception in it stops the form from
            // closing.
            this.guardarDatos();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void btnAltaHoja_Click(object sender, EventArgs e)
        {
            if (!MessageBoxHelper.Confirm("¿Deseas crear una nueva Hoja?"))
                return;
            // Only type 347 sets pnlRegistros; these handlers assume the Registros tab, which is
            // visible only for that type.
            this.pnlRegistros.AltaHoja();
        }
        private void btnBajaHoja_Click(object sender, EventArgs e)
        {
            if (!MessageBoxHelper.Confirm("¿Deseas eliminar la Hoja actual?"))
                return;
            this.pnlRegistros.BajaHoja();
        }
        private void btnAnterior_Click(object sender, EventArgs e)
        {
            // The record panel changes sheets and raises HojaSeleccionada, which updates the
            // button states.
            this.pnlRegistros.HojaAnterior();
        }
        private void btnSiguiente_Click(object sender, EventArgs e)
        {
            this.pnlRegistros.HojaSiguiente();
        }
        private void tabModeloEAT_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Only a move from Registros back to Resumen recalculates the summary from the sheets,
            // so the summary panels show current totals.
            if (e.Page == null) return;

            if (tieneRegistros && tabModeloEAT.SelectedTabPage.Text == TABRESUMEN && tabAnterior== TABREGISTROS)
            {
                if (pnlRegistros != null)
                    pnlRegistros.CalcularDatosResumenModelo(modelo);
            }
            // Stores the new page's caption for the next change.
            tabAnterior = e.Page.Text;
        }
    }
}
