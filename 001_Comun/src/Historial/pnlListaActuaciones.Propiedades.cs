/*
 * Holds the state, properties and helper methods of a control that lists history entries
 * (actuaciones) for one of several contexts: agenda, client, opportunity, invoice, training
 * session, clinical history or file (expediente). The context is decided by small predicates in
 * which agenda, meaning a non-null _datos, overrides the client, opportunity and invoice flags.
 * Those predicates then choose the privacy level to check, the stored keys for grid layout and
 * button visibility, and whether links and the phase column appear. Several property setters
 * change the UI as soon as they are assigned. Row helpers read the bound DataRowView to work out
 * cell text and icons.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Informes;
using Comun.Seguridad;
using Controles;
using Controles.IxraLix;
using DevExpress.Office.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using Microsoft.Office.Interop.Word;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios.ServicioDirecciones;
using Modelo.Servicios.ServicioEstadosCita;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Historial
{
    public partial class pnlListaActuaciones : MNUserControl
    {
        string tipofiltro = "";
        /// <summary>
        /// Caption of the last selected tab that was not the tasks history tab; ReajustarRejilla
        /// updates it each time it runs on such a tab.
        /// </summary>
        string tabAnterior = "";
        public bool MostrarOpcFavoritas = true;
        public bool MarcaActuacionesAgenda { get; set; } = false;
        /// <summary>
        /// The DefaultValue matches the initializer, so the designer only serializes this property
        /// when it is set to something other than Hidden.
        /// </summary>
        [DefaultValue(DevExpress.XtraBars.Docking.DockVisibility.Hidden)]
        public DevExpress.XtraBars.Docking.DockVisibility MostrarIndicadores { get; set; } = DevExpress.XtraBars.Docking.DockVisibility.Hidden;  // Para mostrar u ocultar el panel de información de consumos de tiempo y facturación
        int? _intervalo = null;
        private bool pestañaPIA = false;
        private bool pestanaCambiada = false;
        /// <summary>
        /// Cleared by the TipoVista setter after its first real change of view.
        /// </summary>
        private bool esPrimeraVez = true;
        private bool botonesInicializados = false;
        #region Métodos públicos
        public Actuaciones actuacion = Actuaciones.actu;
        public bool OrdenPanelFiltrosInverso = false;
        public Modelo.Entidades.contacto ContactoActuRapida = null;
        /// <summary>
        /// Keeps the original order of the buttons in pnlBotonesGrid; the constructor fills it
        /// right after InitializeComponent.
        /// </summary>
        private Comun.Auxiliar.OrdenControlesEnFlowlayout auxOrdenControl = new Comun.Auxiliar.OrdenControlesEnFlowlayout();
        private bool _vistaDisponibilidad = false;
        #endregion
        #region Variables para obtener el panel para acciones rapidas

        private Panel _panelResumen = null;

        #endregion
        #region Varioables privadas
        public bool _recargarEnAlta = true;
        public bool desdePanelConsulta = false;
        public bool soloAtrasadas = false;

        private string _ActuacionPredef = null;
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region constructor
        /// <summary>
        /// Runs InitializeComponent first, so every designer control exists before anything else
        /// touches it. It then records the button order, loads stored button visibility only when
        /// the filter is not static, and picks the grid style outside design mode.
        /// </summary>
        public pnlListaActuaciones()
        {
            InitializeComponent();

            // Captured before CargarVisibilidadBotones runs, so the saved order is the one the
            // designer built, before any stored visibility is applied.
            auxOrdenControl.guardarOrdenControles(pnlBotonesGrid);

            if (!this.FiltroEstatico)
                this.CargarVisibilidadBotones();

            // Skipped in design mode so the designer never reads AppContext configuration.
            if (!Comun.Auxiliar.Disenho.IsInDesignMode())
            {
                // Both grids follow the same configuration flag: the classic grid when
                // bMostrarVistaClasicaHistorial is set, otherwise the DataGridView style.
                this.gridActuaciones.TipoGrid = Comun.AppContext.AppContext.configuracion.bMostrarVistaClasicaHistorial ? Controles.IxraLix.GarraNix.ETipoGrid.Clasico : Controles.IxraLix.GarraNix.ETipoGrid.DataGridView;
                this.gridTratamientos.TipoGrid = Comun.AppContext.AppContext.configuracion.bMostrarVistaClasicaHistorial ? Controles.IxraLix.GarraNix.ETipoGrid.Clasico : Controles.IxraLix.GarraNix.ETipoGrid.DataGridView;
            }
        }
        #endregion

        #region SelectedTab
        private bool dockManagerLoaded = false;

        #endregion

        /// <summary>
        /// Carga las acciones rapidas cuando esta en la pestaña horario
        /// </summary>
        private void CargarAccionesRapidas()
        {
            // In design mode nothing is wired, so the designer never reaches scpAgenda or the
            // quick actions control.
            if (Comun.Auxiliar.Disenho.IsInDesignMode())
                return;

            // Notes, email, time report and budget panels are turned on; billing is always off in
            // this view.
            this.pnlEstadosCita1.ctlAccionesRapidas.Inicializar(
                    mostrarPanelNotas: true, mostrarPanelCorreos: true,
                    mostrarPanelTimeReports: true, mostrarPanelPresupuestos: true,
                    mostrarPanelFacturacion: false);

            // The handler belongs to scpAgenda, so this method only works once scpAgenda is
            // assigned; the scpAgenda setter calls it right after storing the value. Each call
            // adds one more subscription, and the setter's guard keeps that to a single call.
            this.pnlEstadosCita1.ctlAccionesRapidas.EjecutarAccion += new Acciones_Rápidas.ctlAccionesRapidas.EjecutarAccionHandler(this.scpAgenda.ctrlAccionesRapidas_EjecutarAccion);

            // Width is fixed to the quick actions control's AnchoMinimo and the current height is
            // kept. The same Size is used both as the minimum and as the current size, so the
            // panel cannot shrink below that width.
            this.pnlEstadosCita1.panelAccionesRapidas.MinimumSize = this.pnlEstadosCita1.panelAccionesRapidas.Size = new Size(this.pnlEstadosCita1.ctlAccionesRapidas.AnchoMinimo, this.pnlEstadosCita1.panelAccionesRapidas.Height);
        }

        /// <summary>
        /// Añadimos el panel de grid a la botonera superior
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="pnlBotoneraSuperior"></param>
        public void AnhadirPanelActuaciones(FlowLayoutPanel panel, Panel pnlBotoneraSuperior, Panel pnlOpciones)
        {
            // The button strip takes the height of the target panel before AuxMNStyle moves the
            // buttons into the top toolbar given by AppContext.BotoneraArriba.
            this.pnlBotones.Height = panel.Height;

            Controles.IxraLix.AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, panel, pnlBotoneraSuperior, pnlOpciones, savecontroles: true, controlAnadir: this);
        }

        #region Muestra la visibilidad del panel con los botones adicionales
        /// <summary>
        /// Buttons are visible unless a non-empty stored value says otherwise. A stored value is
        /// parsed with Convert.ToBoolean, which accepts "True"/"False" in any case and throws
        /// FormatException on other text. The key depends on the context predicates at the moment
        /// of the call.
        /// </summary>
        private void CargarVisibilidadBotones()
        {
            bool visible = true;
            string valor = Registro.leerClave(this.calcularClaveRegistroVisibilidadBotones(), "visible");
            if (!string.IsNullOrEmpty(valor))
            {
                visible = Convert.ToBoolean(valor);
            }
            MostrarOcultarBotones(visible);
        }
        /// <summary>
        /// Gestion de botones obligatorios
        /// </summary>
        private void BotonesObligatorios()
        {
            // Applies the fixed rules for both button sets, the plain ones and the "2" copies.
            // Filter is forced visible; modify, email and attachments are forced hidden.
            this.btnFiltrar.Visible = true;
            this.btnFiltrar2.Visible = true;
            this.btnModificar.Visible = false;
            this.btnModificar2.Visible = false;
            this.btnEnviarCorreo.Visible = false;
            this.btnEnviarCorreo2.Visible = false;
            this.btnAdjuntos.Visible = false;
            this.btnAdjuntos2.Visible = false;

            // Import is only switched on here, never off; hiding it is left to the
            // MostrarBotonImportarHistorial setter.
            if (this.MostrarBotonImportarHistorial)
            {
                this.btnImportar.Visible = true;
                this.btnImportar2.Visible = true;
            }

            if (this.HistorialExpedienteEnCliente)
            {
                this.btnAltas.Visible = this.btnAltas2.Visible = false;
            }

            // Available is used for the menu item and its separator, so both are left out of the
            // menu layout entirely when bVerLeidoSeg is off.
            this.mnuMarcarLeido.Available = this.sepMarcarLeido.Available = configuracion.bVerLeidoSeg;
            // Favourites and both delete buttons are hidden on the tasks history tab and on the
            // client files tab, and shown on every other tab.
            this.btnFavoritos.Visible = this.btnBajas.Visible = this.btnBajas2.Visible = !this.EsPestanaHistorialTareas && !this.EsPestanaHistorialExpedientesCliente;
        }
        #endregion
        #region Gestiona los permisos del operador
        /// <summary>
        /// Comprueba si el operador tiene o no permisos ene sta sección para ver el historial
        /// </summary>
        /// <returns></returns>
        private bool GestionPermisos()
        {
            // Picks the privacy level by context, in the order written: agenda 0, client's
            // inivelprivacidad, opportunity 0, invoice 0, file shown inside a client 0, otherwise
            // the file's inivelprivacidad. Example: a client with level 3 is checked at level 3
            // for the history module.
            int? nPrivacidad = null;
            if (this.esTipoAgenda())
                nPrivacidad = 0;
            else if (this.esTipoCliente())
                nPrivacidad = this.cliente.inivelprivacidad;
            else if (this.esTipoOportunidad())
                nPrivacidad = 0;
            else if (this.esTipoFactura())
                nPrivacidad = 0;
            else if (this.HistorialExpedienteEnCliente)
                nPrivacidad = 0;
            else
                nPrivacidad = this.expediente.inivelprivacidad;

            // Opened from the agenda tab while bValidarPrivacidadAgenda is off, the level drops to
            // 0 whatever the context chose.
            if (this.DesdePestañaAgenda && !configuracion.bValidarPrivacidadAgenda) nPrivacidad = 0;

            // A null level is checked as 0. The result of TengoPermisoNivel for the history
            // browser module becomes the method's answer.
            if (!AuxNivelesPrivacidad.TengoPermisoNivel(this.instancia, this.numEmpresa, this.operador, (short)(nPrivacidad ?? 0), ModulosControl.intNavegadorHistoricoControl)) return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Indica si estamos tratando un Cliente
        /// </summary>
        /// <returns>Devuelve True si lo esXtamos, False en caso contrario</returns>
        private bool esTipoCliente()
        {
            // The agenda context wins over the client flag. The opportunity and invoice predicates
            // below follow the same rule, so at most one of them, or agenda, is true at a time.
            return this.EsCliente && !esTipoAgenda();
        }

        /// <summary>
        /// Indica si estamos tratando Oportunidades
        /// </summary>
        /// <returns>Devuelve True si lo estamos, False en caso contrario</returns>
        private bool esTipoOportunidad()
        {
            return this.EsOportunidad && !esTipoAgenda();
        }

        /// <summary>
        /// Indica si estamos tratando Facturas
        /// </summary>
        /// <returns>Devuelve True si lo estamos, False en caso contrario</returns>
        private bool esTipoFactura()
        {
            return this.esFactura && !esTipoAgenda();
        }
        /// <summary>
        /// Indica si desde estamos tratando el componente desde la pestaña agenda, a través del control panel lateral derecho
        /// </summary>
        /// <returns>Devuelve True si estamos desde la pestaña agenda, False en caso contrario</returns>
        [System.ComponentModel.Browsable(false)]
        public bool DesdePestañaAgenda
        {
            // Until a value is assigned, this mirrors esTipoAgenda. After any assignment the
            // stored value wins, and the setter has no way to return to the fallback.
            get => _desdePestañaAgenda ?? esTipoAgenda();
            set
            {
                this._desdePestañaAgenda = value;
            }
        }

        private bool _habilitarEdicion = true;
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }
        /// <summary>
        /// Indica si estamos tratando la agenda
        /// </summary>
        /// <returns>Devuelve True si lo estamos, False en caso contraio</returns>
        private bool esTipoAgenda()
        {
            // Agenda context means only that _datos is non-null; every other esTipo* predicate
            // depends on this.
            return this._datos != null;
        }
        /// <summary>
        /// Devuelve la fila seleccionada de la lista
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <returns></returns>
        private DataRowView getFila(int RowIndex)
        {
            // Returns null when the index fails AuxGrids' check against the actuaciones table;
            // callers treat null as "no row". Otherwise it returns the item bound to that row of
            // the grid currently in use.
            if (!AuxGrids.esRowIndexValido(this.actuaciones, RowIndex)) return null;
            return (DataRowView)this.getCurrentGrid().Rows[RowIndex].DataBoundItem;
        }
        /// <summary>
        /// Comprueba si la fila tiene notas o no
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private object tieneNotas(DataRowView fila, bool filaSeleccionada)
        {
            // Looks at the main notes column and notas2 to notas6. If any one holds non-empty RTF
            // it returns the notes icon, in its green form for the selected row. If all are empty
            // it returns null, so the cell shows no image.
            if (!RtfToText.esRtfVacio(fila[COLUMNA_NOTAS].ToString()) ||
                !RtfToText.esRtfVacio(fila["notas2"].ToString()) ||
                !RtfToText.esRtfVacio(fila["notas3"].ToString()) ||
                !RtfToText.esRtfVacio(fila["notas4"].ToString()) ||
                !RtfToText.esRtfVacio(fila["notas5"].ToString()) ||
                !RtfToText.esRtfVacio(fila["notas6"].ToString()))
            {
                return filaSeleccionada ? Comun.Properties.Resources.notas_verde : Comun.Properties.Resources.notas;
            }
            else
                return null;
        }
        /// <summary>
        /// Obtenemos el campo facturado
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <returns></returns>
        private string GetValorFacturable(int RowIndex)
        {
            // Without a row the text is "No". Null database values become -1, so they never pass
            // the "> 0" tests below.
            DataRowView fila = getFila(RowIndex);
            if (fila == null) return "No";

            int facturado = fila["facturado"] == DBNull.Value ? -1 : Convert.ToInt32(fila["facturado"]);
            int yearfact = fila["yearfact"] == DBNull.Value ? -1 : Convert.ToInt32(fila["yearfact"]);

            int facturable = fila["facturable"] == DBNull.Value ? -1 : Convert.ToInt32(fila["facturable"]);
            int idlineprevcobros = fila["idlineprevcobros"] == DBNull.Value ? -1 : Convert.ToInt32(fila["idlineprevcobros"]);

            int facturableExp = 0;
            bool hayExpediente = this.EsExpediente;
            // Only in file context, and only if the table has inumexp_segexp: a null value gives
            // -1, any value gives 1. Otherwise the value stays 0.
            if (hayExpediente && fila.Row.Table.Columns.Contains("inumexp_segexp"))
                facturableExp = (fila["inumexp_segexp"] == DBNull.Value) ? -1 : 1;


            // Checked in priority order. For example, facturado 0, idlineprevcobros 0 and
            // facturable 1 in a file where inumexp_segexp is set gives facturableExp 1 and
            // therefore "Pte. Facturar", not "Sí". Both facturado and yearfact must be positive
            // for "Facturada".
            if (facturado > 0 && yearfact > 0)
                return "Facturada";
            else if (idlineprevcobros > 0)
                return "Cobro sin Factura";
            else if (facturado > 0 || facturableExp > 0)
                return "Pte. Facturar";

            else if (facturable == 1)
                return "Sí";

            return "No";
        }

        private bool EsEnvioAutomaticoSMS(int rowIndex)
        {
            DataRowView fila = getFila(rowIndex);
            if (fila == null) return false;

            // Exact, case-sensitive match on the tipo text; a null tipo converts to an empty
            // string and gives false.
            return Convert.ToString(fila["tipo"]) == "Sms Automático";
        }

        /// <summary>
        /// Comprueba si hay activados los links en los datos
        /// </summary>
        /// <returns></returns>
        private bool linksActivados()
        {
            // Contexts that are not clients use the file setting. In a client context the agenda
            // never shows links. Each client type has its own setting, and types not listed fall
            // back to bverlinkscli. Only a stored value of 1 turns links on.
            if (!this.EsCliente)
            {
                return configuracion.bverlinksexp == 1;
            }
            else
            {
                if (esTipoAgenda())
                    return false;
                switch (this.tipoCliente)
                {
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                        return configuracion.bverlinksclipot == 1;
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                        return configuracion.bverlinksotros == 1;
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                        return configuracion.bverlinkstrab == 1;
                    default:
                        return configuracion.bverlinkscli == 1;
                }
            }
        }

        /// <summary>
        /// Comprueba si se ha de actualizar la fase
        /// </summary>
        /// <returns></returns>
        private bool esFaseVisible()
        {
            // The phase column can only appear outside client contexts, and then only when
            // bverfaseseg is 1.
            if (!this.EsCliente)
            {
                return configuracion.bverfaseseg == 1;
            }
            else
                return false;
        }
        #region Clave de Registro
        /// <summary>
        /// Calculamos la clave de la configuración
        /// </summary>
        /// <param name="sufijo">Datos del historial</param>
        /// <returns>Un string con la clave completa</returns>

        private string calcularClaveRegistro(string sufijo)
        {
            // The order of checks matters. Recoveries come first, then agenda (split by
            // availability view), training session and clinical history, before the client,
            // opportunity and invoice predicates. Only the clinical history, client and fallback
            // file branches use the suffix, so elsewhere both grids share one layout key. Example:
            // a Potencial client gives "Comun\ListaActuaciones\Potencial\" followed by the suffix.
            if (this.soloRecobros)
                return "Comun\\ListaActuaciones\\Actuaciones\\Recobros"; // Para recobros
            if (this.esTipoAgenda())
            {
                if (this._vistaDisponibilidad)
                    return "Comun\\ListaActuaciones\\Agenda\\GridDisponibilidad";
                else
                    return "Comun\\ListaActuaciones\\Agenda\\GridAgenda";
            }
            else if (this.esSesionFormativa)
            {
                return "Comun\\ListaActuaciones\\Expediente\\GridSesionFormativa";
            }
            else if (this.esHistoriaClinica)
                return "Comun\\ListaActuaciones\\HistoriaClinica\\" + sufijo + "";
            if (this.esTipoCliente())
            {
                return "Comun\\ListaActuaciones\\" + this.tipoCliente.ToString() + "\\" + sufijo + "";
            }
            else if (this.esTipoOportunidad())
            {
                return "Comun\\ListaActuaciones\\Oportunidades\\GridHistorial";
            }
            else if (this.esTipoFactura())
            {
                return "Comun\\ListaActuaciones\\Facturas\\Historial";
            }
            else
                return "Comun\\ListaActuaciones\\Expediente\\" + sufijo + "";
        }

        /// <summary>
        /// Calculamos la clave de la configuración para los botones que permitimos que se oculten
        /// </summary>
        /// <returns>Un string con la clave completa</returns>
        private string calcularClaveRegistroVisibilidadBotones()
        {
            // The agenda reuses its GridAgenda layout key for button visibility. Training sessions
            // use the file key. Invoices have no branch of their own and fall through to the
            // generic key.
            if (this.esTipoAgenda())
                return "Comun\\ListaActuaciones\\Agenda\\GridAgenda";
            else if (this.esSesionFormativa)
            {
                return "Comun\\ListaActuaciones\\Expediente\\VisibilidadBotones";
            }
            else if (this.esHistoriaClinica)
            {
                return "Comun\\ListaActuaciones\\HistoriaClinica\\VisibilidadBotones";
            }
            else if (this.esTipoCliente())
            {
                return "Comun\\ListaActuaciones\\" + this.tipoCliente.ToString() + "\\VisibilidadBotones";
            }
            else if (this.esTipoOportunidad())
            {
                return "Comun\\ListaActuaciones\\Oportunidades\\VisibilidadBotones";
            }
            else
                return "Comun\\ListaActuaciones\\VisibilidadBotones";
        }

        private string getSufijoRegistroRejilla()
        {
            // The treatments grid stores its layout under CLAVE_REJILLA_TRATAMIENTO; any other
            // grid uses CLAVE_REJILLA.
            return this.getCurrentGrid() == this.gridTratamientos ? CLAVE_REJILLA_TRATAMIENTO : CLAVE_REJILLA;
        }
        #endregion


        #region Asincrono

        /// <summary>
        /// Reloads column layout only when the key for the current grid and context differs from
        /// the one the grid already has. Staying in the same context therefore keeps the user's
        /// current column arrangement.
        /// </summary>
        private void ReajustarRejilla()
        {
            string claveRegistro = this.calcularClaveRegistro(getSufijoRegistroRejilla());

            if (this.getCurrentGrid().ClaveRegistro != claveRegistro)
            {
                // Phase visibility is set before the stored column order is applied.
                DataGridViewColumn col = this.getCurrentGrid().Columns["fase"];
                if (col != null)
                    col.Visible = esFaseVisible();

                this.getCurrentGrid().ClaveRegistro = claveRegistro;
                this.getCurrentGrid().ReordenarColumnasRegistro();
            }
            // On any tab other than the tasks history tab, its caption is remembered and the
            // tipoTarea column is removed from the current grid if it exists.
            if (this.tabPestaña.SelectedTabPage != null && this.tabPestaña.SelectedTabPage.Text != HISTORIAL_TAREAS)
            {
                tabAnterior = this.tabPestaña.SelectedTabPage.Text;
                var col = this.getCurrentGrid().Columns["tipoTarea"];
                if (col != null)
                    this.getCurrentGrid().Columns.Remove(col);
            }
            #endregion
        }


        private System.Collections.Generic.List<Modelo.Entidades.pestanasvisibleshistorial> listado = null;
        private System.Collections.Generic.List<string> listaCaras = new List<string>();

        #region Variables de actuaciones
        private Modelo.Entidades.expedien _expediente = null;
        private Modelo.Entidades.clientes _cliente = null;
        private Modelo.Entidades.clientes _clienteAvisos = null;
        private System.Data.DataTable _dtJuzgadosExpediente = null;
        private Modelo.Entidades.oporcli _oportunidad = null;
        private bool? _esAgrupada = null;
        public bool HistorialExpedienteEnCliente { get; set; } = false;
        #endregion

        /// <summary>
        /// Table behind the list; getFila checks row indexes against it.
        /// </summary>
        private System.Data.DataTable actuaciones = null;

        private bool FiltroInicializado = false;

        int _LimiteActuacionesMostrar = 0;

        List<string> _columnasEstados = new List<string>();

        private Comun.Auxiliar.Disenho.EstiloBotones _estiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
        private bool _MostrarBordes = false;
        private bool _mostrarBotonesGrid = true;
        private bool _mostrarBotonAdjuntos = true;
        private bool _MostrarBotonBuscar = true;
        private bool _MostrarBotonCorreo = true;
        private bool _mostrarBotonDocumentos = false;
        private bool _mostrarBotonLinks = true;
        private bool _filtroEstatico = true;
        private Controles.IxraLix.MNSplitContainer.EPosicionPanel2 _MostrarPanelNotas = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Entreambos;
        private bool _mostrarBotonesVista = true;
        private bool _MostrarOpcionesVistaPanel = true;
        private EMostrarFiltros _MostrarFiltros = EMostrarFiltros.Siempre;

        /// <summary>
        /// Assigning the current value does nothing. Siempre shows the filter panel and the filter
        /// button panel but leaves the filter buttons' own visibility alone. Nunca hides the panel
        /// and both filter buttons. BotonFiltrar hides the panel but shows both buttons.
        /// </summary>
        [DefaultValue(EMostrarFiltros.Siempre)]
        public EMostrarFiltros MostrarFiltros
        {
            get => _MostrarFiltros;
            set
            {
                if (value == _MostrarFiltros) return;
                _MostrarFiltros = value;

                switch (_MostrarFiltros)
                {
                    case EMostrarFiltros.Siempre:
                        this.pnlFiltros.Visible = true;
                        this.pnlFiltroBotones.Visible = true;
                        break;
                    case EMostrarFiltros.Nunca:
                        this.pnlFiltros.Visible = false;
                        this.btnFiltrar.Visible = this.btnFiltrar2.Visible = false;
                        break;
                    case EMostrarFiltros.BotonFiltrar:
                        this.pnlFiltros.Visible = false;
                        this.btnFiltrar.Visible = this.btnFiltrar2.Visible = true;
                        break;
                }
            }
        }

        bool _mostrarBotonImportarHistorial = false;

        [DefaultValue(false)]
        public bool MostrarBotonImportarHistorial
        {
            get
            {
                return _mostrarBotonImportarHistorial;
            }
            set
            {
                // Both import buttons follow the value at once. BotonesObligatorios can show them
                // again but never hides them.
                _mostrarBotonImportarHistorial = value;
                this.btnImportar.Visible = value;
                this.btnImportar2.Visible = value;
            }
        }

        string _FILTROPESTAÑA = "";
        string FiltroBusquedaAnterior = null;


        /// <summary>
        /// True in a training session context, in the training sessions module when
        /// bcontrolcursocompleto is on, or when Iyear is positive and bvergestionclases is on.
        /// </summary>
        private bool MostrarColsOcupacion
        {
            get
            {
                return esSesionFormativa || (modulo == ModulosControl.sesionesFormativas && configuracion.bcontrolcursocompleto) || (Iyear > 0 && configuracion.bvergestionclases);
            }
        }
        /// <summary>
        /// Comprueba si el cliente indicado es un paciente y si se cumple lo indicado en validaciones
        /// </summary>
        /// <param name="fValidarContraOdontograma">Indica si hay que comprobar con el CAP de visibilidad del Odontograma</param>
        /// <returns></returns>
        private bool EsPaciente(bool fValidarContraOdontograma)
        {
            // Requires a client context whose type is Paciente. When fValidarContraOdontograma is
            // true, bverodontograma must also be 1.
            return this.esTipoCliente() && this.tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente &&
                (!fValidarContraOdontograma || this.configuracion.bverodontograma == 1);
        }

        /// <summary>
        /// Builds a WHERE fragment. A training session keeps only rows whose tipo equals
        /// ActuacionPredef. Other non-client contexts drop that tipo but keep rows where tipo is
        /// null. Client contexts start empty. Single quotes are doubled, so "A'B" becomes tipo
        /// &lt;&gt; 'A''B'. A null ActuacionPredef interpolates as an empty string.
        /// </summary>
        public string FILTROBUSQUEDA
        {
            get
            {
                string filtroBusqueda = "";

                if (esSesionFormativa)
                    filtroBusqueda += $" ({PrefijoTablaQuery}tipo = '{ActuacionPredef?.Replace("'", "''")}') ";
                else if (!this.EsCliente)
                    filtroBusqueda += $" ({PrefijoTablaQuery}tipo <> '{ActuacionPredef?.Replace("'", "''")}' or {PrefijoTablaQuery}tipo is null) ";

                // The user's filter from pnlFiltro only applies while that panel is visible. It is
                // joined with AND when a type condition exists, and used on its own otherwise.
                if (this.pnlFiltro.Visible)
                {
                    if (!string.IsNullOrWhiteSpace(this.pnlFiltro.FiltroSeleccionado) && !string.IsNullOrWhiteSpace(filtroBusqueda))
                        filtroBusqueda += " AND " + this.pnlFiltro.FiltroSeleccionado;
                    else if (!string.IsNullOrWhiteSpace(this.pnlFiltro.FiltroSeleccionado))
                        filtroBusqueda = this.pnlFiltro.FiltroSeleccionado;
                }
                return filtroBusqueda;
            }
        }

        public TipoVistaHistorial TipoVista
        {
            get { return _tipoVista; }
            set
            {
                // The same value is ignored unless RecargarSiempre is set. The field is stored
                // before GestionarSeleccionMultiple runs, because that method reads TipoVista. The
                // report view, notes view and notes panel are then updated in that order.
                if (this._tipoVista == value && !RecargarSiempre) return;

                this._tipoVista = value;

                GestionarSeleccionMultiple(getCurrentGrid());

                CambiarVistaInforme();
                CambiarVistaNotas();
                VisibilidadPanelNotas();

                esPrimeraVez = false;
            }
        }

        private bool SeleccionMultiple
        {
            get
            {
                return _tipoVista == TipoVistaHistorial.SeleccionMultiple;
            }
        }
        private bool VistaNotas
        {
            get
            {
                return _tipoVista == TipoVistaHistorial.Notas;

            }
        }
        private bool VistaInforme
        {
            get
            {
                return _tipoVista == TipoVistaHistorial.Informe;
            }
        }
        /// <summary>
        /// In agenda context this is false even when the view is ListaNotas.
        /// </summary>
        private bool PanelNotasVisible
        {
            get
            {
                return this._tipoVista == TipoVistaHistorial.ListaNotas && !esTipoAgenda();
            }
        }

        public event SelectionChangedHandler SelectionChanged;

        private void GestionarSeleccionMultiple(GarraNix grid)
        {
            // Only the SeleccionMultiple view allows multiple selection; every other view switches
            // the grid to single selection.
            grid.GestionarSeleccionMultiple(this.TipoVista == TipoVistaHistorial.SeleccionMultiple ? GarraNix.ETipoSeleccion.Multiple : GarraNix.ETipoSeleccion.Simple);
        }
        private bool esTimeReport
        {
            // Covers both kinds of time report entry: time and expense.
            get { return actuacion == Actuaciones.actuTRTiempo || actuacion == Actuaciones.actuTRGasto; }
        }
        bool esSesionFormativa { get { return actuacion == Actuaciones.actuSesionFormativa; } }
        private bool VerTimeReport { get; set; }
        #region Pintados de filas y celdas
        /// <summary>
        /// Uses the grid's current sort column when it has a DataPropertyName, with Ascending
        /// mapped to Ascendente and anything else, including no sort order, to Descendente. Failing
        /// that it uses the order saved for the grid. With neither, it returns a null field and
        /// Descendente.
        /// </summary>
        public System.Tuple<string, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden> CampoOrdenacion
        {
            get
            {
                GarraNix grid = this.getCurrentGrid();
                return !string.IsNullOrEmpty(grid.SortedColumn?.DataPropertyName)
                    ? new Tuple<string, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden>(grid.SortedColumn.DataPropertyName, grid.SortOrder == SortOrder.Ascending ? Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Ascendente : Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente)

                    : grid.obtenerOrdenRegistro() is Tuple<string, ListSortDirection> ordenGuardado
                        ? new Tuple<string, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden>(ordenGuardado.Item1, ordenGuardado.Item2 == ListSortDirection.Ascending ? Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Ascendente : Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente)

                        : new Tuple<string, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden>(null, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente); // (Campo de ordenación, orden)
            }
        }

        #endregion

        private Dictionary<Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados, DataTable> _EstadosCita = null;
        /// <summary>
        /// Loads the opportunity and episode state tables once, on first access, using instancia
        /// and numEmpresa as they are at that moment. Nothing here clears the cache, so later
        /// changes to those values do not reload it.
        /// </summary>
        private Dictionary<Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados, DataTable> EstadosCita
        {
            get
            {
                if (this._EstadosCita == null)
                {
                    this._EstadosCita = new Dictionary<Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados, DataTable>();
                    this._EstadosCita[ServicioEstadosCita.TipoTablaEstados.oporcli] = Modelo.Factorias.Servicios.ServicioEstadosCita.ObtenerEstadosCita(instancia, numEmpresa, ServicioEstadosCita.TipoTablaEstados.oporcli, false);
                    this._EstadosCita[ServicioEstadosCita.TipoTablaEstados.episodios] = Modelo.Factorias.Servicios.ServicioEstadosCita.ObtenerEstadosCita(instancia, numEmpresa, ServicioEstadosCita.TipoTablaEstados.episodios, false);
                }

                return this._EstadosCita;
            }
        }
        private Comun.Agenda.SchedulerControlPanel _scpAgenda = null;
        public Comun.Agenda.SchedulerControlPanel scpAgenda
        {
            get { return this._scpAgenda; }
            set
            {
                // Only the first non-null assignment takes effect; null and any later assignment
                // are ignored. This keeps CargarAccionesRapidas from subscribing the handler
                // twice.
                if (value == null || this._scpAgenda != null) return;

                this._scpAgenda = value;
                this.pnlEstadosCita1.scpAgenda = value;
                // Appointment states are shown if the general flag is on, or if files are enabled
                // and the file-specific flag is on.
                this.mostrarEstadosCita = Comun.AppContext.AppContext.configuracion.bVerCampoEstadoCita || (Comun.AppContext.AppContext.configuracion.VerExpedientes && Comun.AppContext.AppContext.configuracion.bVerCampoEstadoCita_Expediente);
                this.pnlEstadosCita1.Visible = this.mostrarEstadosCita;

                // Must come after _scpAgenda is stored, because CargarAccionesRapidas subscribes
                // to this scheduler's handler.
                CargarAccionesRapidas();
            }
        }




        [DefaultValue(false)]
        public bool esModuloHistorial = false;

        public bool _mostrarBotonIrAHistorial = true;

        public bool MostrarBotonIrAHistorial
        {
            get { return _mostrarBotonIrAHistorial; }
            // The field is stored first, and the button's visibility is then read back through the
            // getter.
            set { this._mostrarBotonIrAHistorial = value; this.btnIrAHistorial.Visible = MostrarBotonIrAHistorial; }
        }

        /// <summary>
        /// Tabs are recognised by comparing their caption with HISTORIAL_TAREAS. The next property
        /// does the same with HISTORIAL_EXPEDIENTES_CLIENTE. Both give false when no tab is
        /// selected.
        /// </summary>
        public bool EsPestanaHistorialTareas => this.tabPestaña.SelectedTabPage?.Text == HISTORIAL_TAREAS;

        public bool EsPestanaHistorialExpedientesCliente => this.tabPestaña.SelectedTabPage?.Text == HISTORIAL_EXPEDIENTES_CLIENTE;

        /// <summary>
        /// Notes container created hidden, docked to fill its parent, with a white background and
        /// no border; txtHisNotas below is a read-only, word-wrapped text box set up the same way.
        /// </summary>
        private System.Windows.Forms.Panel pnlHisNotas = new System.Windows.Forms.Panel() { Name = "pnlHisNotas", Dock = System.Windows.Forms.DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.None, BackColor = System.Drawing.Color.White, Visible = false };
        private System.Windows.Forms.RichTextBox txtHisNotas = new RichTextBox() { ReadOnly = true, BorderStyle = System.Windows.Forms.BorderStyle.None, BackColor = System.Drawing.Color.White, Dock = System.Windows.Forms.DockStyle.Fill, WordWrap = true };
        /// <summary>
        /// Created on first access as a read-only simple-view editor with pixel layout units and a
        /// vertical scrollbar that appears only when needed. Every later access returns the same
        /// instance.
        /// </summary>
        private RichEditControl txtHisClinicaNotas
        {
            get
            {
                if (_txtHisClinicaNotas == null)
                {
                    _txtHisClinicaNotas = new RichEditControl();
                    _txtHisClinicaNotas.ReadOnly = true;
                    _txtHisClinicaNotas.ActiveViewType = RichEditViewType.Simple;
                    _txtHisClinicaNotas.BorderStyle = BorderStyles.NoBorder;
                    _txtHisClinicaNotas.BackColor = Color.White;
                    _txtHisClinicaNotas.Dock = DockStyle.Fill;
                    _txtHisClinicaNotas.LayoutUnit = DocumentLayoutUnit.Pixel;
                    _txtHisClinicaNotas.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Auto;
                }

                return _txtHisClinicaNotas;
            }
        }

        #region Modo Vista
        private EModoVista _ModoVista = EModoVista.Notas;
        public EModoVista ModoVista
        {
            get
            {
                return _ModoVista;
            }
            set
            {
                // Assigning the current mode does nothing. Otherwise AjustarModoVista(false) runs
                // first, and the button panel is then laid out again with the current button style
                // and the width of the image button panel.
                if (_ModoVista == value) return;
                _ModoVista = value;
                AjustarModoVista(false);
                Comun.Auxiliar.Disenho.AjustarPanelBotones(this.EstiloBotonesGrid, this.pnlScroll, this.pnlBotonesGrid, this.pnlBotonesGridImagen.Width);
            }
        }
        #endregion

        private System.Collections.Generic.Dictionary<int, System.Data.DataRow[]> tablasHistorial = new System.Collections.Generic.Dictionary<int, System.Data.DataRow[]>();

    }
}
