/*
 * Shows a configurable set of indicator tiles for one record (expedien) inside a WinForms user
 * control. Inicializar must run first: it stores the context that the instancia, numEmpresa,
 * operador and configuracion properties read. CargarDatos then disposes the old tiles, reloads the
 * indicator configuration, builds one tile per visible indicator and loads the summary row
 * (expedienteresumen). It fills each tile by reading the summary property named like the
 * indicator, then resizes and notifies the parent. An "alumnos" update notice refreshes only the
 * two student-count tiles from a freshly fetched summary.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;

using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using System.Reflection;
using Modelo.Contexto;
using static Modelo.Gestor.GestorContextoSinCache;
using Modelo.Gestor;


namespace Comun.Expedientes.Paneles {
    using static Modelo.Factorias.Servicios;
    public partial class pnlIndicadoresExp : UserControl, IActuNotificable {
        private ContextoUsu contexto;
        private expedien expedien;
        private expedienteresumen expedienteresumen;
        IdPaneles idPaneles;
        string tipo;
        /// <summary>
        /// Set to true after the first total-collected recalculation and never reset here, so each
        /// control instance recalculates that total at most once.
        /// </summary>
        bool totalCobradoCalculado;
        /// <summary>
        /// Filled in crearIndicadores and read by CargarExpedienResumen, so the tiles must be built
        /// before the summary is loaded, as CargarDatos does.
        /// </summary>
        Dictionary<Modelo.Gestor.GestorContextoSinCache.ConfiguracionGlobal, string> configuracionModulo;
        /// <summary>
        /// Delegado encargado de recalcular el ancho de los paneles: Fecha estadio, siguiente acción, mails
        /// </summary>
        public delegate void ParentResizingHandler(object sender);
        /// <summary>
        /// Raised at the end of redimensionarParent, after MinimumSize already holds the new
        /// height.
        /// </summary>
        public ParentResizingHandler ParentResizing;

        string instancia {
            get { return contexto.instancia; }
        }

        int numEmpresa {
            get { return contexto.numEmpresa; }
        }

        Operador operador {
            get { return contexto.operador; }
        }

        Modelo.Entidades.config configuracion {
            get { return contexto.configuracion; }
        }

        /// <summary>
        /// Replaced on every recargarInterfaz; its keys decide which tiles exist and which values
        /// are loaded.
        /// </summary>
        Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, IndicadorFicha> indicadores { get; set; }

        bool VerTimeReport { get; set; }
        /// <summary>
        /// Guardamos en esta colección los controles una vez han sido creados. Se liberan y se
        /// vacían en cada recargarInterfaz.
        /// </summary>
        Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, MNIndicador> controles = new Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, MNIndicador>();

        private ActuNotificador notificador;

        public pnlIndicadoresExp() {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, expedien expedien, IdPaneles idPaneles= IdPaneles.PANELES_EXPEDIENTES,string tipo="") {

            this.contexto = contexto;
            this.expedien = expedien;
            // Computed once per Inicializar; when true, indicadorVisible hides the tiempoAct
            // indicator.
            this.VerTimeReport = ServicioHistorial.TimeReportVisible(operador, configuracion);
            this.idPaneles = idPaneles;
            this.tipo = tipo;
        }

        /// <summary>
        /// Inicialización de los componentes del panel, cargando los datos necesarios.
        /// </summary>
        /// <param name="expedien"></param>
        public void CargarDatos(expedien expedien) {

            this.expedien = expedien;
            this.recargarInterfaz(expedien);
            CargarExpedienResumen();

            // Indicators with no tile (hidden ones) are skipped inside CargarIndicador, because
            // obtenerIndicador returns null for them.
            foreach (VisualizacionFichaExp.IndicadoresFichaExp indicador in indicadores.Keys) {
                CargarIndicador(indicador);
            }

            // The panel stays visible whenever any indicator is configured, even if every one of
            // them is marked hidden.
            this.Visible = indicadores.Keys.Count > 0;
            if (this.Visible) {
                this.redimensionarParent();

            }
        }

        private void CargarIndicador(VisualizacionFichaExp.IndicadoresFichaExp nombre) {
            MNIndicador control = obtenerIndicador(nombre);
            if (control == null)
                return;

            IndicadorFicha indicador = indicadores[nombre];
            if (!indicadorVisible(indicador, nombre))
                return;

            // The enum member name must match a property of expedienteresumen exactly; NUMALUMNOS
            // reads the property NUMALUMNOS. An unmatched name yields null.
            PropertyInfo propiedad = expedienteresumen.GetType().GetProperty(nombre.ToString());
            object valor = propiedad != null ? propiedad.GetValue(expedienteresumen, null) : null;

            // A null value becomes an empty string, so the tile shows a blank value.
            if (valor == null)
                valor = "";

            cargarValorIndicador(nombre, indicador, valor);
        }

        /// <summary>
        /// An indicator shows only if its configuration marks it visible; tiempoAct is also dropped
        /// while VerTimeReport is true.
        /// </summary>
        private bool indicadorVisible(IndicadorFicha indicador, VisualizacionFichaExp.IndicadoresFichaExp nombre) {
            return
                indicador.visible
                &&
                //TimeReport indicador
                (nombre != VisualizacionFichaExp.IndicadoresFichaExp.tiempoAct || !VerTimeReport);
        }

        private MNIndicador obtenerIndicador(VisualizacionFichaExp.IndicadoresFichaExp indicador) {
            return controles.ContainsKey(indicador) ? controles[indicador] : null;
        }

        private void recargarInterfaz(expedien expedien) {
            foreach (MNIndicador c in controles.Values)
                c.Dispose();
            controles.Clear();
            // Clearing the flow panel also removes the five placeholder tiles the designer adds,
            // so only configured tiles remain.
            flpIndicadores.Controls.Clear();

            //Cargar configuraciones previas
            this.indicadores = VisualizacionFichaExp.cargarConfiguracionInd(instancia, numEmpresa, this.idPaneles, operador, configuracion);

            crearIndicadores();
        }
        private void crearIndicadores() {
            var modulo = ModulosControl.EXPEDIENTES_GENERAL;


            // The module enum value plus one is the key passed for the global settings lookup.
            this.configuracionModulo = ObtenerConfiguracionesGlobales(instancia, (int)modulo + 1);
            // The four labels read here are substituted into every tile's tooltip text. A missing
            // key makes the dictionary indexer throw KeyNotFoundException.
            string entidadcontactolegal = configuracionModulo[ConfiguracionGlobal.COMUN_TXT_ETIQUETA_CONTACTOLEGAL_1];
            string entidadcontactolegal2 = configuracionModulo[ConfiguracionGlobal.COMUN_TXT_ETIQUETA_ALTAEXP_SEGUNDOCONTACTOLEGAL_2];
            string entidadcontactoCliente = configuracionModulo[ConfiguracionGlobal.COMUN_TXT_ETIQUETA_CONTACTOCLIENTE];
            string entidadcontactoCliente2 = configuracionModulo[ConfiguracionGlobal.COMUN_TXT_ETIQUETA_ALTAEXP_SEGUNDOCONTACTOCLIENTE];

            foreach (VisualizacionFichaExp.IndicadoresFichaExp indicador in this.indicadores.Keys) {
                IndicadorFicha config = indicadores[indicador];

                // This branch runs only when a tile is registered in controles and a control with
                // the indicator's name is also found in this control's own Controls collection.
                if (controles.ContainsKey(indicador) && Controls.ContainsKey(indicador.ToString())) {
                    //Si el control ya está creado, actualizamos
                    if (indicadorVisible(config, indicador))
                        controles[indicador].SendToBack();
                    else
                        controles[indicador].Visible = false;

                    continue;
                }

                //Si no,

                //Solo cargar indicadores que tengan que mostrarse
                if (!indicadorVisible(config, indicador))
                    continue;

                MNIndicador indicadorTiempo = new MNIndicador();
                indicadorTiempo.coloreado = config.coloreado;
                indicadorTiempo.unidades = config.unidades;
                indicadorTiempo.Name = indicador.ToString();
                indicadorTiempo.Visible = config.visible;
                indicadorTiempo.ToolTip = IndicadorFicha.ParsearToolTip(config.ToolTip, entidadcontactolegal, entidadcontactolegal2, "Expediente", entidadcontactoCliente, entidadcontactoCliente2, true);

                controles[indicador] = indicadorTiempo;

                flpIndicadores.Controls.Add(indicadorTiempo);

                indicadorTiempo.SendToBack();
            }
        }

        private void CargarExpedienResumen() {

            // The recalculation runs only when the per-record total option is on, totalCobrado is
            // configured, and it has not yet run for this instance.
            if (configuracion.bTotalCobradoExpIndividual && indicadores.ContainsKey(VisualizacionFichaExp.IndicadoresFichaExp.totalCobrado) && !totalCobradoCalculado) {
                ServicioExpedientesResumen.RecalcularIndicadorTotalCobrado(contexto, expedien.inumexp, expedien.iyear, this.configuracionModulo);
                this.totalCobradoCalculado = true;
            }

            expedienteresumen = ServicioExpedientesResumen.buscarExpedienteresumen(instancia, numEmpresa, expedien.inumexp, expedien.iyear);

            // An empty summary stands in for a missing one, so the reflection reads in
            // CargarIndicador never touch null.
            if (expedienteresumen == null)
                expedienteresumen = new expedienteresumen();
        }

        private void cargarValorIndicador(VisualizacionFichaExp.IndicadoresFichaExp nombre, IndicadorFicha indicador, object valor) {
            MNIndicador control = obtenerIndicador(nombre);
            if (control == null)
                return;

            switch (nombre) {
                case VisualizacionFichaExp.IndicadoresFichaExp.IE_NECESIDADES:
                case VisualizacionFichaExp.IndicadoresFichaExp.IE_EMISVIRTUALFIRMADA:
                    // Only the text "1" shows "Sí"; any other value, including the empty string,
                    // shows "No".
                    control.lblValor.Text = (valor != null ? valor.ToString() : null) == "1" ? "Sí" : "No";
                    break;
                default:
                    control.lblValor.Text = valor != null ? valor.ToString() : null;
                    break;
            }
            control.lblIndicador.Text = indicador.etiqueta;
            // Called after both labels are set so the tile can restyle using the new value.
            control.personalizar();
        }
        private void redimensionarParent() {
            // Fallback height when no tile is visible.
            int height = 20;

            IEnumerable<Control> controlesVisibles = flpIndicadores.Controls.OfType<Control>().Where(c => c.Visible);

           
            //La altura de cada panel
            if (controlesVisibles.Any())
                height = controlesVisibles.Max(control => (control.Location.Y + control.Height)) + pnlCabecera.Height + 20;

            // Only the minimum height changes; the current minimum width is kept.
            this.MinimumSize = new Size(this.MinimumSize.Width, height);

            this.ParentResizing?.Invoke(this);
        }
        public void establecerNotificador(ActuNotificador notificador) {
            this.notificador = notificador;
        }
        /// <summary>
        /// Any other notice type is ignored. The summary is fetched again, and only the two
        /// student-count tiles are refreshed, through the same reflection path.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion) {
            if (tipoActualizacion == "alumnos")
                if (expedien != null) {
                    expedienteresumen = ServicioExpedientesResumen.buscarExpedienteresumen(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
                    if (expedienteresumen != null) {
                        this.CargarIndicador(VisualizacionFichaExp.IndicadoresFichaExp.NUMALUMNOS);
                        this.CargarIndicador(VisualizacionFichaExp.IndicadoresFichaExp.NUMALUMNOSNUEVOS);
                    }
                }
        }

        public void notificarAvisoActualizacion() { }

        /// <summary>
        /// True once a record has been supplied through Inicializar or CargarDatos.
        /// </summary>
        public bool Initialized() {
            return expedien != null;
        }

       
    }
}
