/*
 * Runs the window that creates or edits one article. It shows a general-data panel, an indicators
 * panel, and a tab strip whose panels are built only when first used. Load runs Inicializar and
 * then CargarDatos, and Shown loads the selected tab. Picking a tab calls
 * CargarPestanaSeleccionada, which fills that tab's panel. Guardar checks the form, copies every
 * panel that has been created back into the shared articulo entity, and then persists it. A new
 * article is already in the database while the form is open, so any close other than a successful
 * save deletes it again.
 */
using Comun.Articulos.Pestañas;
using Comun.Auxiliar;
using Comun.Configuracion;
using Comun.Pestañas;
using Comun.Visualizacion;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioContactos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Modelo.Entidades;
using Controles.Auxiliar.Extensiones;
using Modelo.Auxiliar;
using MNMultipleForm = Comun.Clientes.Auxiliar.MNMultipleForm;

namespace Comun.Articulos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarArticulo : MNMultipleForm, Auxiliar.IRefrescable
    {
        /// <summary>
        /// Barcode handed to pnlDatosGenerales.Inicializar when the data loads. It must be set
        /// before the form's Load event to have any effect.
        /// </summary>
        public String CodigoBarrasAlta { get; set; } = null;
        /// <summary>
        /// True when the form was built by CrearFormularioAltaArticulo. It selects the "Nuevo
        /// Artículo" title, and it makes Cancelar delete the record that was created up front.
        /// </summary>
        bool esAlta = false;

        /// <summary>
        /// Throws if articulo is null, which can happen when the editor factory's lookup returns
        /// null.
        /// </summary>
        public int IdArticulo { get { return articulo.id; } }

        /// <summary>
        /// User context: instance, company number and operator. It is passed to every service call
        /// and to every panel the form builds.
        /// </summary>
        Modelo.Contexto.ContextoUsu contextoUsu;
        /// <summary>
        /// The single entity that every panel reads from and writes into. GuardarDatosFicha
        /// persists it in one call.
        /// </summary>
        articulos articulo;
        /// <summary>
        /// False until CargarDatos finishes. CargarPestanaSeleccionada returns at once while it is
        /// false.
        /// </summary>
        bool inicializado;
        /// <summary>
        /// Built in OpcionesVisualizacion. Tab loading and saving both use it, so Inicializar must
        /// run before either.
        /// </summary>
        GestorPestañas gestorPestanas;
        /// <summary>
        /// Starts false to match ConfigurarVista, which collapses the tab panel. Each click on
        /// "Opciones Avanzadas" flips it.
        /// </summary>
        bool vistaAvanzada;

        /// <summary>
        /// Minimum height computed by CalcularAltoMinimo. CambiarTipoVista uses it as the base
        /// height when the tabs are shown.
        /// </summary>
        int altoMinimo;
        /// <summary>
        /// Taken from the form's width only while inicializado is false, so later recalculations
        /// keep the first width.
        /// </summary>
        int anchoMinimo;

        /// <summary>
        /// Values match the string Tags given to the tab pages in InitializeComponent. All six
        /// notes tabs carry "0" and so map to Notas. Tags above Personalizada identify tabs added
        /// by the tab manager.
        /// </summary>
        enum pestanasArticulo
        {
            Ninguna = -1,
            Notas = 0,
            Proveedores = 1,
            Documentacion = 2,
            Propiedades = 3,
            OtrosDatos = 4,
            Tarifas = 5,
            MovsStock = 6,
            Contable = 7,
            DatosStock = 8,
            Personalizada = 100000
        };

        /// <summary>
        /// Turns the selected page's Tag into a pestanasArticulo value.
        /// </summary>
        private pestanasArticulo PestanaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage seleccionada = tabPrincipal.SelectedTabPage;
                // A missing page or a null Tag yields Ninguna, which no case handles. A Tag that
                // is not numeric makes Convert.ToInt32 throw FormatException.
                if (seleccionada == null || seleccionada.Tag == null)
                    return pestanasArticulo.Ninguna;
                else
                    return (pestanasArticulo)Convert.ToInt32(seleccionada.Tag);
            }
        }

        #region Constructores
        /// <summary>
        /// Crea un formulario para añadir nuevo articulo
        /// </summary>
        /// <param name="contextoUsu"></param>
        /// <returns></returns>
        public static frmEditarArticulo CrearFormularioAltaArticulo(Modelo.Contexto.ContextoUsu contextoUsu)
        {
            // Se crea un articulo nuevo para la visualizacion del formulario
            articulos articuloNuevo = new articulos();

            // Se una este articulo para la creacion
            ServicioArticulos.CrearArticulo(contextoUsu, articuloNuevo);

            // The window id is built from the id the article holds after CrearArticulo, so the new
            // record is created before the form exists.
            string windowID = MNMultipleForm.GetWindowIdArticulos(contextoUsu.numEmpresa, articuloNuevo.id, TipoVentana.Articulos);
            // The true argument marks the form as an alta. Closing it without saving deletes the
            // record created above.
            var form = new frmEditarArticulo(contextoUsu, articuloNuevo, true);
            form.MN_WINDOW_ID = windowID;
            return form;
        }
      
        /// <summary>
        /// Returns null when a window for this article is already open; that window is brought to
        /// the front instead. Callers must handle null before showing the result.
        /// </summary>
        public static frmEditarArticulo CrearFormularioEditarArticulo(Modelo.Contexto.ContextoUsu contextoUsu, int idarticulo)
        {
            // Built before the duplicate check, but only used for a form that is actually created.
            string windowID = MNMultipleForm.GetWindowIdArticulos(contextoUsu.numEmpresa, idarticulo, TipoVentana.Articulos);

            // Si ya hay una ventana abierta de la misma entidad, la mostramos.
            var formOpen = Clientes.Auxiliar.GestionVentanas.BuscarVentanas(typeof(frmEditarArticulo));
            // If several open windows had this id, the loop would keep the last one found.
            frmEditarArticulo formularioAAbrir = null;
            foreach (var ventana in formOpen)
            {
                if (((frmEditarArticulo)ventana).IdArticulo == idarticulo)
                    formularioAAbrir = (frmEditarArticulo)ventana;
            }
            if (formularioAAbrir != null)
            {
                formularioAAbrir.BringToFront();
                return null;
            }

            // Buscamos el articulo de la entidad a editar
            articulos articuloEditar = ServicioArticulos.buscarArticulo(contextoUsu.instancia, contextoUsu.numEmpresa, idarticulo);
            // Passes no esAlta flag, so cancelling an edit never deletes the article.
            var form = new frmEditarArticulo(contextoUsu, articuloEditar);
            form.MN_WINDOW_ID = windowID;
            return form;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so forms come only from the two factories, and those set MN_WINDOW_ID.
        /// InitializeComponent must run first because the panels subscribed below are created
        /// there.
        /// </summary>
        private frmEditarArticulo(Modelo.Contexto.ContextoUsu contextoUsu, articulos articulo, bool esAlta = false)
        {
            InitializeComponent();
            this.contextoUsu = contextoUsu;
            this.articulo = articulo;
            this.esAlta = esAlta;

            // Uses the products module's icon for this window.
            Icon = IconHelper.BuscarIconoModulo(ModulosControl.PRODUCTOS, false, false); // Icono del programa
           
            // Both data panels report resizes through ParentResizing. That handler recomputes the
            // splitter position and the form's minimum size.
            pnlDatosGenerales.ParentResizing += ParentResizing;
            pnlIndicadores.ParentResizing += ParentResizing;
        }
        #endregion
        #region Métodos Privados

        /// <summary>
        /// Order matters here. OpcionesVisualizacion creates gestorPestanas, which later loading
        /// and saving rely on. ConfigurarVista collapses the tab area before any size is computed.
        /// </summary>
        private void Inicializar()
        {
            inicializado = false;
            OpcionesVisualizacion();
            EtiquetasPestanas();
            ConfigurarEventos();
            ConfigurarVista();
            // When the application option is set, the Guardar and Cancelar buttons move into a top
            // toolbar inside pnlContenido. The helper also receives the bottom panel and the
            // separator.
            if (AppContext.AppContext.BotoneraArriba)
            {
                var listaControles = new List<Control>
                {
                    btnGuardar,
                    btnCancelar
                };
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlContenido, listaControles.ToArray(), pnlBotones, true, this, pnlInferior, pnlSeparador);
            }
        }

        /// <summary>
        /// The manager receives the article id and type, so tab visibility and any custom tabs can
        /// depend on the entity. It raises events that reapply visibility or reload the type
        /// combos.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            gestorPestanas = new GestorPestañas(tabPrincipal, TipoGestorPestaña.ARTICULOS, ModulosControl.PRODUCTOS, (int)Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades.Ninguno, articulo.id, false, false);
            gestorPestanas.tipoEntidad = articulo.tipo;
            gestorPestanas.RecargarPestañas += RecargarPestanas;
            gestorPestanas.RecargarComboTipos += RecargarComboTipos;

            gestorPestanas.AplicarVisualizacion(true, true, articulo.id);
        }

        /// <summary>
        /// Runs from Load after Inicializar. The general and indicator panels each need Inicializar
        /// before CargarDatos.
        /// </summary>
        private void CargarDatos()
        {
            TituloVentana();
            pnlDatosGenerales.Inicializar(contextoUsu, esAlta, CodigoBarrasAlta);
            pnlDatosGenerales.CargarDatos(articulo, true);
            pnlIndicadores.Inicializar(contextoUsu);
            pnlIndicadores.CargarDatos(articulo);
            CargarDatosNotas();
            // This call returns at once, because inicializado becomes true only on the next line.
            // The selected tab is first filled from the Shown handler.
            CargarPestanaSeleccionada();
            inicializado = true;
        }

        /// <summary>
        /// Handler for pnlCuentasArticulo.CambioIva. It passes the new VAT percentage, or null, to
        /// the general-data panel.
        /// </summary>
        private void IvaCambiado(decimal? poriva)
        {
            pnlDatosGenerales.PorIva = poriva;
        }

        /// <summary>
        /// Called on every tab change and from Shown. Proveedores, Documentacion, Tarifas and
        /// MovsStock reload on each visit. Propiedades, OtrosDatos and Contable load once, on first
        /// visit. DatosStock loads once and later only recalculates.
        /// </summary>
        private void CargarPestanaSeleccionada()
        {
            // Tab-change events that fire while the form is being built are ignored here.
            if (!inicializado)
                return;

            pestanasArticulo seleccionada = PestanaSeleccionada;
            switch (seleccionada)
            {
                // The notes tabs have no case because CargarDatosNotas fills all six eagerly at
                // load.
                case pestanasArticulo.Proveedores:
                    pnlPreciosArticulo.CargarDatos(contextoUsu, articulo);
                    break;
                case pestanasArticulo.Documentacion:
                    pnlPestanaDocumentacion.RecargarSiempre = true;
                    pnlPestanaDocumentacion.CargarDatosArticulo(contextoUsu, IdArticulo);
                    break;
                case pestanasArticulo.Propiedades:
                    // The backing field is read first, so the panel is created and loaded only the
                    // first time. Reading the property inside the block is what creates the panel.
                    if (_pnlPestanaPropiedades == null)
                    {
                        // The same panel type serves both Propiedades and OtrosDatos; the
                        // TipoPestaña argument selects which.
                        pnlPestanaPropiedades.Inicializar(contextoUsu.instancia, contextoUsu.numEmpresa, contextoUsu.operador, IdArticulo, articulo,
                             Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Articulo_Propiedades);
                        pnlPestanaPropiedades.CargarDatos();
                    }
                    break;
                case pestanasArticulo.OtrosDatos:
                    if (_pnlPestanaOtrosDatos == null)
                    {
                        pnlPestanaOtrosDatos.Inicializar(contextoUsu.instancia, contextoUsu.numEmpresa, contextoUsu.operador, IdArticulo, articulo,
                             Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Articulo_OtrosDatos);
                        pnlPestanaOtrosDatos.CargarDatos();
                    }
                    break;
                case pestanasArticulo.Tarifas:
                    pnlTarifasArticulo.CargarDatos(contextoUsu, IdArticulo);
                    break;
                case pestanasArticulo.MovsStock:
                    pnlMovimientosStock.CargarDatos(contextoUsu, IdArticulo);
                    break;
                case pestanasArticulo.Contable:
                    // Subscribing inside the first-load block attaches IvaCambiado once. A
                    // repeated subscription would run the handler several times per change.
                    if (_pnlCuentasArticulo == null)
                    {
                        pnlCuentasArticulo.CargarDatos(contextoUsu, articulo);
                        pnlCuentasArticulo.CambioIva += IvaCambiado;
                    }
                    break;
                case pestanasArticulo.DatosStock:
                    // The first visit initializes and loads the panel. Later visits call only
                    // RecalcularStock, keeping what the user entered.
                    if (_pnlDatosStock == null)
                    {
                        pnlDatosStock.Inicializar(contextoUsu);
                        pnlDatosStock.CargarDatos(articulo);
                    }
                    else
                        pnlDatosStock.RecalcularStock();

                    break;
            }

            // Example: a custom tab tagged 100005 gives 100005, which is greater than 100000, so
            // the tab manager selects it. The built-in tabs 0 to 8 and Ninguna (-1) are skipped.
            int ipestanaseleccionda = Convert.ToInt32(seleccionada);
            if (ipestanaseleccionda > Convert.ToInt32(pestanasArticulo.Personalizada))//si es personalizada, tambien la selecciono en el combo
                gestorPestanas.persoPesManager.SeleccionarPestaña(ipestanaseleccionda);
        }

        /// <summary>
        /// A new article has no description yet, so it gets a fixed title. An existing one shows
        /// its description followed by " - Editar".
        /// </summary>
        private void TituloVentana()
        {
            if (esAlta)
                this.Text = "Nuevo Artículo";
            else
                this.Text = string.Format("{0} - Editar", articulo.descripcion);
        }
        #endregion

        #region Notas (Pestaña Notas);
        /// <summary>
        /// Reading the pnlPestanaNotasN properties builds all six notes panels here, whichever tab
        /// is selected.
        /// </summary>
        private void CargarDatosNotas()
        {
            CargarNotas();
            EtiquetarTabsNotas();
        }

        private void CargarNotas()
        {
            // Each notas field of the entity is paired with its own panel. GuardarDatosNotas uses
            // the same pairing in reverse.
            pnlPestanaNotas1.CargarDatos(articulo.notas, false, true);
            pnlPestanaNotas2.CargarDatos(articulo.notas2, false, true);
            pnlPestanaNotas3.CargarDatos(articulo.notas3, false, true);
            pnlPestanaNotas4.CargarDatos(articulo.notas4, false, true);
            pnlPestanaNotas5.CargarDatos(articulo.notas5, false, true);
            pnlPestanaNotas6.CargarDatos(articulo.notas6, false, true);
        }

        /// <summary>
        /// Copies each panel's text back into the entity. Panels that were never edited write back
        /// the text they were loaded with.
        /// </summary>
        private void GuardarDatosNotas()
        {
            articulo.notas = pnlPestanaNotas1.getTextoNotas();
            articulo.notas2 = pnlPestanaNotas2.getTextoNotas();
            articulo.notas3 = pnlPestanaNotas3.getTextoNotas();
            articulo.notas4 = pnlPestanaNotas4.getTextoNotas();
            articulo.notas5 = pnlPestanaNotas5.getTextoNotas();
            articulo.notas6 = pnlPestanaNotas6.getTextoNotas();
        }

        /// <summary>
        /// All six panels share one handler, which uses sender to know which note to open.
        /// </summary>
        private void EventosPestanasNotas()
        {
            pnlPestanaNotas1.Maximizar += MaximizarNota;
            pnlPestanaNotas2.Maximizar += MaximizarNota;
            pnlPestanaNotas3.Maximizar += MaximizarNota;
            pnlPestanaNotas4.Maximizar += MaximizarNota;
            pnlPestanaNotas5.Maximizar += MaximizarNota;
            pnlPestanaNotas6.Maximizar += MaximizarNota;
        }

        /// <summary>
        /// sender must be a pnlPestañaNotas; any other sender makes the cast throw.
        /// </summary>
        private void MaximizarNota(object sender, EventArgs e)
        {
            Comun.Pestañas.pnlPestañaNotas pestana = (Comun.Pestañas.pnlPestañaNotas)sender;

            // The dialog edits a copy of the text. Only DialogResult.OK writes the edited text
            // back into the panel, and Cancel leaves the panel unchanged.
            NotaMaximizada form = new NotaMaximizada(new string[] { pestana.getTextoNotas() }, false, "Notas del Artículo", true, false);
            if (form.ShowDialog() == DialogResult.OK)
                pestana.CargarDatos(form.getTxtNota(), true, false);
        }

        private void EtiquetarTabsNotas()
        {
        }
        #endregion

        #region Método Auxiliares
        /// <summary>
        /// Example: SplitterDistance 345, pnlEtiqueta 35 and pnlBotones 35 give 345 + 35 + 35 + 20
        /// = 435. The form is then resized to exactly that minimum.
        /// </summary>
        private void CalcularAltoMinimo()
        {
            // Width is captured only before initialization ends, so later resizes of the data
            // panels keep that first width.
            if (!inicializado)
                anchoMinimo = this.Width;

            altoMinimo = mnSplitter.SplitterDistance + pnlEtiqueta.Height + pnlBotones.Height + 20;
            this.Size = this.MinimumSize = new Size(anchoMinimo, altoMinimo);

            // Only the first layout centers the window and then lifts it by 100 pixels. Later
            // recalculations do not move it.
            if (!inicializado)
            {
                this.CenterToScreen();
                this.Location = new Point(this.Location.X, this.Location.Y - 100);
            }
        }

        /// <summary>
        /// Shows or hides the bottom tab panel. Fixing Panel1 makes the added height go to the
        /// tabs, not the data area.
        /// </summary>
        private void CambiarTipoVista()
        {
            vistaAvanzada = !vistaAvanzada;
            mnSplitter.FixedPanel = FixedPanel.Panel1;
            mnSplitter.Panel2Collapsed = !vistaAvanzada;
            // Example: with altoMinimo 435 and Height 435, showing the tabs gives max(435, 785) =
            // 785. Hiding them goes back to MinimumSize.Height, which CalcularAltoMinimo set to
            // altoMinimo.
            int newHeight = vistaAvanzada ? Math.Max(this.Height, altoMinimo + 350) : MinimumSize.Height;
            this.Size = new Size(this.Width, newHeight);
        }

        /// <summary>
        /// The Proveedores tab takes its caption from the configured label for the supplier client
        /// type, not the fixed text set in InitializeComponent.
        /// </summary>
        private void EtiquetasPestanas()
        {
            tabProveedores.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Proveedor, true);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Must run after the notes properties can be built; reading them here is what creates the
        /// panels.
        /// </summary>
        private void ConfigurarEventos()
        {
            EventosPestanasNotas();
        }

        /// <summary>
        /// The form opens in basic view: the splitter cannot be dragged and the tab panel is hidden
        /// until "Opciones Avanzadas" is clicked.
        /// </summary>
        private void ConfigurarVista()
        {
            mnSplitter.IsSplitterFixed = true;
            mnSplitter.Panel2Collapsed = true;
            mnSplitter.FixedPanel = FixedPanel.Panel1;
        }
        #endregion

        #region Guardado de datos

        /// <summary>
        /// Called from Shown, after the panel has its data, so focus lands on a control that is
        /// loaded and visible.
        /// </summary>
        private void PosicionarCursor()
        {
            pnlDatosGenerales.PosicionarCursorEnPrimerControlEditable();
        }

        /// <summary>
        /// btnGuardar sets no DialogResult of its own (under Mono setting it closes a modal form at
        /// once, before the save). When saving is refused the window stays open. Only a successful
        /// save closes it, and it closes with OK, so FormClosing keeps a new record.
        /// </summary>
        private async Task GuardarDatos()
        {
            // False only when validation refuses the save. An exception escapes to
            // btnGuardar_Click, and the form stays open.
            bool guardar = await GuardarDatosFicha();
            if (guardar)
            {
                // Setting OK before Close is what stops FormClosing from calling Cancelar.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// A blank description always blocks the save. A non-blank one is then checked against
        /// other articles.
        /// </summary>
        private bool ComprobarDatos()
        {
            if (Cadenas.strVacio(pnlDatosGenerales.ValorCampoFicha(Modelo.Configuracion.VisualizacionArticulo.CamposArticulo.descripcion)))
            {
                MessageBoxHelper.ShowInfo("No se puede dejar la descripción del artículo en blanco");
                return false;
            }
            else
            {
                // Passes the database column name for the lookup and a readable label for the
                // message.
                bool comprobar = ComprobarCampoArticulo(Modelo.Configuracion.VisualizacionArticulo.CamposArticulo.descripcion, "descripcion", "Descripción");
                return comprobar;
            }
        }

        /// <summary>
        /// Returns true when the field is empty, when no similar article is found, or when the user
        /// confirms. It returns false only when the user declines the duplicate warning.
        /// </summary>
        private bool ComprobarCampoArticulo(Modelo.Configuracion.VisualizacionArticulo.CamposArticulo campo, string campoBD, string descripcion)
        {
            // Comprobar que no esté repetido el campo
            string valorCampo = pnlDatosGenerales.ValorCampoFicha(campo);
            // IdArticulo is passed along with the value, so the lookup knows the article being
            // edited.
            if (!Cadenas.strVacio(valorCampo) && ServicioArticulos.ExisteArticuloSimilar(contextoUsu, campoBD, valorCampo, IdArticulo))
                if (!MessageBoxHelper.Confirm($"Ya existe un artículo con el mismo valor de {descripcion}. ¿Deseas continuar?"))
                    return false;
            return true;
        }

        /// <summary>
        /// Guarda los cambios de las pestañas
        /// </summary>
        private async Task<bool> GuardarDatosFicha()
        {
            // Validation runs before any panel writes into articulo, so a refused save leaves the
            // entity untouched.
            if (!ComprobarDatos())
                return false;
           
            // Testing the backing fields saves only the tabs that were opened. Using the
            // properties would create empty panels and save them.
            if (_pnlPestanaPropiedades != null)
                pnlPestanaPropiedades.GuardarDatos();
            if (_pnlPestanaOtrosDatos != null)
                pnlPestanaOtrosDatos.GuardarDatos();
            // This panel writes into articulo before pnlDatosGenerales does. If both set the same
            // property, the general panel's value is the one stored.
            if (_pnlCuentasArticulo != null)
                pnlCuentasArticulo.GuardarDatos(articulo);
            if (_pnlDatosStock != null)
                pnlDatosStock.GuardarDatos();

            // Guardo los valores de los campos de la ficha
            pnlDatosGenerales.GuardarDatos(articulo);

            // Notes are copied last, just before the entity is sent in one update.
            GuardarDatosNotas();

            // Guarda el articulo
            ServicioArticulos.actualizarArticulo(contextoUsu.instancia, contextoUsu.numEmpresa, articulo);
            // Custom tabs are saved after the article update. If that update throws, they are not
            // saved.
            gestorPestanas.persoPesManager.GuardarPestañasPersonalizadas();
            return true;
        }

        /// <summary>
        /// Llamar a esto cuando se cancela
        /// </summary>
        private void Cancelar()
        {
            // Only a new article is deleted, because it was created before the form opened. An
            // edit that is cancelled leaves the stored record as it was.
            if (esAlta)
                ServicioArticulos.eliminarArticulo(contextoUsu.instancia, contextoUsu.numEmpresa, articulo.id);
        }
        #endregion

        #region Eventos del formulario

        /// <summary>
        /// Inicializar must come first: CargarDatos uses gestorPestanas and the settings applied
        /// there.
        /// </summary>
        private void frmEditarArticulo_Load(object sender, EventArgs e)
        {
            Inicializar();
            CargarDatos();
        }

        /// <summary>
        /// inicializado is true by now, so this call fills the selected tab.
        /// </summary>
        private void frmEditarArticulo_Shown(object sender, EventArgs e)
        {
            CargarPestanaSeleccionada();
            PosicionarCursor();
        }

        /// <summary>
        /// Runs on every close, whether from the Cancelar button, Escape (btnCancelar is the
        /// CancelButton) or the window's close box. Any result other than OK takes the cancel path.
        /// </summary>
        private void frmEditarArticulo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                Cancelar();
        }

        /// <summary>
        /// Raised by the tab manager. It reapplies tab visibility without passing the article id
        /// again.
        /// </summary>
        private void RecargarPestanas(object sender, EventArgs args)
        {
            gestorPestanas.AplicarVisualizacion(false, true);
        }
        /// <summary>
        /// Raised by the tab manager when the type lists change, so the general panel's combos are
        /// rebuilt.
        /// </summary>
        private void RecargarComboTipos(object sender, EventArgs args)
        {
            pnlDatosGenerales.RecargarCombos();
        }

        private void ParentResizing(object sender)
        {
            PanelesHeight();
        }

        /// <summary>
        /// Example: panel minimum heights 300 and 200 give heighMinimo = 10 + 300 = 310. The
        /// splitter then sits at 310 + 35 = 345, and CalcularAltoMinimo sizes the form from that.
        /// </summary>
        private void PanelesHeight()
        {
            int margen = 10;
            int heighMinimo = margen + Math.Max(pnlDatosGenerales.MinimumSize.Height, pnlIndicadores.MinimumSize.Height);
            // When the data panel is shorter than needed, both its minimum and maximum are set to
            // the required height. Otherwise only the minimum changes.
            if (heighMinimo > pnlDatos.Height)
            {
                this.pnlDatos.MaximumSize = this.pnlDatos.MinimumSize = new System.Drawing.Size(0, heighMinimo);
            }
            else
                this.pnlDatos.MinimumSize = new Size(0, heighMinimo);
                
            // Keeps the options link below the data panel and the tab area beneath both.
            this.mnSplitter.SplitterDistance = heighMinimo + pnlEtiqueta.Height;

            CalcularAltoMinimo();
        }
        /// <summary>
        /// The application's refresh message calls Refrescar. Every message, this one included,
        /// then goes on to the base handler.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            if (message.Msg == (int)WindowMessageConstants.MN_REFRESCAR)
            {
                Refrescar();
            }
            base.WndProc(ref message);
        }
        #endregion

        #region EventosBotones

        /// <summary>
        /// Opens the configuration menu just below the gear icon, dropping to the left so it stays
        /// within the form's right edge.
        /// </summary>
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            mnuConfiguracionFicha.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.Left);
        }

        /// <summary>
        /// async void event handler. The try/catch is the only place that catches exceptions from
        /// the save, so it shows an error and logs the full exception text.
        /// </summary>
        private async void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                await GuardarDatos();
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar el artículo");
                LogManager.RecordError(ex.ToString());
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so the FormClosing check deletes a new article.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Eventos Menú Contextual
        /// <summary>
        /// The field configuration opens only inside the login callback. The fields are reloaded
        /// from the entity only when that dialog returns OK.
        /// </summary>
        private void confCampos_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(contextoUsu.instancia, contextoUsu.numEmpresa, (object send, LoggedInEventArgs args) =>
            {
                frmConfigCampos formCampos = new frmConfigCampos(IfrmConfig.TipoConfig.Campos, contextoUsu, IdPaneles.COMUN_ARTICULO_FICHA, ServicioClientes.tipoCliente.ninguno,
                                                                       Modelo.Configuracion.VisualizacionArticulo.ObtenerListaNombreCampos(contextoUsu), "", null)
                { OcultarBotonesTodos = true };

                if (formCampos.ShowDialog() == DialogResult.OK)
                    pnlDatosGenerales.CargarDatos(articulo, true);
            }, true, contextoUsu.operador, null);


        }
        /// <summary>
        /// Lets the tab manager change which tabs are visible. It may raise RecargarPestanas in
        /// response.
        /// </summary>
        private void configurarPestanas_Click(object sender, EventArgs e)
        {
            gestorPestanas.AbrirConfiguracionVisibilidad();
        }
        #endregion

        /// <summary>
        /// Fires whenever the selected page changes, including changes made while the tabs are
        /// being set up. Those are dropped by the inicializado guard.
        /// </summary>
        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarPestanaSeleccionada();
        }

        private void lnkOpciones_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CambiarTipoVista();
        }

        private void confIndicadores_Click(object sender, EventArgs e)
        {
        }

        private void tabPrincipal_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void cambiarEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region Pestañas Grid
        /// <summary>
        /// Backing field. A null value means the Proveedores panel has never been shown, so there
        /// is nothing of it to save.
        /// </summary>
        Comun.Articulos.Pestañas.pnlPreciosArticulo _pnlPreciosArticulo = null;
        /// <summary>
        /// Built on first read, added to the Proveedores tab page and docked to fill it. Later
        /// reads return the same instance.
        /// </summary>
        private Comun.Articulos.Pestañas.pnlPreciosArticulo pnlPreciosArticulo
        {
            get
            {
                if (_pnlPreciosArticulo == null)
                {
                    _pnlPreciosArticulo = new Comun.Articulos.Pestañas.pnlPreciosArticulo();

                    tabProveedores.Controls.Add(_pnlPreciosArticulo);
                    _pnlPreciosArticulo.Dock = DockStyle.Fill;
                    _pnlPreciosArticulo.Location = new System.Drawing.Point(0, 0);
                    _pnlPreciosArticulo.filtroBase = "";
                    _pnlPreciosArticulo.filtroRapido = "";
                    _pnlPreciosArticulo.GridRefreshing = false;
                    _pnlPreciosArticulo.GridStandardTab = true;
                    _pnlPreciosArticulo.HabilitarEdicion = false;
                    _pnlPreciosArticulo.Name = "pnlPreciosArticulo";
                    _pnlPreciosArticulo.Size = new System.Drawing.Size(784, 347);
                    _pnlPreciosArticulo.TabIndex = 0;
                }
                return _pnlPreciosArticulo;
            }
        }

        #region Pestañas Notas
        /// <summary>
        /// Backing field for the first notes panel. All six notes panels follow this same lazy
        /// pattern.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestanaNotas1 = null;
        /// <summary>
        /// Built when CargarNotas first reads it, so it exists from load onward. It fills the first
        /// notes tab, with printing on and archiving off.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestanaNotas1
        {
            get
            {
                if (_pnlPestanaNotas1 == null)
                {
                    _pnlPestanaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas1.Controls.Add(_pnlPestanaNotas1);
                    _pnlPestanaNotas1.Dock = DockStyle.Fill;
                    _pnlPestanaNotas1.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaNotas1.mostrarBtnArchivar = false;
                    _pnlPestanaNotas1.mostrarBtnImprimir = true;
                    _pnlPestanaNotas1.Name = "pnlPestanaNotas1";
                    _pnlPestanaNotas1.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaNotas1.TabIndex = 50;
                    _pnlPestanaNotas1.TituloNotasMaximizda = "";
                }
                return _pnlPestanaNotas1;
            }
        }
        /// <summary>
        /// Backing field for the second notes panel, filled on first read.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestanaNotas2 = null;
        /// <summary>
        /// Same setup as the first notes panel, placed on the second notes tab and bound to the
        /// notas2 field.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestanaNotas2
        {
            get
            {
                if (_pnlPestanaNotas2 == null)
                {
                    _pnlPestanaNotas2 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas2.Controls.Add(_pnlPestanaNotas2);
                    _pnlPestanaNotas2.Dock = DockStyle.Fill;
                    _pnlPestanaNotas2.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaNotas2.mostrarBtnArchivar = false;
                    _pnlPestanaNotas2.mostrarBtnImprimir = true;
                    _pnlPestanaNotas2.Name = "pnlPestanaNotas2";
                    _pnlPestanaNotas2.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaNotas2.TabIndex = 51;
                    _pnlPestanaNotas2.TituloNotasMaximizda = "";
                }
                return _pnlPestanaNotas2;
            }
        }
        /// <summary>
        /// Backing field for the third notes panel, filled on first read.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestanaNotas3 = null;
        /// <summary>
        /// Same setup as the first notes panel, placed on the third notes tab and bound to notas3.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestanaNotas3
        {
            get
            {
                if (_pnlPestanaNotas3 == null)
                {
                    _pnlPestanaNotas3 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas3.Controls.Add(_pnlPestanaNotas3);
                    _pnlPestanaNotas3.Dock = DockStyle.Fill;
                    _pnlPestanaNotas3.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaNotas3.mostrarBtnArchivar = false;
                    _pnlPestanaNotas3.mostrarBtnImprimir = true;
                    _pnlPestanaNotas3.Name = "pnlPestanaNotas3";
                    _pnlPestanaNotas3.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaNotas3.TabIndex = 51;
                    _pnlPestanaNotas3.TituloNotasMaximizda = "";
                }
                return _pnlPestanaNotas3;
            }
        }
        /// <summary>
        /// Backing field for the fourth notes panel, filled on first read.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestanaNotas4 = null;
        /// <summary>
        /// Same setup as the first notes panel, placed on the fourth notes tab and bound to notas4.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestanaNotas4
        {
            get
            {
                if (_pnlPestanaNotas4 == null)
                {
                    _pnlPestanaNotas4 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas4.Controls.Add(_pnlPestanaNotas4);
                    _pnlPestanaNotas4.Dock = DockStyle.Fill;
                    _pnlPestanaNotas4.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaNotas4.mostrarBtnArchivar = false;
                    _pnlPestanaNotas4.mostrarBtnImprimir = true;
                    _pnlPestanaNotas4.Name = "pnlPestanaNotas4";
                    _pnlPestanaNotas4.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaNotas4.TabIndex = 51;
                    _pnlPestanaNotas4.TituloNotasMaximizda = "";
                }
                return _pnlPestanaNotas4;
            }
        }
        /// <summary>
        /// Backing field for the fifth notes panel, filled on first read.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestanaNotas5 = null;
        /// <summary>
        /// Same setup as the first notes panel, placed on the fifth notes tab and bound to notas5.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestanaNotas5
        {
            get
            {
                if (_pnlPestanaNotas5 == null)
                {
                    _pnlPestanaNotas5 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas5.Controls.Add(_pnlPestanaNotas5);
                    _pnlPestanaNotas5.Dock = DockStyle.Fill;
                    _pnlPestanaNotas5.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaNotas5.mostrarBtnArchivar = false;
                    _pnlPestanaNotas5.mostrarBtnImprimir = true;
                    _pnlPestanaNotas5.Name = "pnlPestanaNotas5";
                    _pnlPestanaNotas5.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaNotas5.TabIndex = 51;
                    _pnlPestanaNotas5.TituloNotasMaximizda = "";
                }
                return _pnlPestanaNotas5;
            }
        }
        /// <summary>
        /// Backing field for the sixth notes panel, filled on first read.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestanaNotas6 = null;
        /// <summary>
        /// Same setup as the first notes panel, placed on the sixth notes tab and bound to notas6.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestanaNotas6
        {
            get
            {
                if (_pnlPestanaNotas6 == null)
                {
                    _pnlPestanaNotas6 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas6.Controls.Add(_pnlPestanaNotas6);
                    _pnlPestanaNotas6.Dock = DockStyle.Fill;
                    _pnlPestanaNotas6.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaNotas6.mostrarBtnArchivar = false;
                    _pnlPestanaNotas6.mostrarBtnImprimir = true;
                    _pnlPestanaNotas6.Name = "pnlPestanaNotas6";
                    _pnlPestanaNotas6.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaNotas6.TabIndex = 51;
                    _pnlPestanaNotas6.TituloNotasMaximizda = "";
                }
                return _pnlPestanaNotas6;
            }
        }
        #endregion

        #region Pestaña Documentación
        /// <summary>
        /// Null until the attachments tab is first opened.
        /// </summary>
        Comun.Expedientes.Pestañas.pnlPestañaDocumentacion _pnlPestanaDocumentacion = null;
        /// <summary>
        /// Built on first read and placed on the Adjuntos tab. The form is passed as Padre, and the
        /// panel uses a button-triggered, static filter.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestanaDocumentacion
        {
            get
            {
                if (_pnlPestanaDocumentacion == null)
                {
                    _pnlPestanaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
                    this.tabAdjuntos.Controls.Add(_pnlPestanaDocumentacion);
                    _pnlPestanaDocumentacion.BackColor = System.Drawing.Color.White;
                    _pnlPestanaDocumentacion.Dock = DockStyle.Fill;
                    _pnlPestanaDocumentacion.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaDocumentacion.Name = "pnlPestanaDocumentacion";
                    _pnlPestanaDocumentacion.Padre = this;
                    _pnlPestanaDocumentacion.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaDocumentacion.TabIndex = 0;
                    _pnlPestanaDocumentacion.FiltroEstatico = true;
                }

                return _pnlPestanaDocumentacion;
            }
        }
        #endregion

        #region Pestaña Propiedades/Otros datos
        /// <summary>
        /// Only a non-null value makes GuardarDatosFicha save the Propiedades tab.
        /// </summary>
        Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos _pnlPestanaPropiedades = null;
        /// <summary>
        /// Every entity reference starts as null, and the article is supplied later through
        /// Inicializar in CargarPestanaSeleccionada.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestanaPropiedades
        {
            get
            {
                if (_pnlPestanaPropiedades == null)
                {
                    _pnlPestanaPropiedades = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
                    this.tabPropiedades.Controls.Add(_pnlPestanaPropiedades);
                    _pnlPestanaPropiedades.articulo = null;
                    _pnlPestanaPropiedades.asegurado = null;
                    _pnlPestanaPropiedades.AutoScroll = true;
                    _pnlPestanaPropiedades.cliente = null;
                    _pnlPestanaPropiedades.configuracion = null;
                    _pnlPestanaPropiedades.contacto = null;
                    _pnlPestanaPropiedades.contrario = null;
                    _pnlPestanaPropiedades.Dock = DockStyle.Fill;
                    _pnlPestanaPropiedades.expediente = null;
                    _pnlPestanaPropiedades.factRecibida = null;
                    _pnlPestanaPropiedades.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaPropiedades.Name = "pnlPestanaPropiedades";
                    _pnlPestanaPropiedades.noMostrarNada = false;
                    _pnlPestanaPropiedades.Padding = new Padding(3);
                    _pnlPestanaPropiedades.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaPropiedades.TabIndex = 160;
                    _pnlPestanaPropiedades.tipoexpediente = null;
                }

                return _pnlPestanaPropiedades;
            }
        }
        /// <summary>
        /// Only a non-null value makes GuardarDatosFicha save the OtrosDatos tab.
        /// </summary>
        Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos _pnlPestanaOtrosDatos = null;
        /// <summary>
        /// Same panel type and setup as Propiedades, placed on the OtrosDatos tab. The TipoPestaña
        /// argument passed at load tells the two apart.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestanaOtrosDatos
        {
            get
            {
                if (_pnlPestanaOtrosDatos == null)
                {
                    _pnlPestanaOtrosDatos = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
                    this.tabOtrosDatos.Controls.Add(_pnlPestanaOtrosDatos);
                    _pnlPestanaOtrosDatos.articulo = null;
                    _pnlPestanaOtrosDatos.asegurado = null;
                    _pnlPestanaOtrosDatos.AutoScroll = true;
                    _pnlPestanaOtrosDatos.cliente = null;
                    _pnlPestanaOtrosDatos.configuracion = null;
                    _pnlPestanaOtrosDatos.contacto = null;
                    _pnlPestanaOtrosDatos.contrario = null;
                    _pnlPestanaOtrosDatos.Dock = DockStyle.Fill;
                    _pnlPestanaOtrosDatos.expediente = null;
                    _pnlPestanaOtrosDatos.factRecibida = null;
                    _pnlPestanaOtrosDatos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaOtrosDatos.Name = "pnlPestanaOtrosDatos";
                    _pnlPestanaOtrosDatos.noMostrarNada = false;
                    _pnlPestanaOtrosDatos.Padding = new Padding(3);
                    _pnlPestanaOtrosDatos.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaOtrosDatos.TabIndex = 160;
                    _pnlPestanaOtrosDatos.tipoexpediente = null;
                }

                return _pnlPestanaOtrosDatos;
            }
        }
        #endregion

        #region Pestaña Tarifas
        /// <summary>
        /// Null until the Tarifas tab is first opened.
        /// </summary>
        Comun.Articulos.Pestañas.pnlTarifasArticulo _pnlTarifasArticulo = null;
        /// <summary>
        /// Built on first read and placed on the Tarifas tab with editing disabled and empty
        /// filters. Each visit reloads it by id.
        /// </summary>
        private Comun.Articulos.Pestañas.pnlTarifasArticulo pnlTarifasArticulo
        {
            get
            {
                if (_pnlTarifasArticulo == null)
                {
                    _pnlTarifasArticulo = new Comun.Articulos.Pestañas.pnlTarifasArticulo();

                    tabTarifas.Controls.Add(_pnlTarifasArticulo);
                    _pnlTarifasArticulo.Dock = DockStyle.Fill;
                    _pnlTarifasArticulo.Location = new System.Drawing.Point(0, 0);
                    _pnlTarifasArticulo.filtroBase = "";
                    _pnlTarifasArticulo.filtroRapido = "";
                    _pnlTarifasArticulo.GridRefreshing = false;
                    _pnlTarifasArticulo.GridStandardTab = true;
                    _pnlTarifasArticulo.HabilitarEdicion = false;
                    _pnlTarifasArticulo.Name = "pnlTarifasArticulo";
                    _pnlTarifasArticulo.Size = new System.Drawing.Size(784, 347);
                    _pnlTarifasArticulo.TabIndex = 0;
                }
                return _pnlTarifasArticulo;
            }
        }
        #endregion

        #region Pestaña Movimientos Stock
        /// <summary>
        /// Null until the stock movements tab is first opened.
        /// </summary>
        Comun.Articulos.Pestañas.pnlMovimientosStock _pnlMovimientosStock = null;
        /// <summary>
        /// Built on first read and placed on the Movimientos Stock tab with editing disabled. Each
        /// visit reloads it by id.
        /// </summary>
        private Comun.Articulos.Pestañas.pnlMovimientosStock pnlMovimientosStock
        {
            get
            {
                if (_pnlMovimientosStock == null)
                {
                    _pnlMovimientosStock = new Comun.Articulos.Pestañas.pnlMovimientosStock();

                    tabMovStock.Controls.Add(_pnlMovimientosStock);
                    _pnlMovimientosStock.Dock = DockStyle.Fill;
                    _pnlMovimientosStock.Location = new System.Drawing.Point(0, 0);
                    _pnlMovimientosStock.filtroBase = "";
                    _pnlMovimientosStock.filtroRapido = "";
                    _pnlMovimientosStock.GridRefreshing = false;
                    _pnlMovimientosStock.GridStandardTab = true;
                    _pnlMovimientosStock.HabilitarEdicion = false;
                    _pnlMovimientosStock.Name = "pnlMovimientosStock";
                    _pnlMovimientosStock.Size = new System.Drawing.Size(784, 347);
                    _pnlMovimientosStock.TabIndex = 0;
                }
                return _pnlMovimientosStock;
            }
        }
        #endregion

        /// <summary>
        /// A non-null value means the accounts tab has been loaded and CambioIva is already
        /// subscribed. Saving depends on the same check.
        /// </summary>
        Comun.Articulos.Pestañas.pnlCuentasArticulo _pnlCuentasArticulo = null;
        /// <summary>
        /// Built on first read and docked into the Cuentas tab. Data and the VAT handler are
        /// attached by CargarPestanaSeleccionada.
        /// </summary>
        private Comun.Articulos.Pestañas.pnlCuentasArticulo pnlCuentasArticulo
        {
            get
            {
                if (_pnlCuentasArticulo == null)
                {
                    _pnlCuentasArticulo = new Comun.Articulos.Pestañas.pnlCuentasArticulo();
                    this.tabCuentasArt.Controls.Add(_pnlCuentasArticulo);
                    _pnlCuentasArticulo.Dock = DockStyle.Fill;
                    _pnlCuentasArticulo.Location = new System.Drawing.Point(0, 0);
                    _pnlCuentasArticulo.Name = "pnlCuentasArticulo";
                    _pnlCuentasArticulo.Size = new System.Drawing.Size(784, 347);
                    _pnlCuentasArticulo.TabIndex = 0;
                }
                return _pnlCuentasArticulo;
            }
        }
        /// <summary>
        /// Null until the stock data tab is first opened. After that, revisits only call
        /// RecalcularStock and saving includes this panel.
        /// </summary>
        Comun.Articulos.Pestañas.pnlDatosStock _pnlDatosStock = null;
        /// <summary>
        /// Built on first read and docked into the Stock tab. It is initialized with the user
        /// context before the article is loaded into it.
        /// </summary>
        private Comun.Articulos.Pestañas.pnlDatosStock pnlDatosStock
        {
            get
            {
                if (_pnlDatosStock == null)
                {
                    _pnlDatosStock = new Comun.Articulos.Pestañas.pnlDatosStock();
                    this.tabDatosStock.Controls.Add(_pnlDatosStock);
                    _pnlDatosStock.Dock = DockStyle.Fill;
                    _pnlDatosStock.Location = new System.Drawing.Point(0, 0);
                    _pnlDatosStock.Name = "pnlDatosStock";
                    _pnlDatosStock.Size = new System.Drawing.Size(784, 347);
                    _pnlDatosStock.TabIndex = 0;
                }
                return _pnlDatosStock;
            }
        }
        #endregion

        /// <summary>
        /// Part of the IRefrescable contract; WndProc calls it when the refresh message arrives.
        /// </summary>
        public void Refrescar()
        {

        }
    }
}
