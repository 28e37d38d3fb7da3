/*
 * Builds and wires the edit form for an oporcli record, covering plain opportunities, expedientes,
 * purchases and recoveries. One private constructor edits or creates a single record; the other
 * prepares a new record to be created in bulk for a list of client codes and keeps its concepts in
 * memory. Both constructors create the general-data panel, dock it at the top of its container and
 * size the window. Inicializar then sets the titles, builds the tab manager and subscribes to the
 * panel's events in OpcionesVisualizacion, loads the selected tab and builds the split-button
 * menu. Events from the general-data panel come back here to copy a predefined product's
 * attachments, concepts and notes, update the IVA account and refresh the economic summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using Comun.Auxiliar;
using Comun.Historial;
using Modelo.Entidades;
using Comun.DocManager;
using Modelo;
using Comun.Contactos;
using Comun.Expedientes.Pestañas;
using Modelo.Cita_Online;
using Comun.Oportunidades;
using Comun.Oportunidades.Paneles;
using Comun.Clientes.Pestañas;
using Modelo.Factorias;
using Modelo.Servicios.ServicioContactos;
using Modelo.Clases;
using Comun.Oportunidades.Pestañas;
using Comun.Adjuntos;
using Modelo.Conversores;
using Controles;
using Modelo.Visibilidad;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Auxiliar;
using static Modelo.Visibilidad.visibilidadcli;
using Modelo.Gestor;
using System.Linq;
using Comun.Facturas.Pestañas;
using Comun.AppContext;
using Modelo.Configuracion;

namespace Comun
{
    public partial class frmEditarOportunidad : MNMultipleForm
    {
        #region Variables privadas
        private pnlListaActuaciones _pnlListaActuaciones = null;
        private panelConceptos _panelConceptos1 = null;
        private RichHtmlEditor _notas = null;
        private RichHtmlEditor _notas1 = null;
        private RichHtmlEditor _notas2 = null;
        private RichHtmlEditor _notas3 = null;
        private RichHtmlEditor _notas4 = null;
        private RichHtmlEditor _notas5 = null;
        private pnlPestañaUsuarios _pnlPestañaUsuarios = null;
        private pnlPestañaContactos _pnlPestañaContactos = null;
        private pnlPestañaOtrosDatosOportunidades _pnlPestañaOtrosDatosOportunidades = null;
        private pnlPestañaOtrosDatosOportunidades _pnlPestañaOtrosDatosOportunidades2 = null;
        private pnlPestañaDocumentacion _pnlPestañaDocumentacion = null;
        private pnlPestañaFormaCobro _pnlPestañaFormaCobro = null;
        private ctlDatosActualizacion _ctlDatosActualizacion1 = null;
        private pnlFacturas _panelFacturas = null;
        private pnlPrevCobro _panelPrevisiones = null;
        private pnlPestañaOportunidades _pnlPestañaOporRelacionadas = null;
        private pnlListaActuaciones _pnlListaActuacionesCliente = null;
        private pnlPestañaPerfil _pnlPestañaPerfil = null;
        private pnlPestañaOportunidades _pnlPestañaOportunidades = null;
        private pnlPestañaOportunidades _pnlPestanaOporcli = null;
        private pnlPestañaClientes _pnlPestañaProveedores = null;
        private pnlPestañaClientes _pnlPestañaTerceros = null;
        private pnlPestañaResumenEconomico _pnlResumenEconomico = null;
        private pnlPrevias _pnlSaldosRecobros = null;
        private pnlPestañaClientes _pnlPestanaRecursos = null;
        private pnlPestanaOtrosIntervinientes _pnlOtrosIntervinientes = null;
        /// <summary>
        /// False while Inicializar sets up titles, tabs and labels; it becomes true only after
        /// visibility and labels are applied and just before the selected tab is loaded.
        /// </summary>
        private bool inicializado = false;
        private bool pestañaConcepSelect = true;
        private pnlWelleTo customMNpanel = null;
        private pnlVentas panelVentas = null;
        private bool esModuloVentas = false;
        private string correoCliente = "";
        private string datosCliente = "";
        private string datosResumenCliente = "";
        /// <summary>
        /// Optional map passed in by the bulk-creation constructor; it stays null for single-record
        /// edits.
        /// </summary>
        private Dictionary<int, mail> _actuacionesRelacionadas = null;
        private bool desdeOdontograma = false;
        /// <summary>
        /// Set only by the bulk-creation constructor here. Inicializar uses it to choose the "Alta
        /// " or "Editar " title prefix, and OpcionesVisualizacion uses it to show the
        /// periodic-creation button.
        /// </summary>
        private bool NuevaOportunidad = false;
        private oporcli _Oportunidad = null;
        /// <summary>
        /// Concepts of a bulk-created record, held in memory because the panel gets code -1. The
        /// general-data panel receives this same list, and CargarProductoPredefinido clears and
        /// refills it.
        /// </summary>
        private BindingList<oporcuentas> _conceptosEnMemoria = null;
        private tipoVista modovisualizacion = tipoVista.vistaSimple;
        private clientes _cliente = null;
        private ICitaOnline _citaOnline = null;
        private Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente _tipoCliente;
        private tipoficherocli _tipoFichero = null;
        private Modelo.Visibilidad.visibilidadcli _visibilidadCliente = null;
        private IContainer components = null;

        /// <summary>
        /// Edits an existing record or creates a single one. icodopor overrides the form's code
        /// only when it has a value, and codigo, iyear, tipoOrigen and tipo go straight to the
        /// general-data panel. The panel's IVA and economic-recalculation events are not subscribed
        /// here; OpcionesVisualizacion subscribes them when Inicializar runs.
        /// </summary>
        private frmEditarOportunidad(Modelo.Contexto.ContextoUsu contexto, int? icodopor, Modelo.Entidades.oporcli oportunidad, int ejercicio, bool esModuloVentas,
            Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.tipoOportunidad, int codigo = -1, int iyear = -1, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOrigenOportunidad tipoOrigen = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOrigenOportunidad.Ninguna,
            string tipo = null, bool desdeOdontograma = false) : base()
        {
            InitializeComponent();

            this.contexto = contexto;
            this.ejercicio = ejercicio;
            this.esModuloVentas = esModuloVentas;
            this.tipoOportunidad = tipoOportunidad;
            _tipoOrigen = tipoOrigen;
            _Oportunidad = oportunidad;
            this.desdeOdontograma = desdeOdontograma;
            // The minimize box is shown only in the WelleToCRM configuration.
            this.MinimizeBox = ObtenerConfiguracion.WelleToCRM;

            Servicio = Modelo.Factorias.Servicios.ServicioOportunidades;
            servicioContactos = Modelo.Factorias.Servicios.ServicioContactos;

            if (icodopor.HasValue)
                this.icodopor = icodopor.Value;

            // The WelleToCRM other-data tab replaces the standard one only when the designer
            // left tabOtrosDatos in place.
            if (ObtenerConfiguracion.WelleToCRM && tabDatos.Contains(tabOtrosDatos))
                ponerPestañaOtrosDatosWelleTo();

            Oportunidad = oportunidad;
            // The designer height is remembered before EstablecerAltura changes it.
            _alturaVentana = this.Height;

            pnlDatos = new pnlDatosGeneralesOportunidad(contexto, ejercicio, tipoOportunidad, codigo, oportunidad, null, _tipoOrigen, iyear);
            pnlDatos.Dock = DockStyle.Top;

            // Economic recalculation is offered only for expedientes, and only when the
            // configuration flag is on; every other type gets false.
            MostrarRecalcularEconomico = tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.expediente ? _configuracion.bMostrarFacturarTareaPorActu : false;

            pnlContenealsaTrasGenerales.Controls.Add(pnlDatos);
            
            // The panel loads its data before the form subscribes to its resizing event, so a
            // resize raised during loading is not handled by pnlDatos_ParentResizing.
            pnlDatos.CargarDatos(tipo);
            // Changes in the actions list refresh the panel's indicator values.
            pnlListaActuaciones.handlerActuacionModificada += this.pnlDatos.ActualizarValorIndicadores;
            pnlDatos.ParentResizing += pnlDatos_ParentResizing;

            EstablecerAltura();
            recolocarSplitter();
        }

        /// <summary>
        /// Fits the form to the primary screen. Below 1080 pixels of screen height it leaves 40
        /// pixels free; otherwise it uses a fixed 782. For example, a 900-pixel screen gives 860,
        /// and a 1080 or 1440 screen gives 782. In the second case the conditional's branch assigns
        /// 782 to Height itself before the same value is assigned again. The splitter is
        /// repositioned afterwards to match the new height.
        /// </summary>
        public void EstablecerAltura()
        {
            int altoPantalla = Screen.PrimaryScreen.Bounds.Height;
            int altoFormulario = altoPantalla < 1080 ? altoPantalla - 40 : this.Height = 782;
            this.Height = altoFormulario;

            recolocarSplitter();
        }

        /// <summary>
        /// Keeps the general-data container at least as tall as the panel's minimum height. When
        /// the panel needs more than the container has, both minimum and maximum are fixed to that
        /// height, so the container takes exactly that height. Otherwise only the minimum is raised
        /// or lowered, and the existing maximum stays. A width of 0 in these sizes leaves the width
        /// unconstrained.
        /// </summary>
        void pnlDatos_ParentResizing(object sender)
        {
            int altura = pnlDatos.MinimumSize.Height;
            if (altura > pnlContenealsaTrasGenerales.Height)
            {
                pnlContenealsaTrasGenerales.MinimumSize = new Size(0, altura);
                pnlContenealsaTrasGenerales.MaximumSize = new Size(0, altura);
            }
            else
            {
                pnlContenealsaTrasGenerales.MinimumSize = new Size(0, altura);
            }
        }

        /// <summary>
        /// Prepares one new record to be created for every client code in ListaIcodcli. The record
        /// is dated today and is not loaded from storage.
        /// </summary>
        private frmEditarOportunidad(Modelo.Contexto.ContextoUsu contexto, int subusu, List<int> ListaIcodcli,
            Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.tipoOportunidad, Dictionary<int,mail> actuacionesRelacionadas = null)
            : base()
        {
            InitializeComponent();

            this.contexto = contexto;
            // contexto must be a ContextoCom, or this cast throws InvalidCastException; the fiscal
            // year is looked up from its instance and the company number.
            this.ejercicio = Modelo.Facturacion.Auxiliar.obtenerEjercicio(((Modelo.Contexto.ContextoCom)contexto).instancia, this.contexto.numEmpresa);
            esModuloVentas = true;
            this.tipoOportunidad = tipoOportunidad;
            oporcli o = new Modelo.Entidades.oporcli();
            o.dfecha = DateTime.Today;

            // esModuloVentas was set true just above, so every bulk-created record starts with
            // estado "Abierta".
            if (esModuloVentas)
                o.estado = "Abierta";

            // A positive subusu becomes both the owner and the creator; otherwise both stay at
            // their defaults.
            if (subusu > 0)
                o.icodusu = o.creadopor = subusu;

            Oportunidad = o;
            NuevaOportunidad = true; // Para indicar cuando queremos hacer altas en bloque
            // _esOportunidadEnBloque is what the rest of the form checks to skip attachments, the
            // Guardar como option and the periodic-creation button in bulk creation.
            _esOportunidadEnBloque = true;
            this.ListaIcodcli = ListaIcodcli;
            _conceptosEnMemoria = new BindingList<oporcuentas>();
            _actuacionesRelacionadas = actuacionesRelacionadas;
            _alturaVentana = this.Height;

            // The panel gets code -1, no stored record and the shared in-memory concept list; the
            // new record is assigned to the panel afterwards.
            pnlDatos = new pnlDatosGeneralesOportunidad(contexto, ejercicio, tipoOportunidad, -1, null, _conceptosEnMemoria, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOrigenOportunidad.Ninguna, -1);
            pnlDatos.Dock = DockStyle.Top;
            pnlDatos.Oportunidad = o;
            pnlContenealsaTrasGenerales.Controls.Add(pnlDatos);
            pnlDatos.IVACambiado += new pnlDatosGeneralesOportunidad.IVACambiadoEventHandler(IvaCambiado_Event);
            pnlDatos.RecalcularEconomico += new pnlDatosGeneralesOportunidad.RecalcularEconomicoEventHandler(RecalcularEconomico_Event);
            pnlDatos.CargarDatos(null);

            EstablecerAltura();
            recolocarSplitter();
        }

        /// <summary>
        /// Rebuilds the split menu of btnEnviar on each call. The menu holds navigation, a quick
        /// action, printing and mail entries, plus the optional Guardar como and Traspasar
        /// Potencial entries.
        /// </summary>
        private void CargarBotonOpciones()
        {
            bool visibHistorial = VisibilidadHistorial();
            bool visibEconom = VisibilidadEconomico();

            ToolStripMenuItem itemIrA = new ToolStripMenuItem("Ir a", null);
            itemIrA.DropDownItems.Add("Ficha", null, IrAFicha_Click);
            itemIrA.DropDownItems.Add("Historial", null, IrAHistorial_Click);
            itemIrA.DropDownItems.Add("DocManager", null, IrADocManager_Click);
            itemIrA.DropDownItems.Add("Económico", null, IrAEconomico_Click);

            // Items are disabled by index, 1 for Historial and 3 for Económico, so the order of
            // the Add calls above must not change.
            if (!visibHistorial)
                ((ToolStripMenuItem)itemIrA.DropDownItems[1]).Enabled = false;

            if (!visibEconom)
                ((ToolStripMenuItem)itemIrA.DropDownItems[3]).Enabled = false;

            ToolStripMenuItem itemImprimir = new ToolStripMenuItem("Imprimir", null);
            itemImprimir.DropDownItems.Add("Word", null, ImprimirConPlantillaWord_Click);
            itemImprimir.DropDownItems.Add("PDF", null, ImprimirConPlantillaPDF_Click);
            itemImprimir.DropDownItems.Add("Wacom", null, MetodoNoImplementado_Click);
            ToolStripMenuItem itemCorreo = new ToolStripMenuItem("Correo", null);
            itemCorreo.DropDownItems.Add("Correo", null, (s, a) => EnviarCorreo());
            itemCorreo.DropDownItems.Add("Con Plantilla", null, (s, a) => EnviarCorreoConPlantilla("Oportunidades"));
            itemCorreo.DropDownItems.Add("Valoración", null, (s, a) => EnviarCorreoConPlantilla("Valoraciones"));
            itemCorreo.DropDownItems.Add("WhatsApp", null, (s, a) => EnviarWhatsApp());

            ToolStripMenuItem itemTraspasarPotencial = new ToolStripMenuItem("Traspasar Potencial", null, (s, a) => TraspasarPotencial());

            ContextMenuStrip m = new ContextMenuStrip();
            m.Items.Add(itemIrA);
            m.Items.Add(new ToolStripMenuItem("Actuación Rápida", null, (s, a) => AltaActuacionRapida()));
            m.Items.Add(itemImprimir);
            m.Items.Add(itemCorreo);

            // Guardar como appears in the menu only for plain opportunities edited one at a time,
            // and only when the top toolbar is off. With the top toolbar on, OpcionesVisualizacion
            // shows btnGuardarComo itself instead.
            if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.tipoOportunidad && !_esOportunidadEnBloque && !AppContext.AppContext.BotoneraArriba)
            {
                var opcionGuardarComo = new ToolStripMenuItem("Guardar como", null, (s, a) => btnGuardarComo_Click(null, null));
                opcionGuardarComo.ToolTipText = btnGuardarComo.ToolTip;
                m.Items.Add(opcionGuardarComo);
            }

            // Traspasar Potencial needs a loaded client with tipobd 2 and a plain opportunity. A
            // record with no client, or with a client code of 0 or less, never gets this entry.
            if (Oportunidad != null && Oportunidad.icodcli > 0 && cliente != null)
            {
                if (cliente.tipobd == 2 && tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.tipoOportunidad)
                    m.Items.Add(itemTraspasarPotencial);
            }

            btnEnviar.SplitMenuStrip = m;
        }

        /// <summary>
        /// Copies a predefined product into the current record: attachments, concepts, other data
        /// and notes. It then stores the product code in the form and in the concepts panel. It
        /// runs when the general-data panel raises PredefinidaCambiada.
        /// </summary>
        private void CargarProductoPredefinido(int codProducto)
        {
            Modelo.Entidades.productos productoPredefinido = Modelo.Factorias.Servicios.ServicioProductos.buscarProducto(_instancia, _numEmpresa, codProducto, true);

            // Attachments are skipped in bulk creation. Otherwise each attachment row becomes a
            // full path under the configured attachments directory, built from its route type and
            // its nombrecarta. The documentation tab is pointed at this record's code before
            // Importar runs.
            if (!_esOportunidadEnBloque)
            {
                DataTable dtAdjuntos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosOporPredef(_instancia, _numEmpresa, productoPredefinido.icodproducto);

                if (dtAdjuntos.Rows.Count > 0)
                {
                    var adjs = dtAdjuntos.AsEnumerable().Select(a =>
                        Modelo.Conversores.Ficheros.PathCombine(Modelo.Configuracion.ObtenerConfiguracion.directorio(_instancia, _numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, propiedadesAdjun.tipoRutaFromDataRow(a)),
                                                                   a.Field<string>("nombrecarta"), true)).ToArray();

                    pnlPestañaDocumentacion.EstablecerConfiguraciones(AppContext.AppContext.GetContextoEmpresa(_numEmpresa), Oportunidad.icodopor, AdjuntosAuxiliar.TipoAdjunto.Oportunidades);
                    pnlPestañaDocumentacion.Importar(true, AdjuntosAuxiliar.TipoAdjunto.Oportunidades, true, adjs);
                }
            }

            // Concepts are handled only while the concepts tab is shown. When the record has no
            // concepts, the answer defaults to Yes and the replacement happens without asking.
            // Answering No keeps the current concepts and skips the recalculation.
            if (!ocultarTabConceptos)
            {
                DialogResult resultado = DialogResult.Yes;

                DataTable conceptosDeLaOportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerConceptosOportunidades(this._instancia, this._numEmpresa, this.icodopor);
                if (conceptosDeLaOportunidad.Rows.Count > 0)
                    resultado = MessageBoxHelper.ShowQuestion("La oportunidad tiene conceptos. ¿Quieres reemplazarlos por los de la predefinida?");

                if (resultado == DialogResult.Yes)
                {
                    List<oporcuentas> conceptosOportunidad = new List<oporcuentas>();
                    bool creadosConceptos = Modelo.Factorias.Servicios.ServicioOportunidades.CrearConceptosOportunidadDesdePredefinida(_instancia, _numEmpresa,
                        Oportunidad.icodcli, Oportunidad.icodopor, productoPredefinido.icodproducto, tipoOportunidad, _configuracion, ref conceptosOportunidad, _esOportunidadEnBloque, true);

                    // In bulk creation the in-memory list is emptied even when the service returns
                    // no concepts, and then refilled from the returned list. Single records leave
                    // the list untouched here.
                    if (_esOportunidadEnBloque)
                        _conceptosEnMemoria.Clear();

                    if (_esOportunidadEnBloque
                        && conceptosOportunidad != null
                        && conceptosOportunidad.Count > 0)
                    {
                        foreach (oporcuentas con in conceptosOportunidad)
                        {
                            _conceptosEnMemoria.Add(con);
                        }
                    }

                    // The grid is refreshed without raising a change notification, and the amount
                    // is then recalculated from the concepts, including the economic data.
                    panelConceptos1.RefrescarDatos(notificarCambio: false, refrescargrid: true);
                    ActualizarImporteConConceptos(recalcularEconomico: true);
                }
            }

            // Under WelleToCRM the constructor installs a different other-data tab, so this
            // panel is filled only otherwise.
            if (!ObtenerConfiguracion.WelleToCRM)
            {
                pnlPestañaOtrosDatosOportunidades2.CargarDatos(productoPredefinido);
            }
            // Product notes map with an offset: notas goes to notas, notas2 to notas1, and so on
            // up to notas6 to notas5. Only notes whose RTF is not empty overwrite an editor, so
            // blank product notes keep what is already there.
            if (!RtfToText.esRtfVacio(productoPredefinido.notas))
                ManualBindings.asignarNota(notas, productoPredefinido.notas);
            if (!RtfToText.esRtfVacio(productoPredefinido.notas2))
                ManualBindings.asignarNota(notas1, productoPredefinido.notas2);
            if (!RtfToText.esRtfVacio(productoPredefinido.notas3))
                ManualBindings.asignarNota(notas2, productoPredefinido.notas3);
            if (!RtfToText.esRtfVacio(productoPredefinido.notas4))
                ManualBindings.asignarNota(notas3, productoPredefinido.notas4);
            if (!RtfToText.esRtfVacio(productoPredefinido.notas5))
                ManualBindings.asignarNota(notas4, productoPredefinido.notas5);
            if (!RtfToText.esRtfVacio(productoPredefinido.notas6))
                ManualBindings.asignarNota(notas5, productoPredefinido.notas6);

            icodoporpredef = productoPredefinido.icodproducto;
            panelConceptos1.icodoporpredef = icodoporpredef;
        }
        #endregion

        #region Eventos asociados a controles

        /// <summary>
        /// Sets up the form in a fixed order. First come the title and history tab names by record
        /// type, then the tab manager and visibility, then the labels. The selected tab and the
        /// options menu are loaded last. With the top toolbar on, the action buttons are finally
        /// moved to a toolbar above pnlContenido.
        /// </summary>
        private void Inicializar()
        {
            inicializado = false;
            // For example, an existing record gets "Editar " followed by the configured singular
            // name of the opportunity module.
            string tituloPantalla = NuevaOportunidad ? "Alta " : "Editar ";

            // Bulk creation takes precedence over the record type for the title, and it leaves the
            // history tab names unchanged.
            if (_esOportunidadEnBloque)
                MostrarTituloOportunidadesEnBloque();
            else if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.tipoOportunidad) //oportunidad
            {
                this.Text = tituloPantalla + Comun.AppContext.AppContext.configgenerales.nombreModuloOporSingular;

                tabActuacion.Text = "Historial";
            }
            else if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.expediente) //expediente
            {
                string nombreExpediente = Comun.AppContext.AppContext.nombreModuloSingular;
                // EsPresupuesto replaces the configured expediente name with "Presupuesto".
                string expedienteOPresupuesto = EsPresupuesto ? "Presupuesto" : nombreExpediente;

                this.Text = tituloPantalla + expedienteOPresupuesto;
                tabActuacion.Text = "Historial";
            }
            else if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras) //compra
            {
                this.Text = String.Format("{0} Compra", tituloPantalla);
                tabActuacion.Text = "Historial Compra";
            }
            else if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros) //recobro
            {
                this.Text = String.Format("{0} Recobro", tituloPantalla);
                tabActuacion.Text = "Historial Recobro";
                // Only recoveries rename the client history tab as well.
                tabActuacionCliente.Text = "Historial Deudor";
            }

            tabOportunidades.Text = Comun.AppContext.AppContext.configgenerales.nombreModuloOporPlural;
            // The suffix agrees in gender with the module name: " Relacionadas" when the feminine
            // flag is set, " Relacionados" otherwise.
            tabOporRelacionadas.Text = Comun.AppContext.AppContext.configgenerales.nombreModuloOporPlural + (Comun.AppContext.AppContext.configgenerales.nombreModuloOporFem ? " Relacionadas" : " Relacionados");
            tabAtencionCliente.Text = Comun.AppContext.AppContext.nombreModuloPlural;

            OpcionesVisualizacion();
            PonerEtiquetas();
            inicializado = true;
            CargarPestañaSeleccionada();
            CargarBotonOpciones();

            if (AppContext.AppContext.BotoneraArriba)
                global::Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar, btnTrabajos, btnAltaPeriodica, btnCopiarDe, btnGuardarComo, btnFijarCita, btnEnviar }, pnlBotones, true, this, pnlInferior, pnlSeparador);
        }

        /// <summary>
        /// For example, three selected client codes give "Alta ", then the type's description, then
        /// " (3 fichas seleccionadas)".
        /// </summary>
        private void MostrarTituloOportunidadesEnBloque()
        {
            string tipoAlta = tipoOportunidad.ToDescription();

            this.Text = "Alta " + tipoAlta + " (" + ListaIcodcli.Count.ToString() + " fichas seleccionadas)";
        }

        /// <summary>
        /// Creates a new tab manager for this record's type and code and subscribes the form to the
        /// events of the general-data and concepts panels. It then fills the manager's auxiliary
        /// conditions, applies visibility and sets which buttons appear.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            // Plain opportunities use Oportunidades with 4. Expedientes, purchases and recoveries
            // replace the pair with EXPEDIENTES and 6, Compras and 8, or RECOBROS and 10. The pair
            // goes unchanged into the GestorPestañas constructor.
            ModulosControl nekoArt = Modelo.Gestor.ModulosControl.Oportunidades;
            int nekoNum = 4;

            if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.expediente)
            {
                nekoArt = Modelo.Gestor.ModulosControl.EXPEDIENTES;
                nekoNum = 6;
            }
            else if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras)
            {
                nekoArt = ModulosControl.Compras;
                nekoNum = 8;
            }
            else if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros)
            {
                nekoArt = ModulosControl.RECOBROS;
                nekoNum = 10;
            }

            // Oportunidad must be non-null here, because its icodopor is read without a null
            // check.
            gestorPestañas = new GestorPestañas(tabDatos, Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Oportunidades, nekoArt, nekoNum, (long)Oportunidad.icodopor, false, false, tipoOportunidad);
            gestorPestañas.tipoEntidad = Oportunidad.tipo;
            gestorPestañas.RecargarPestañas += new GestorPestañas.RecargarPestañasHandler(RecargarPestañas);

            pnlDatos.ComponentesCambiados += new pnlDatosGeneralesOportunidad.ComponentesCambiadosEventHandler(EstablecerAltura_Event);
            pnlDatos.PredefinidaCambiada += new pnlDatosGeneralesOportunidad.ProductoEventHandler(PredefinidaCambiada_Event);
            pnlDatos.TipoCambiado += new pnlDatosGeneralesOportunidad.TipoCambiadoEventHandler(TipoCambiado_Event);
            pnlDatos.RecalcularResumen += new pnlDatosGeneralesOportunidad.RecalcularResumenEventHandler(RecalcularResumen_Event);
            pnlDatos.IVACambiado += new pnlDatosGeneralesOportunidad.IVACambiadoEventHandler(IvaCambiado_Event);
            pnlDatos.RecalcularEconomico += new pnlDatosGeneralesOportunidad.RecalcularEconomicoEventHandler(RecalcularEconomico_Event);

            panelConceptos1.RecalcularImporte += (snd, ev) =>
            {
                ActualizarImporteConConceptos(recalcularEconomico: true);
            };

            // These flags are filled before AplicarVisualizacion runs below; tieneCodOpor is false
            // for any record whose code is 0 or less.
            gestorPestañas.condicionalesAuxiliares["tieneCodOpor"] = icodopor > 0;
            gestorPestañas.condicionalesAuxiliares["esModuloVentas"] = esModuloVentas;
            gestorPestañas.condicionalesAuxiliares["modoVisualizacionSimple"] = modoVisualizacion == tipoVista.vistaSimple ? true : false;
            gestorPestañas.condicionalesAuxiliares["esOporServicio"] = tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.expediente ? true : false;
            gestorPestañas.condicionalesAuxiliares["esOporRecobro"] = tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros ? true : false;
            gestorPestañas.condicionalesAuxiliares["esOportunidadEnBloque"] = _esOportunidadEnBloque ? true : false;



            // Both account selectors are initialised for the company and fiscal year before
            // MostrarOcultarElementos and the visibility pass.
            ctaIVA.inicializar(_instancia, _numEmpresa, ejercicio);
            ctaIRPF.inicializar(_instancia, _numEmpresa, ejercicio);
            MostrarOcultarElementos();
            gestorPestañas.AplicarVisualizacion(false, false, Oportunidad?.icodopor);            

            // The contacts handler is attached only when the visibility pass left the contacts tab
            // in place; any change in that tab reloads the contacts.
            if (tabDatos.TabPages.Contains(tabContactos))
            {
                pnlPestañaContactos.CambiosRealizados += (codcontacto, args) => { CargarContactos(); };
            }

            // Periodic creation is offered only for a new single record, never in bulk.
            btnAltaPeriodica.Visible = NuevaOportunidad && !_esOportunidadEnBloque;
            btnTrabajos.Visible = tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.expediente && _configuracion.bMostrarPestañaTrabajos;
            // CitaOnline is checked for null before GetConfig is called. The booking URL is
            // required only outside cloud client-server and WelleToCRM setups.
            btnFijarCita.Visible = tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.expediente && CitaOnline != null && (ObtenerConfiguracion.CloudClienteServidor || ObtenerConfiguracion.WelleToCRM || !string.IsNullOrWhiteSpace(CitaOnline.GetConfig().URLCitaOnline)) && CitaOnline.GetConfig().Habilitar;

            // The copy and Guardar como buttons are configured only for plain opportunities edited
            // one at a time.
            if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.tipoOportunidad && !_esOportunidadEnBloque)
            {
                // An existing record has btnAltaPeriodica hidden, so the copy button takes its
                // place.
                if (!NuevaOportunidad)
                    btnCopiarDe.Location = btnAltaPeriodica.Location;

                // The gender flag picks the word endings: acabaEnA gives "otra"/"otro" and
                // "predefinida"/"predefinido", and acabaEnA2 gives "esta"/"este".
                var nombreModuloSingular = AppContext.AppContext.configgenerales.nombreModuloOporSingular.ToLower();
                var acabaEnA = AppContext.AppContext.configgenerales.nombreModuloOporFem ? "a" : "o";
                var acabaEnA2 = AppContext.AppContext.configgenerales.nombreModuloOporFem ? "a" : "e";

                btnCopiarDe.Visible = true;
                btnCopiarDe.ToolTip = $@"Copiar datos y conceptos de otr{acabaEnA} {nombreModuloSingular}";

                // As a button, Guardar como is shown only with the top toolbar; otherwise it lives
                // in the split menu built by CargarBotonOpciones.
                btnGuardarComo.Visible = AppContext.AppContext.BotoneraArriba;
                btnGuardarComo.ToolTip = $@"Guardar est{acabaEnA2} {nombreModuloSingular} como {nombreModuloSingular} predefinid{acabaEnA}";
            }    
        }

        private void IvaCambiado_Event(object sender, pnlDatosGeneralesOportunidad.IVAEventArg args)
        {
            // The new IVA account is stored before colocarValorTotal recalculates the total.
            ctaIVA.Cuenta = args.cuentaIVA;
            colocarValorTotal();
        }
        
        private void TipoCambiado_Event(object sender, pnlDatosGeneralesOportunidad.TipoEventArg args)
        {
            // Keeps the tab manager's entity type in step with the type chosen in the panel.
            gestorPestañas.tipoEntidad = args.tipo;
        }

        private void PredefinidaCambiada_Event(object sender, pnlDatosGeneralesOportunidad.ProductoEventArg args)
        {
            CargarProductoPredefinido(args.codProducto);
        }

        private void RecalcularResumen_Event(object sender, pnlDatosGeneralesOportunidad.RecalcularResumenEventArg args)
        {
            // The summary is rewritten first, and then the discount is passed on to the concepts
            // panel.
            RecalcularResumen(args.dcto, args.importeCierre, args.unidades, args.prevision);
            panelConceptos1.RecalcularDescuentoConceptos(args.dcto);
        }

        /// <summary>
        /// Writes the summary fields from the panel's values; Convert.ToString formats them in the
        /// current culture. The total discount is the forecast minus the closing amount, and the
        /// total adds the IVA percentage to the closing amount. For example, a closing amount of
        /// 100, a forecast of 150 and 21 percent IVA show 50 as the total discount and 121 as the
        /// total.
        /// </summary>
        private void RecalcularResumen(decimal dcto, double importeCierre, decimal unidades, double prevision)
        {
            txtDctoResumen.Text = Convert.ToString(dcto);
            txtImporteVentaResumen.Text = Convert.ToString(importeCierre);
            txtUnidadesResumen.Text = Convert.ToString(unidades);
            txtImportePrevistoResumen.Text = Convert.ToString(prevision);
            txtTotalDctoResumen.Text = Convert.ToString(prevision - importeCierre);
            txtResumenTotal.Text = Convert.ToString(importeCierre + (importeCierre * Convert.ToDouble(obtenerPorcentajeIVA() / 100)));
        }
        #endregion
    }
}
