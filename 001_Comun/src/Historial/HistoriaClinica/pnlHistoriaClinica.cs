/*
 * Lists one client's clinical-history entries in a grid and, in every mode but Grid, also renders
 * them as an HTML notes document built from a report. Inicializar stores the context and client
 * code, sets up the attachments helper and then calls CargarDatosSegunVista, which sets the
 * buttons and filters for ModoVista, rebuilds the grid and, outside Grid mode, builds the notes.
 * The view manager created in OnLoad raises VistaCambiada, which updates ModoVista and reloads.
 * Nothing loads before Inicializar runs, because CargarDatosSegunVista returns early while
 * inicializada is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Historial.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using DevExpress.XtraPrinting;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Gestor.Imagenes;
 
namespace Comun.Historial.HistoriaClinica
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Panel que controla la búsqueda y visualización de la historia clínica del cliente seleccionado
    /// </summary>
    public partial class pnlHistoriaClinica : MNElementList
    {
        #region Constantes
        /// <summary>
        /// Hidden id column used to find the selected entry and to look up its images; rows and
        /// cells are read by these names, so they must match the columns of the table CargarDatos
        /// returns.
        /// </summary>
        private const string COLUMNA_IDACT = "id";
        private const string COLUMNA_LINEA = "linea";
        private const string COLUMNA_DFECHAACT = "dfechaact";
        private const string COLUMNA_SACTUACION = "sactuacion";
        private const string COLUMNA_FECHAREALIZACION = "fecharealizacion";
        private const string COLUMNA_TIPO = "tipo";
        private const string COLUMNA_USUARIO = "usuario";
        private const string ETIQUETA_SACTUACION = "Descripción";
        private const string ETIQUETA_FECHAREALIZACION = "Fecha Realización";
        private const string ETIQUETA_TIPO = "Tipo";
        #endregion

        #region Campos
        private AuxRejillaDatosAsociados datosAsociados;
        private AuxRejillaGestionVista gestionVista;
        /// <summary>
        /// A field rather than a constant because the constructor replaces this default with the
        /// configured label.
        /// </summary>
        private string ETIQUETA_USUARIO = "Usuario";
        /// <summary>
        /// Set by Inicializar; CargarDatosSegunVista does nothing until it is true.
        /// </summary>
        private bool inicializada = false;
        /// <summary>
        /// Starts in Notes mode, so the panel first shows read-only notes until the view manager
        /// reports another mode.
        /// </summary>
        private AuxRejillaGestionVista.EModoVista ModoVista = AuxRejillaGestionVista.EModoVista.Notas;
        /// <summary>
        /// Filled lazily on first use by TiposAdjunPermitidos and then reused, so later changes to
        /// the allowed types are not picked up.
        /// </summary>
        private List<int> tiposAdjunPermitidos = null;
        private const AuxRejillaGestionVista.EModoVista ModoVistaDefecto = AuxRejillaGestionVista.EModoVista.Notas;
        #endregion

        #region Propiedades
        /// <summary>
        /// In this mode the notes document shows only the row selected in the grid.
        /// </summary>
        private bool EsVistaListadoNotas => ModoVista == AuxRejillaGestionVista.EModoVista.ListadoNotas;

        /// <summary>
        /// Tipos de documentación adjunta que pueden verse en el control
        /// </summary>
        private List<int> TiposAdjunPermitidos => tiposAdjunPermitidos ?? (tiposAdjunPermitidos = Comun.AppContext.AppContext.GestorDocumentacion.CacheTiposPermitidos?.Select(x => x.id).ToList());
        #endregion

        #region Constructores
        public pnlHistoriaClinica()
        {
            InitializeComponent();
            // Replaces the default label with the one from the instance's label settings.
            ETIQUETA_USUARIO = EtiquetasIni.GetInstance(AppContext.AppContext.instancia).cliUsuario;
        }
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Returns at once if already initialized and forzarRecarga is false, so a second call for
        /// a different client is ignored unless a reload is forced.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli, bool forzarRecarga = false)
        {
            if (inicializada && !forzarRecarga) return;
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _configuracion = contexto.configuracion;
            _codigo = icodcli;
            // The row key is the pair linea plus dfechaact; edit, delete and double-click all need
            // both parts.
            PKType = PrimaryKeysEnum.TieneDosPK;
            PK_DOS = COLUMNA_DFECHAACT;
            PK_UNO = COLUMNA_LINEA;
            // Created once and reused on forced reloads.
            if (datosAsociados == null) datosAsociados = new AuxRejillaDatosAsociados();
            // The grid is passed as a getter so the helper always reads the current grid, and its
            // callback reloads the table with CargarTabla(true).
            datosAsociados.InicializarDatosAsociados(this, contexto, icodcli, -1, () => grid, -1, null, null, false, false, true, null, () => CargarTabla(true));
            pnlNotas.PopupMenuShowing += pnlNotas_PopupMenuShowing;
            inicializada = true;
            // Loads the data only after inicializada is set, since the loader returns early
            // otherwise.
            CargarDatosSegunVista();
        }
        #endregion

        #region Métodos Privados
        private void CargarDatosSegunVista()
        {
            if (!inicializada) return;
            MostrarBotonMaximizar = true;
            // Only the plain Notes mode is read-only; Grid, ListadoNotas and NotasImagenes all
            // enable editing, modifying and deleting.
            bool EditarHistoria = ModoVista != AuxRejillaGestionVista.EModoVista.Notas;
            HabilitarEdicion = EditarHistoria;
            PermiteModificar = EditarHistoria;
            MostrarBotonModificar = EditarHistoria;
            MostrarBotonImprimir = true;
            // In read-only Notes the filters stay visible; in editable modes they sit behind the
            // filter button.
            MostrarFiltros = EditarHistoria ? EMostrarFiltros.BotonFiltrar : EMostrarFiltros.Siempre;
            MostrarBotonBaja = EditarHistoria;
            // The grid is always built first: ListadoNotas reads its selection and the image
            // loader reads its table.
            CrearVistaRejilla();
            if (ModoVista != AuxRejillaGestionVista.EModoVista.Grid) CrearVistaNotas();
        }

        /// <summary>
        /// Crea y devuelve las columnas del grid
        /// </summary>
        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> ListaColumnas = new List<IColumnaGrid>();
            // The id, line and date columns get zero width and no caption, keeping the key values
            // in each row without showing them.
            ListaColumnas.Add(new ColumnaGridTexto("", COLUMNA_IDACT, 0, false));
            ListaColumnas.Add(new ColumnaGridTexto("", COLUMNA_LINEA, 0, false));
            ListaColumnas.Add(new ColumnaGridFecha("", COLUMNA_DFECHAACT, false));
            ListaColumnas.Add(new ColumnaGridFecha(ETIQUETA_FECHAREALIZACION, COLUMNA_FECHAREALIZACION));
            ListaColumnas.Add(new ColumnaGridTexto(ETIQUETA_SACTUACION, COLUMNA_SACTUACION, 250));
            // The Tipo column appears only when vertipoactuseg is 1, while Filtros still offers a
            // Tipo filter.
            if (_configuracion.vertipoactuseg == 1) ListaColumnas.Add(new ColumnaGridTexto(ETIQUETA_TIPO, COLUMNA_TIPO, 80));
            ListaColumnas.Add(new ColumnaGridTexto(ETIQUETA_USUARIO, COLUMNA_USUARIO, 125));
            ListaColumnas.Add(datosAsociados.CrearColumnaAdjuntos());
            return ListaColumnas;
        }

        /// <summary>
        /// Crea la vista tabla en la rejilla en la que se suelen realizar las operaciones de gestión del historial, e invoca al método de vista de notas para ocular sus controles
        /// </summary>
        private void CrearVistaRejilla()
        {
            CargarVistaNotas(false, true);
            CrearRejilla(CrearColumnas(), @"Comun\Historial\HistoriaClinica\grid", COLUMNA_SACTUACION, true, DataGridViewAutoSizeColumnsMode.None);
        }
        /// <summary>
        /// Obtiene el reporte de historial de clientes e invoca al método CargarDatos para vista notas, utilizando los datos devueltos
        /// </summary>
        private void CrearVistaNotas()
        {
            // Queries the service again instead of reusing the grid's table, so the notes show
            // every entry regardless of the grid's filters.
            DataTable dataTable = CargarDatos();
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                int? idActuacion = null;
                DataRow dataRow = null;
                // With a selection in ListadoNotas, the data is cut down to a one-row copy of the
                // selected row and its id is handed to the report.
                if (EsVistaListadoNotas && grid.SelectedRows.Count > 0)
                {
                    idActuacion = Convert.ToInt32(grid.SelectedRows[0].Cells[COLUMNA_IDACT].Value);
                    dataRow = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                    // Clone copies only the schema, so the selected row's values are copied into a
                    // new row of the cloned table.
                    dataTable = dataRow.Table.Clone();
                    DataRow newItem = dataTable.NewRow();
                    newItem.ItemArray = dataRow.ItemArray;
                    dataTable.Rows.Add(newItem);
                }
                // Images are gathered only in NotasImagenes; in every other mode the report's
                // image cache stays null.
                bool mostrarImagenes = ModoVista == AuxRejillaGestionVista.EModoVista.NotasImagenes;
                rptHistoriaClinica report = new rptHistoriaClinica(bco, _codigo, idActuacion, false, mostrarImagenes);
                report.CacheImagenesActuaciones = mostrarImagenes ? CargarImagenesVistaNotasImagenes() : null;
                report.DataSource = dataTable;
                // The document has to be created before it can be exported to HTML.
                report.CreateDocument();
                using (MemoryStream stm = new MemoryStream())
                {
                    report.ExportToHtml(stm);
                    // The bytes are decoded as UTF-8, which must match the encoding the HTML
                    // export writes.
                    CargarNotas(Encoding.UTF8.GetString(stm.ToArray()));
                }
            }
            else CargarNotas(string.Empty);
            // The second argument is true only in ListadoNotas.
            CargarVistaNotas(true, ModoVista == AuxRejillaGestionVista.EModoVista.ListadoNotas);
        }

        /// <summary>
        /// Envía un diccionario con el Id de cada actuación (clave) y un listado con las rutas de las imágenes que tiene asociada. Sólo el envía del diccionario si tiene alguna, para reducir el uso de memoria
        /// </summary>
        private Dictionary<int, List<string>> CargarImagenesVistaNotasImagenes()
        {
            // Uses the grid table's DefaultView, so only rows passing the current view are
            // visited; an empty view yields null, as if no images were wanted.
            DataView dataView = tabla.DefaultView;
            if (dataView.Count == 0) return null;
            Dictionary<int, List<string>> dict = new Dictionary<int, List<string>>();
            string directorio = ObtenerConfiguracion.directorio(bco.instancia, bco.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, ObtenerConfiguracion.TipoRutaDefecto(bco.instancia));
            foreach (DataRowView dataRowView in dataView)
            {
                DataRow row = dataRowView.Row;
                int idact = Convert.ToInt32(row[COLUMNA_IDACT]);
                // Makes one entry lookup and one attachments query per visible row.
                segcli actuacion = ServicioHistorial.buscarActuacionCliente(bco.instancia, bco.numEmpresa, idact, false);
                if (actuacion == null) continue;
                DataTable adjuntosPaciente = ServicioAdjuntos.obtenerAdjuntosHistorialClientes(bco.instancia, bco.numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, true, false, TiposAdjunPermitidos);
                if (adjuntosPaciente.Rows.Count == 0) continue;
                // The key is added once the entry has any allowed attachment, so its list can stay
                // empty when none is an image; Add throws if two rows share the same id.
                dict.Add(actuacion.id, new List<string>());
                foreach (DataRow adjunto in adjuntosPaciente.Rows)
                {
                    string archivo = Convert.ToString(adjunto["nombre"]);
                    // Lower-cased before the lookup, so "FOTO.JPG" is checked as ".jpg".
                    string extension = Path.GetExtension(archivo).ToLower();
                    if (!ImageFileManager.supportedExtensions.Contains(extension)) continue;
                    string rutaCompletaArchivoImagen = Path.Combine(directorio, archivo);
                    // Without the OneDrive API every image path is added unchecked; with it, only
                    // paths the documentation manager reports as existing are kept.
                    if (!ObtenerConfiguracion.ApiOneDrive || AppContext.AppContext.GestorDocumentacion.Existe(rutaCompletaArchivoImagen, false)) dict[actuacion.id].Add(rutaCompletaArchivoImagen);
                }
            }
            return dict;
        }

        /// <summary>
        /// Abre ventana para alta de histora clínica sin necesidad de abrir la ventana de maximizar si la rejilla está en formato notas
        /// </summary>
        private void pnlNotas_PopupMenuShowing(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
        {
            // Guards against a missing menu or item list before clearing it.
            if (e?.Menu?.Items != null)
            {
                e.Menu.Items.Clear();
                // Replaces the whole editor menu with a single item that runs the same add action
                // as the grid menu.
                e.Menu.Items.Add(new DevExpress.XtraRichEdit.Menu.RichEditMenuItem(mnuAltaHistoria.Text, mnuAltaHistoria_Click));
            }
        }
        private void mnuAltaHistoria_Click(object sender, EventArgs e)
        {
            Altas();
        }
        private void mnuBajaHistoria_Click(object sender, EventArgs e)
        {
            Bajas();
        }
        private void mnuModificarHistoria_Click(object sender, EventArgs e)
        {
            Modificar();
        }
        private void mnuBuscar_Click(object sender, EventArgs e)
        {
            FiltrarClick();
        }
        private void mnuOpcionesRejilla_Opening(object sender, CancelEventArgs e)
        {
            // The search option shows a check mark when the filters are visible.
            mnuBuscar.Checked = EstanFiltrosVisibles;
            // Modify and delete are offered only in Grid mode; in other modes the menu offers just
            // add.
            bool EmularOpcionesBoton = ModoVista == AuxRejillaGestionVista.EModoVista.Grid;
            mnuModificarHistoria.Visible = mnuBajaHistoria.Visible = EmularOpcionesBoton;
            // Search shows only in Grid mode with filters behind the button, which is the case
            // there because Grid enables editing.
            separadorBuscar.Visible = mnuBuscar.Visible = EmularOpcionesBoton && MostrarFiltros == EMostrarFiltros.BotonFiltrar;
        }
        #endregion

        #region Métodos Herencia
        private DataTable CargarDatosImpresion()
        {
            // In Notes mode the data is queried afresh; in other modes whatever the grid's
            // DataSource holds is printed.
            if (ModoVista == AuxRejillaGestionVista.EModoVista.Notas) return CargarDatos();
            return (DataTable)grid.DataSource;
        }
        protected override DataTable CargarDatos()
        {
            // Clears the helper's state before each load.
            datosAsociados.Reiniciar();
            Modelo.Servicios.ServicioHistorial.ServicioHistorial.filtroActuaciones filtro = new Modelo.Servicios.ServicioHistorial.ServicioHistorial.filtroActuaciones();
            // Only entries that are not treatments are loaded, as the editor saves them.
            filtro.filtroSQL = "ISNULL({0}esTratamiento, 0) = 0";
            // The {0} in the filter is left for the service to fill in; entries come in ascending
            // order.
            return ServicioHistorial.obtenerActuacionesCliente(_instancia, _numEmpresa, _codigo, filtro, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Ascendente);
        }
        protected override List<FiltroDataTable> Filtros()
        {
            return new List<FiltroDataTable>()
            {
                new FiltroDataTable(ETIQUETA_SACTUACION, COLUMNA_SACTUACION),
                new FiltroDataTable(ETIQUETA_TIPO, COLUMNA_TIPO),
                new FiltroDataTable(ETIQUETA_USUARIO, COLUMNA_USUARIO),
            };
        }
        protected override List<FiltroDataTable> FiltrosFecha()
        {
            return new List<FiltroDataTable>
            {
                new FiltroDataTable(ETIQUETA_FECHAREALIZACION, COLUMNA_FECHAREALIZACION)
            };
        }
        protected override void Altas()
        {
            // Reloads only when the edit form returns at least one new entry.
            List<segcli> lista = frmEditarHistoriaClinica.CrearFormEditarHistoriaClinicaDevolviendoActu(bco, _codigo);
            if (lista.Count > 0)
            {
                CargarDatosSegunVista();
            }
        }
        protected override void EliminarElemento()
        {
            int pkUno = getPKUno();
            DateTime? fecha = getFecha();
            // Does nothing when the selection has no valid line or date.
            if (pkUno < 0 || !fecha.HasValue) return;
            ServicioHistorial.borrarActuacionCliente(bco.instancia, bco.numEmpresa, _codigo, fecha.Value, pkUno, false, false);
        }
        protected override void ModificarElemento()
        {
            int pkUno = getPKUno();
            DateTime? fecha = getFecha();
            if (pkUno < 0 || !fecha.HasValue) return;
            // The form is shown modally and disposed once it closes.
            using (frmEditarHistoriaClinica lorreVik = new frmEditarHistoriaClinica(bco, _codigo, fecha.Value, pkUno)) lorreVik.ShowDialog();
        }
        protected override void Maximizar()
        {
            frmListaActuaciones lorreVik = frmListaActuaciones.CrearFormularioListaSegcli(bco, _codigo, true, null, false, true);
            // A null form means there is nothing to open.
            if (lorreVik == null) return;
            GestionVentanas.AbrirVentanaUnica(lorreVik, false);
        }
        protected override void GridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int pkUno = getPKUno();
            DateTime? fecha = getFecha();
            if (pkUno < 0 || !fecha.HasValue) return;
            // The column name tells the helper which cell was clicked, so it can handle cells such
            // as attachments.
            string nombreColumna = grid.Columns[e.ColumnIndex].DataPropertyName;

            //Ejecuta la acción de la columna. Si devuelve false, es que no la controla, por lo que hacemos el comportamiento normal
            if (datosAsociados.EjecutarCellDoubleClick(GetFila(e.RowIndex), nombreColumna, pkUno, fecha.Value)) return;
            // Any cell the helper does not handle opens the entry for editing.
            Modificar();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The view manager is created here, so mode changes can arrive only after the panel
            // has loaded; it starts in Notes mode.
            gestionVista = new AuxRejillaGestionVista(AuxRejillaGestionVista.EModoVista.Notas, true, true);
            gestionVista.VistaCambiada += GestionVista_VistaCambiada;
            gestionVista.EjecutarOnLoad(this);
        }
        private void GestionVista_VistaCambiada(AuxRejillaGestionVista.EModoVista NuevoModoVista)
        {
            // The mode is stored first because CargarDatosSegunVista reads it.
            ModoVista = NuevoModoVista;
            CargarDatosSegunVista();
        }

        protected override void Imprimir()
        {
            DataTable dataTable = CargarDatosImpresion();
            rptHistoriaClinica report = new rptHistoriaClinica(bco, _codigo, null, true, false);
            report.DataSource = dataTable;
            report.CreateDocument();
            // A new GUID per print keeps each temporary file distinct; the file gets a .doc name
            // while the export format is RTF.
            string path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".doc";
            GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(report, false, ExportFormat.Rtf, path, true, false);
        }

        protected override void GridSelectionChanged(object sender, EventArgs e)
        {
            base.GridSelectionChanged(sender, e);
            // In ListadoNotas every selection change rebuilds and re-exports the whole report for
            // the newly selected row.
            if (ModoVista == AuxRejillaGestionVista.EModoVista.ListadoNotas) CrearVistaNotas();
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            // Right-click opens the grid menu at the cursor; other buttons are ignored and the
            // base handler is not called.
            if(e.Button == MouseButtons.Right) mnuOpcionesRejilla.Show(Cursor.Position);
        }
        #endregion
    }
}
