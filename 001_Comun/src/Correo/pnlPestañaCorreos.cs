/*
 * Shows the emails linked either to a client code or to a number-and-year pair, and lets the user
 * create an email (with or without a template), delete one, filter the list and open the document
 * manager. One of the two Inicializar overloads stores the keys and runs AuxInicializar, which
 * prepares the grid and the filter panel and then loads the table from ServicioCorreo. The image
 * buttons, the text buttons and the context menu all route to the same click handlers. Those
 * handlers choose the client or the number-and-year branch from whichever nullable key is set.
 * Filter changes only narrow the loaded table's DefaultView, while a deletion reloads from the
 * service.
 */
using Comun.Auxiliar;
using static Comun.pnlFiltro;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Servicios.ServicioComun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.Correo
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaCorreos : UserControl
    {
        /// <summary>
        /// Root key for all saved state of this control: the grid's column layout, the filter panel
        /// under "\Buscador" and the panel visibility under "\panelFiltro". For example, the filter
        /// panel uses "Comun\Clientes\gridCorreos\Buscador".
        /// </summary>
        private const string CLAVE_REGISTRO = "Comun\\Clientes\\gridCorreos";
        private const string PANEL_FILTRO = "panelFiltro";
        private const string C_PANEL_FILTRO = "filtroVisible";
        /// <summary>
        /// These four values are copied from AppContext when the control is constructed and are not
        /// read again later.
        /// </summary>
        private string instancia = AppContext.AppContext.instancia;
        private int numEmpresa = AppContext.AppContext.numEmpresa;
        private Modelo.Entidades.config configuracion = AppContext.AppContext.configuracion;
        private Modelo.Entidades.Operador operador = AppContext.AppContext.operador;
        /// <summary>
        /// Replaced by each CargarDatos call that finds a key set, and shared with the grid through
        /// gridViewCorreo.Tabla.
        /// </summary>
        private System.Data.DataTable tabla;
        private Disenho.EstiloBotones _estiloBotonesGrid = Disenho.EstiloBotones.SoloImagen;
        private bool _mostrarBotones = true;
        private bool _mostrarBotonesGrid = true;
        /// <summary>
        /// The setter returns early on an equal value, so while this stays BotonFiltrar the
        /// visibility comes from the designer: filter panel hidden and both Buscar buttons shown.
        /// </summary>
        private MNElementList.EMostrarFiltros _MostrarFiltros = MNElementList.EMostrarFiltros.BotonFiltrar;
        private bool rejillaInicializada = false;
        /// <summary>
        /// If icodcli is set, client mode is used. Otherwise inumexp and iyear are used, and only
        /// when both have a value.
        /// </summary>
        private int? icodcli;
        private int? inumexp;
        private int? iyear;

        private IContainer components = null;
        private MNPanel pnlBotonera;
        private MNPanel pnlGridCorreos;
        private FlowLayoutPanel pnlBotonesGrid;
        private DaltaVia_WinForms btnAltaCorreo;
        private DaltaVia_WinForms btnAltaPlantillaCorreo;
        private DaltaVia_WinForms btnBajaCorreo;
        private Comun.Correo.PanelGrid.GarraNixCorreo gridViewCorreo;
        /// <summary>
        /// Icon-only copies of the text buttons in pnlBotonesGrid. Each "2" button is wired to the
        /// same handler as its text twin.
        /// </summary>
        private FlowLayoutPanel pnlBotonesGridImagen;
        protected DaltaVia_WinForms btnAltaCorreo2;
        protected DaltaVia_WinForms btnAltaPlantillaCorreo2;
        protected DaltaVia_WinForms btnBajaCorreo2;
        private ToolTip toolTip1;
        private MNPanel pnlFiltros;
        private Comun.pnlFiltro pnlFiltro;
        private DaltaVia_WinForms btnFiltrar2;
        private DaltaVia_WinForms btnFiltrar;
        protected DaltaVia_WinForms btnDocManager2;
        private DaltaVia_WinForms btnDocManager;
        /// <summary>
        /// Not assigned as the grid's ContextMenuStrip. gridViewCorreo_MouseClick opens it by hand
        /// so the items can be enabled first.
        /// </summary>
        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuBuscar;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuAltaPlantilla;
        private ToolStripMenuItem mnuBaja;
        private ToolStripSeparator toolStripSeparator1;

        [DefaultValue(Disenho.EstiloBotones.SoloImagen)]
        public Disenho.EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value == _estiloBotonesGrid) return;
                _estiloBotonesGrid = value;
                // Re-applies the current visibility so the panel that matches the new style is the
                // one shown.
                MostrarBotonesGrid = _mostrarBotonesGrid;
            }
        }

        /// <summary>
        /// Hides or shows the whole right-hand strip, independent of MostrarBotonesGrid, which only
        /// chooses which inner panel is shown.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarBotones
        {
            get { return _mostrarBotones; }
            set
            {
                // There is no equality check here, so every assignment reapplies the visibility.
                pnlBotonera.Visible = value;
                _mostrarBotones = value;
            }
        }

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Exactly one of the two button panels can be visible. Any style other than
                // SoloImagen uses the text panel.
                switch (_estiloBotonesGrid)
                {
                    case Disenho.EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    // For example, with SoloTexto and value true the text panel is shown and the
                    // image panel is hidden.
                    case Disenho.EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        [DefaultValue(MNElementList.EMostrarFiltros.BotonFiltrar)]
        public MNElementList.EMostrarFiltros MostrarFiltros
        {
            get { return _MostrarFiltros; }
            set
            {
                // Setting the same value again does not re-apply visibility to the panels.
                if (value == _MostrarFiltros) return;
                _MostrarFiltros = value;
                switch (_MostrarFiltros)
                {
                    // Siempre leaves btnFiltrar and btnFiltrar2 as they were. Only Nunca and
                    // BotonFiltrar change the buttons.
                    case MNElementList.EMostrarFiltros.Siempre:
                        pnlFiltros.Visible = true;
                        break;
                    case MNElementList.EMostrarFiltros.Nunca:
                        pnlFiltros.Visible = false;
                        btnFiltrar.Visible = btnFiltrar2.Visible = false;
                        break;
                    case MNElementList.EMostrarFiltros.BotonFiltrar:
                        pnlFiltros.Visible = false;
                        btnFiltrar.Visible = btnFiltrar2.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds only the designer controls. No data is loaded until one of the Inicializar
        /// overloads runs.
        /// </summary>
        public pnlPestañaCorreos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Client mode. Because icodcli is checked first everywhere, calling this after the other
        /// overload switches the control to client mode.
        /// </summary>
        public void Inicializar(int icodcli)
        {
            this.icodcli = icodcli;
            AuxInicializar();
        }

        /// <summary>
        /// Number-and-year mode. This overload does not clear icodcli, so it has no effect on which
        /// branch runs if a client was set before.
        /// </summary>
        public void Inicializar(int inumexp, int iyear)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            AuxInicializar();
        }

        /// <summary>
        /// Order matters: the grid is built first, the filter panel must load its saved selection
        /// before CargarDatos reads FiltroSeleccionado, and the row filter clear inside
        /// VisibilidadPanelFiltro does nothing yet because tabla is still null.
        /// </summary>
        private void AuxInicializar()
        {
            ModificarRejilla();
            InicializarPanelFiltro();
            VisibilidadPanelFiltro();
            // In image style the designer width of the image panel (40) becomes the strip width.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
            CargarDatos();
        }

        private void ModificarRejilla()
        {
            // Guard so a second Inicializar call does not rebuild the grid or subscribe
            // onPintarColumna twice.
            if (rejillaInicializada) return;
            // Set before CrearRejilla runs, replacing the designer's key and turning column
            // customisation from Ninguna to Guardar.
            gridViewCorreo.ClaveRegistro = CLAVE_REGISTRO;
            gridViewCorreo.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Guardar;
            gridViewCorreo.CrearRejilla();
            gridViewCorreo.EsPestanaCorreo = true;

            DataGridViewColumn columna = (DataGridViewColumn)gridViewCorreo.Columns["imagenLeido"];
            // Empty cells in this column draw nothing instead of the grid's default null image.
            // Unlike imagenLeido, carpeta and envRec are not null-checked, so CrearRejilla must
            // create them.
            if (columna != null) columna.DefaultCellStyle.NullValue = null;
            gridViewCorreo.Columns["carpeta"].Visible = false;
            gridViewCorreo.Columns["envRec"].Visible = false;

            AuxGrids.DoubleBuffered(gridViewCorreo, true);
            // Overrides the single selection set in the designer.
            gridViewCorreo.MultiSelect = true;

            gridViewCorreo.TextoSinResultados = "No hay Correos";
            gridViewCorreo.TamañoFuente = 8;
            gridViewCorreo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridViewCorreo.TipoGrid = GarraNix.ETipoGrid.Definida;
            // The grid raises PintarColumna with a row and a column name. onPintarColumna fills
            // the hidden envRec cell from the row's ruta value.
            gridViewCorreo.PintarColumna += new Comun.Correo.PanelGrid.GarraNixCorreo.OnPaintColumnaHandler(this.onPintarColumna);
            rejillaInicializada = true;
        }

        /// <summary>
        /// In image style the width comes from the image panel. In text style the text panel is
        /// moved to the left edge (the designer places it at 50) and the strip takes its width.
        /// When the vertical scrollbar shows, 18 pixels are added to make room for it.
        /// </summary>
        public static void AjustarPanelBotones(Disenho.EstiloBotones estilo, Panel pnlBotonera, Panel pnlBotonesGrid, int width)
        {
            if (estilo == Disenho.EstiloBotones.SoloImagen) pnlBotonera.Width = width;
            else
            {
                pnlBotonesGrid.Left = 0;
                pnlBotonera.Width = pnlBotonesGrid.Width;
            }
            if (pnlBotonera.VerticalScroll.Visible) pnlBotonera.Width += 18;
        }

        private void InicializarPanelFiltro()
        {
            List<FiltroDataTable> filtroBuscar = new List<FiltroDataTable>();
            // Name of the table column that the panel's date range is compared against.
            string filtroFechaCampo = "fecha";
            OpcionesGuardarRegistro opcionesGuardarRegistro = new OpcionesGuardarRegistro
            {
                GuardarTextoBusqueda = false,
                GuardarFiltroPrincipalPorComboBox = false
            };
            List<string> campoTodos = new List<string> { "remitente", "Destinatario", "asunto" };
            filtroBuscar.Add(new FiltroDataTable("De", "remitente"));
            filtroBuscar.Add(new FiltroDataTable("Para", "Destinatario"));
            filtroBuscar.Add(new FiltroDataTable("Asunto", "asunto"));
            filtroBuscar.Add(new FiltroDataTable("Todos", campoTodos));
            // Keys are of type object because the "all" entry is string.Empty while the other
            // entries are ints compared against the column.
            Dictionary<object, string> filtroRespuesta = new Dictionary<object, string>
            {
                { string.Empty, "Todos" },
                { 16, "Respondido" },
                { 0, "Sin Responder" }
            };
            // Each quick filter keeps its saved choice under its own registry subkey.
            FiltroDataTable filtroRespondido = new FiltroDataTable("Respuesta", "respondido", filtroRespuesta, ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox) { SubclaveRegistro = "-Respondido" };
            filtroBuscar.Add(filtroRespondido);
            Dictionary<object, string> filtroInterno = new Dictionary<object, string>
            {
                { string.Empty, "Todos" },
                { 0, "Correo" },
                { 1, "Mensaje Interno" }
            };
            // Splits the list by the interno column: 0 for ordinary emails, 1 for internal
            // messages, and the empty key for no restriction.
            FiltroDataTable filtroOrigen = new FiltroDataTable("Tipo", "interno", filtroInterno, ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox) { SubclaveRegistro = "-Origen" };
            filtroBuscar.Add(filtroOrigen);
            pnlFiltro.FiltrosBuscar = filtroBuscar;
            pnlFiltro.FiltroFechaCampo = filtroFechaCampo;
            // Subscribed before CargarFiltroRegistro, so any change raised while the saved state
            // is restored reaches AplicarFiltro. While tabla is still null that call does nothing.
            pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            pnlFiltro.ClaveRegistro = string.Format("{0}\\Buscador", CLAVE_REGISTRO);
            // Runs after the filters and the date column are assigned, so the saved state maps
            // onto them. Search text and the main combo choice are not restored.
            pnlFiltro.CargarFiltroRegistro(opcionesGuardarRegistro);
        }

        /// <summary>
        /// Reads the saved visibility by default; with esLectura false it stores the given value
        /// instead. Nunca leaves everything untouched, and Siempre ignores the registry. Hiding the
        /// panel clears the row filter so criteria the user can no longer see stop narrowing the
        /// list.
        /// </summary>
        private void VisibilidadPanelFiltro(bool esLectura = true, bool visible = false)
        {
            if (MostrarFiltros == MNElementList.EMostrarFiltros.Nunca) return;
            if (MostrarFiltros == MNElementList.EMostrarFiltros.Siempre) visible = true;
            else
            {
                // For example, this builds "Comun\Clientes\gridCorreos\panelFiltro", and the flag
                // is stored under the value name "filtroVisible".
                string clave = string.Format("{0}\\{1}", CLAVE_REGISTRO, PANEL_FILTRO);
                if (!esLectura) Modelo.Configuracion.Registro.modificarClave(clave, C_PANEL_FILTRO, visible);
                else visible = Modelo.Configuracion.Registro.leerBool(clave, C_PANEL_FILTRO);
            }
            pnlFiltros.Visible = visible;
            // Keeps the Buscar menu item's check mark in step with the panel. It is not updated
            // when MostrarFiltros changes the panel directly.
            mnuBuscar.Checked = pnlFiltros.Visible;
            if (visible) pnlFiltro.SetFocus();
            else AplicarFiltro(string.Empty);
        }

        /// <summary>
        /// Null until CargarDatos has loaded a table. The filter applies to DefaultView in place,
        /// so the grid rows change without a reload.
        /// </summary>
        private void AplicarFiltro(string filtro)
        {
            if (tabla == null) return;
            // An empty string removes any row filter and shows every loaded row.
            tabla.DefaultView.RowFilter = filtro;
        }

        private void CargarDatos()
        {
            // icodcli is never cleared, so once a client has been set it wins over inumexp/iyear
            // here and in every handler below. If neither is set, tabla keeps its previous value,
            // which is null on the first load.
            if (icodcli.HasValue) tabla = ServicioCorreo.ObtenerCorreosAsociadosACliente(instancia, numEmpresa, icodcli.Value);
            else if (inumexp.HasValue && iyear.HasValue) tabla = ServicioCorreo.ObtenerCorreosAsociadosExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value);
            gridViewCorreo.Tabla = tabla;
            // Tabla is assigned before the current filter is applied to it.
            gridViewCorreo.FiltrarYAsignarDataSource(tabla, pnlFiltro.FiltroSeleccionado);
        }

        /// <summary>
        /// A double click on any cell's content opens the message through the grid. The arguments
        /// do not include the clicked row or column.
        /// </summary>
        private void gridViewCorreo_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            gridViewCorreo.AbrirMensaje(numEmpresa, operador, 0);
        }

        /// <summary>
        /// If no key is set, nothing happens. Unlike the delete handler, this does not reload the
        /// list afterwards.
        /// </summary>
        private void btnAltaCorreo_Click(object sender, EventArgs e)
        {
            if (icodcli.HasValue) gridViewCorreo.EnviarCorreo(instancia, numEmpresa, operador, configuracion, icodcli.Value);
            else if (inumexp.HasValue && iyear.HasValue) gridViewCorreo.EnviarCorreo(instancia, numEmpresa, operador, configuracion, inumexp.Value, iyear.Value);
        }

        /// <summary>
        /// Passes the module value that matches the mode, modifcli for a client or modifexp for
        /// number-and-year, together with the matching keys.
        /// </summary>
        private void btnAltaplantillaCorreo_Click(object sender, EventArgs e)
        {
            if (icodcli.HasValue) gridViewCorreo.CorreoConPlantilla(instancia, numEmpresa, operador, configuracion, Modelo.Gestor.ModulosControl.modifcli, icodcli.Value);
            else if (inumexp.HasValue && iyear.HasValue) gridViewCorreo.CorreoConPlantilla(instancia, numEmpresa, operador, configuracion, Modelo.Gestor.ModulosControl.modifexp, inumexp.Value, iyear.Value);
        }

        private void btnBajaCorreo_Click(object sender, EventArgs e)
        {
            gridViewCorreo.BajaCorreo(instancia);
            // Reloads from the service so the grid reflects the deletion.
            CargarDatos();
        }

        private void btnDocManager_Click(object sender, EventArgs e)
        {
            // NumEmpresa and FiltroInicialCorreos are always set. Inumexp, and Iyear in
            // number-and-year mode, are filled from whichever key is active.
            EnviarDatos.ParametrosDocManager parametros = new EnviarDatos.ParametrosDocManager();
            parametros.NumEmpresa = numEmpresa;
            if (icodcli.HasValue)
            {
                parametros.Inumexp = icodcli.Value;
            }
            else if (inumexp.HasValue && iyear.HasValue)
            {
                parametros.Inumexp = inumexp.Value;
                parametros.Iyear = iyear.Value;
            }
            parametros.FiltroInicialCorreos = true;
            EnviarDatos.AbrirDocManager(operador, parametros);
        }

        /// <summary>
        /// Shared by btnFiltrar, btnFiltrar2 and the Buscar menu item. Under Nunca,
        /// VisibilidadPanelFiltro returns at once, so the toggle changes nothing.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // Toggles the panel and saves the new state for the next load.
            VisibilidadPanelFiltro(false, !pnlFiltros.Visible);
            // Showing or hiding the filter panel can change whether the button strip scrolls, so
            // its width is recalculated.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void gridViewCorreo_MouseClick(object sender, MouseEventArgs e)
        {
            // Left clicks are ignored. The menu opens at the screen position of the cursor, not at
            // a point relative to the grid.
            if (e.Button == MouseButtons.Right)
            {
                // The create and delete items are enabled only when rows are selected. Buscar is
                // always available.
                bool activado = (gridViewCorreo.SelectedRows.Count > 0);
                mnuAlta.Enabled = activado;
                mnuAltaPlantilla.Enabled = activado;
                mnuBaja.Enabled = activado;
                menuContextual.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Reads the panel's current FiltroSeleccionado instead of anything in args, so the row
        /// filter always matches the panel's full state.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            AplicarFiltro(pnlFiltro.FiltroSeleccionado);
        }

        /// <summary>
        /// The grid calls this handler with each row and column name. Only envRec is handled, and
        /// any other column name falls through the switch unchanged.
        /// </summary>
        private void onPintarColumna(object fila, string nombreColumna)
        {
            if (fila == null) return;
            // An object that is not a DataGridViewRow throws InvalidCastException here, before the
            // null-conditional checks below are reached.
            DataGridViewRow row = (DataGridViewRow)fila;
            DataGridViewCell cell = row?.Cells[nombreColumna];
            if (cell != null)
            {
                // string.Concat turns a null value into "", so rows without a path keep their
                // envRec cell unchanged.
                string ruta = string.Concat(row?.Cells["ruta"]?.Value);
                switch (nombreColumna)
                {
                    case "envRec":
                        // For example, a row with a non-blank ruta for which esEnviado returns
                        // true shows "Enviado", and false shows "Recibido".
                        if (!string.IsNullOrWhiteSpace(ruta)) cell.Value = ServicioCorreo.esEnviado(ruta) ? "Enviado" : "Recibido";
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1 and menuContextual, which were created with it. Child
            // controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the filter strip is docked at the top and starts hidden, the button
        /// strip is docked on the right with the image panel shown and the text panel hidden, and
        /// the grid fills the rest. ModificarRejilla later overrides the grid's ClaveRegistro,
        /// ColumnasPersonalizables and MultiSelect set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPestañaCorreos));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAltaCorreo2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaPlantillaCorreo2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajaCorreo2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDocManager2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGridCorreos = new Controles.IxraLix.MNPanel();
            this.gridViewCorreo = new Comun.Correo.PanelGrid.GarraNixCorreo();
            this.pnlBotonera = new Controles.IxraLix.MNPanel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDocManager = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaCorreo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaPlantillaCorreo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajaCorreo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltros = new Controles.IxraLix.MNPanel();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAltaPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlGridCorreos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCorreo)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAltaCorreo2
            // 
            this.btnAltaCorreo2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltaCorreo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltaCorreo2.DibujarFoco = false;
            this.btnAltaCorreo2.FlatAppearance.BorderSize = 0;
            this.btnAltaCorreo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltaCorreo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltaCorreo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaCorreo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAltaCorreo2.ForeColor = System.Drawing.Color.White;
            this.btnAltaCorreo2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltaCorreo2.Location = new System.Drawing.Point(8, 63);
            this.btnAltaCorreo2.Name = "btnAltaCorreo2";
            this.btnAltaCorreo2.Size = new System.Drawing.Size(24, 24);
            this.btnAltaCorreo2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnAltaCorreo2, "Alta Correo");
            this.btnAltaCorreo2.UseVisualStyleBackColor = false;
            this.btnAltaCorreo2.Click += new System.EventHandler(this.btnAltaCorreo_Click);
            // 
            // btnAltaPlantillaCorreo2
            // 
            this.btnAltaPlantillaCorreo2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltaPlantillaCorreo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltaPlantillaCorreo2.DibujarFoco = false;
            this.btnAltaPlantillaCorreo2.FlatAppearance.BorderSize = 0;
            this.btnAltaPlantillaCorreo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltaPlantillaCorreo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltaPlantillaCorreo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaPlantillaCorreo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAltaPlantillaCorreo2.ForeColor = System.Drawing.Color.White;
            this.btnAltaPlantillaCorreo2.Image = global::Comun.Properties.Resources.nuevo_documento;
            this.btnAltaPlantillaCorreo2.Location = new System.Drawing.Point(8, 93);
            this.btnAltaPlantillaCorreo2.Name = "btnAltaPlantillaCorreo2";
            this.btnAltaPlantillaCorreo2.Size = new System.Drawing.Size(24, 24);
            this.btnAltaPlantillaCorreo2.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnAltaPlantillaCorreo2, "Alta Correo con Plantilla");
            this.btnAltaPlantillaCorreo2.UseVisualStyleBackColor = false;
            this.btnAltaPlantillaCorreo2.Click += new System.EventHandler(this.btnAltaplantillaCorreo_Click);
            // 
            // btnBajaCorreo2
            // 
            this.btnBajaCorreo2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajaCorreo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajaCorreo2.DibujarFoco = false;
            this.btnBajaCorreo2.FlatAppearance.BorderSize = 0;
            this.btnBajaCorreo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajaCorreo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajaCorreo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajaCorreo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBajaCorreo2.ForeColor = System.Drawing.Color.White;
            this.btnBajaCorreo2.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajaCorreo2.Location = new System.Drawing.Point(8, 123);
            this.btnBajaCorreo2.Name = "btnBajaCorreo2";
            this.btnBajaCorreo2.Size = new System.Drawing.Size(24, 24);
            this.btnBajaCorreo2.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnBajaCorreo2, "Baja Correo");
            this.btnBajaCorreo2.UseVisualStyleBackColor = false;
            this.btnBajaCorreo2.Click += new System.EventHandler(this.btnBajaCorreo_Click);
            // 
            // btnFiltrar2
            // 
            this.btnFiltrar2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFiltrar2.BackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFiltrar2.DibujarFoco = false;
            this.btnFiltrar2.FlatAppearance.BorderSize = 0;
            this.btnFiltrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnFiltrar2.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar2.Image = global::Comun.Properties.Resources.buscar;
            this.btnFiltrar2.Location = new System.Drawing.Point(8, 33);
            this.btnFiltrar2.Name = "btnFiltrar2";
            this.btnFiltrar2.Size = new System.Drawing.Size(24, 24);
            this.btnFiltrar2.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btnFiltrar2, "Buscar");
            this.btnFiltrar2.UseVisualStyleBackColor = false;
            this.btnFiltrar2.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // btnDocManager2
            // 
            this.btnDocManager2.BackColor = System.Drawing.Color.Transparent;
            this.btnDocManager2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDocManager2.DibujarFoco = false;
            this.btnDocManager2.FlatAppearance.BorderSize = 0;
            this.btnDocManager2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDocManager2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDocManager2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocManager2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDocManager2.ForeColor = System.Drawing.Color.White;
            this.btnDocManager2.Image = global::Comun.Properties.Resources.maximizar;
            this.btnDocManager2.Location = new System.Drawing.Point(8, 3);
            this.btnDocManager2.Name = "btnDocManager2";
            this.btnDocManager2.Size = new System.Drawing.Size(24, 24);
            this.btnDocManager2.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnDocManager2, "Maximizar Correos");
            this.btnDocManager2.UseVisualStyleBackColor = false;
            this.btnDocManager2.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // pnlGridCorreos
            // 
            this.pnlGridCorreos.BorderColor = System.Drawing.Color.LightGray;
            this.pnlGridCorreos.Controls.Add(this.gridViewCorreo);
            this.pnlGridCorreos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridCorreos.Location = new System.Drawing.Point(0, 34);
            this.pnlGridCorreos.Name = "pnlGridCorreos";
            this.pnlGridCorreos.Size = new System.Drawing.Size(689, 260);
            this.pnlGridCorreos.TabIndex = 1;
            // 
            // gridViewCorreo
            // 
            this.gridViewCorreo.AllowUserToAddRows = false;
            this.gridViewCorreo.AllowUserToDeleteRows = false;
            this.gridViewCorreo.AllowUserToOrderColumns = true;
            this.gridViewCorreo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewCorreo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridViewCorreo.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridViewCorreo.BackgroundColor = System.Drawing.Color.White;
            this.gridViewCorreo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridViewCorreo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridViewCorreo.ClaveRegistro = "devenv\\Form\\garraNixCorreo1";
            this.gridViewCorreo.Columnas = null;
            this.gridViewCorreo.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridViewCorreo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewCorreo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridViewCorreo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewCorreo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewCorreo.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridViewCorreo.Location = new System.Drawing.Point(0, 0);
            this.gridViewCorreo.MultiSelect = false;
            this.gridViewCorreo.Name = "gridViewCorreo";
            this.gridViewCorreo.NombreColumnaPrincipal = "";
            this.gridViewCorreo.ReadOnly = true;
            this.gridViewCorreo.RedibujadoGridActivado = true;
            this.gridViewCorreo.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewCorreo.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridViewCorreo.RowTemplate.Height = 30;
            this.gridViewCorreo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewCorreo.Size = new System.Drawing.Size(689, 260);
            this.gridViewCorreo.StandardTab = true;
            this.gridViewCorreo.TabIndex = 0;
            this.gridViewCorreo.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridViewCorreo_CellContentDoubleClick);
            this.gridViewCorreo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridViewCorreo_MouseClick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.Color.White;
            this.pnlBotonera.BorderColor = System.Drawing.Color.LightGray;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(689, 34);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(95, 260);
            this.pnlBotonera.TabIndex = 0;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.Controls.Add(this.btnDocManager2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFiltrar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltaCorreo2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltaPlantillaCorreo2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajaCorreo2);
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 158);
            this.pnlBotonesGridImagen.TabIndex = 3;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.BackColor = System.Drawing.Color.White;
            this.pnlBotonesGrid.Controls.Add(this.btnDocManager);
            this.pnlBotonesGrid.Controls.Add(this.btnAltaCorreo);
            this.pnlBotonesGrid.Controls.Add(this.btnAltaPlantillaCorreo);
            this.pnlBotonesGrid.Controls.Add(this.btnBajaCorreo);
            this.pnlBotonesGrid.Controls.Add(this.btnFiltrar);
            this.pnlBotonesGrid.Location = new System.Drawing.Point(50, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Size = new System.Drawing.Size(95, 294);
            this.pnlBotonesGrid.TabIndex = 0;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnDocManager
            // 
            this.btnDocManager.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnDocManager.FlatAppearance.BorderSize = 0;
            this.btnDocManager.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDocManager.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnDocManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocManager.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDocManager.ForeColor = System.Drawing.Color.White;
            this.btnDocManager.Location = new System.Drawing.Point(3, 3);
            this.btnDocManager.Name = "btnDocManager";
            this.btnDocManager.Size = new System.Drawing.Size(90, 40);
            this.btnDocManager.TabIndex = 4;
            this.btnDocManager.Text = "&Doc Manager";
            this.btnDocManager.UseVisualStyleBackColor = false;
            this.btnDocManager.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // btnAltaCorreo
            // 
            this.btnAltaCorreo.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaCorreo.FlatAppearance.BorderSize = 0;
            this.btnAltaCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAltaCorreo.ForeColor = System.Drawing.Color.White;
            this.btnAltaCorreo.Location = new System.Drawing.Point(3, 49);
            this.btnAltaCorreo.Name = "btnAltaCorreo";
            this.btnAltaCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnAltaCorreo.TabIndex = 0;
            this.btnAltaCorreo.Text = "&Alta Correo";
            this.btnAltaCorreo.UseVisualStyleBackColor = false;
            this.btnAltaCorreo.Click += new System.EventHandler(this.btnAltaCorreo_Click);
            // 
            // btnAltaPlantillaCorreo
            // 
            this.btnAltaPlantillaCorreo.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaPlantillaCorreo.FlatAppearance.BorderSize = 0;
            this.btnAltaPlantillaCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaPlantillaCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaPlantillaCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaPlantillaCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAltaPlantillaCorreo.ForeColor = System.Drawing.Color.White;
            this.btnAltaPlantillaCorreo.Location = new System.Drawing.Point(3, 95);
            this.btnAltaPlantillaCorreo.Name = "btnAltaPlantillaCorreo";
            this.btnAltaPlantillaCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnAltaPlantillaCorreo.TabIndex = 1;
            this.btnAltaPlantillaCorreo.Text = "Alta Correo con &Plantilla";
            this.btnAltaPlantillaCorreo.UseVisualStyleBackColor = false;
            this.btnAltaPlantillaCorreo.Click += new System.EventHandler(this.btnAltaplantillaCorreo_Click);
            // 
            // btnBajaCorreo
            // 
            this.btnBajaCorreo.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajaCorreo.FlatAppearance.BorderSize = 0;
            this.btnBajaCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajaCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajaCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajaCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBajaCorreo.ForeColor = System.Drawing.Color.White;
            this.btnBajaCorreo.Location = new System.Drawing.Point(3, 141);
            this.btnBajaCorreo.Name = "btnBajaCorreo";
            this.btnBajaCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnBajaCorreo.TabIndex = 2;
            this.btnBajaCorreo.Text = "&Baja Correo";
            this.btnBajaCorreo.UseVisualStyleBackColor = false;
            this.btnBajaCorreo.Click += new System.EventHandler(this.btnBajaCorreo_Click);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnFiltrar.FlatAppearance.BorderSize = 0;
            this.btnFiltrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnFiltrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Location = new System.Drawing.Point(3, 187);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(90, 40);
            this.btnFiltrar.TabIndex = 3;
            this.btnFiltrar.Text = "B&uscar";
            this.btnFiltrar.UseVisualStyleBackColor = false;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.BorderColor = System.Drawing.Color.LightGray;
            this.pnlFiltros.Controls.Add(this.pnlFiltro);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Size = new System.Drawing.Size(784, 34);
            this.pnlFiltros.TabIndex = 1;
            this.pnlFiltros.Visible = false;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.CamposSinConsultaAparte = (System.Collections.Generic.List<string>)resources.GetObject("pnlFiltro.CamposSinConsultaAparte");
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(0L);
            this.pnlFiltro.FechaHasta = new System.DateTime(0L);
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(784, 34);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuAltaPlantilla,
            this.mnuBaja,
            this.toolStripSeparator1,
            this.mnuBuscar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(203, 120);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(152, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(202, 22);
            this.mnuAlta.Text = "Alta Correo";
            this.mnuAlta.Click += new System.EventHandler(this.btnAltaCorreo_Click);
            // 
            // mnuAltaPlantilla
            // 
            this.mnuAltaPlantilla.Name = "mnuAltaPlantilla";
            this.mnuAltaPlantilla.Size = new System.Drawing.Size(202, 22);
            this.mnuAltaPlantilla.Text = "Alta Correo con Plantilla";
            this.mnuAltaPlantilla.Click += new System.EventHandler(this.btnAltaplantillaCorreo_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(202, 22);
            this.mnuBaja.Text = "Baja Correo";
            this.mnuBaja.Click += new System.EventHandler(this.btnBajaCorreo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // pnlPestañaCorreos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGridCorreos);
            this.Controls.Add(this.pnlBotonera);
            this.Controls.Add(this.pnlFiltros);
            this.Name = "pnlPestañaCorreos";
            this.Size = new System.Drawing.Size(784, 294);
            this.pnlGridCorreos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCorreo)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlFiltros.ResumeLayout(false);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
