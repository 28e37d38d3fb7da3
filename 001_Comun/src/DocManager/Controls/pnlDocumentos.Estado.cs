/*
 * Holds the state of the documents panel and loads its data: column-name constants for the
 * documents DataTable, events raised to the host, the loaded client or case, grid and
 * drag/selection state, display options and signing counters. The constructor makes gridTodos the
 * focused grid, so filaSeleccionada, filasSeleccionadas and MostrarFormSeleccionarCampos have a
 * grid to read before the user clicks any. CargarTablaDocsFicha fetches the file's documents and
 * passes the table through origin filtering, the row filter, the quick filter and the empty
 * message, in that order. AsyncDatosBusqueda fills datosBusqueda on a ProgressForm worker, and
 * ReportarProgresoBusqueda forwards progress to recalcularIndicador.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Comun.Adjuntos;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.CAdES;
using Modelo.Contexto;
using Modelo.Entidades;
using OrigenBuscadorDocManager = Comun.Auxiliar.AbrirFichasNet.OrigenBuscadorDocManager;

namespace Comun.DocManager.Controls
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Estado del panel de documentos: ficha cargada, datos de las rejillas, opciones de visualización y de firma.
    /// </summary>
    public partial class pnlDocumentos : UserControl
    {
        #region Columnas
        /// <summary>
        /// Public column names shared by every reader of the documents table, so code outside the
        /// panel addresses the same columns.
        /// </summary>
        public const string ORIGEN = "origen";
        public const string IDTABLA = "idTabla";
        public const string IDADJUN = "idAdjun";
        public const string ID_ADJUNTO_ORIGEN = "idAdjunto";
        public const string COL_NOMBRE_DOCUMENTO = "nombrecarta";
        public const string COLOR = "color";
        public const string SELECCIONADO = "seleccionado";
        public const string FECHA = "fechadcto";
        public const string FECHA_CORREO = "fechacorreo";
        public const string FECHAHORADOCMANAGER = "fechaHora";
        public const string LINEA = "linea";
        public const string COL_TIPOADJUN = "tipoAdjun";
        public const string C_ACC_CLIENTES = "publicarweb";
        public const string COLUMNA_TAMANIO = "Tamaño";
        public const string COLUMNA_FECHA_MODIFICACION = "FechaModificacion";
        public const string CABECERA_MAIL = "Mail:";
        private readonly string TITULO = "titulo";
        /// <summary>
        /// Concatenated at compile time into the DataView RowFilter expression "seleccionado = 1",
        /// which keeps only rows whose seleccionado column equals 1.
        /// </summary>
        private const string FILTRO_FAVORITOS = SELECCIONADO + " = 1";
        /// <summary>
        /// Path-like keys, one per grid: all documents, favourites and search.
        /// </summary>
        private const string CLAVE_REGISTRO_TODOS = @"Comun\DocManager\gridTodos";
        private const string CLAVE_REGISTRO_FAV = @"Comun\DocManager\gridFavoritos";
        private const string CLAVE_REGISTRO_BUSQUEDA = @"Comun\DocManager\gridBusqueda";
        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so these row colours are opaque.
        /// </summary>
        private static readonly Color COLOR_DOC_EN_EDICION = Color.FromArgb(255, 192, 128);
        private static readonly Color COLOR_DOC_FINALIZADA_EDICION = Color.FromArgb(145, 210, 60);
        #endregion

        #region Eventos
        public event DocumentoSeleccionadoHandler DocumentoSeleccionado;
        public event DocumentoEliminadoHandler DocumentoEliminado;
        public event FileImportedHandler FileImported;
        public event SelectionChangedHandler SeleccionCambiada;
        public event RightClickMenuHandler RightClickMenu;
        public event frmBuscadorDocumentos.recalcularIndicador recalcularIndicador;
        #endregion

        #region Contexto y ficha
        /// <summary>
        /// Readonly values copied from AppContext when the panel is constructed; reassigning them
        /// in AppContext later does not update these fields.
        /// </summary>
        private readonly string _instancia = AppContext.AppContext.instancia;
        private readonly int _numEmpresa = AppContext.AppContext.numEmpresa;
        private readonly Operador _operador = AppContext.AppContext.operador;
        private readonly config _configuracion = AppContext.AppContext.configuracion;
        private readonly ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        /// <summary>
        /// Start at -1 until a file is set; CargarTablaDocsFicha uses _icodcli for a client, or
        /// _inumexp with _iyear for a case, choosing by esExpediente.
        /// </summary>
        private int _icodcli = -1;
        private int _inumexp = -1;
        private int _iyear = -1;
        private bool esExpediente;
        private bool esModulo;
        private bool _esDocManager;
        #endregion

        #region Datos de las rejillas
        private List<IColumnaGrid> Columnas;
        private DataTable datos;
        private DataTable datosBusqueda;
        private bool gridsInicializados;
        private bool gridBusquedaInicializado;
        private bool _cargarColumnasCorreo;
        /// <summary>
        /// Grid that filaSeleccionada, filasSeleccionadas and MostrarFormSeleccionarCampos read
        /// from; the constructor sets it to gridTodos.
        /// </summary>
        private GarraNix ultimoGridConFoco;
        private tipoGridDocumentos tipoUltimoGridConFoco = tipoGridDocumentos.Todos;
        private tipoGridDocumentos gridProcedenciaDragDrop = tipoGridDocumentos.Invalid;
        private bool selectionchangedhabilitado = true;
        private DataGridViewSelectedRowCollection filasPrevias;
        private DataGridViewSelectedRowCollection filasActuales;
        private bool dragDropIniciado;
        private Rectangle dragBoxFromMouseDown = Rectangle.Empty;
        private int altoSplit = -1;
        private string filtroRapido;
        private string filtroCorreo;
        private string _claveFiltroCuerpo;
        private bool _correosFichaCargados;
        private DataTable _cuerposCorreos;
        private readonly FileInfoCache _cacheDatosFichero = new FileInfoCache();
        private List<Tuple<string, string, propiedadesAdjun.ETipoRuta>> _listaAdjuntosSeleccionados;
        private string FicheroPdfConvertido;
        private Dictionary<int, string> _cacheTiposAdj;

        /// <summary> Nombre de cada tipo de adjunto por su id </summary>
        private Dictionary<int, string> CacheTiposAdj
        {
            // Lazy cache: the first read queries ServicioAdjuntos once for this panel and later
            // reads reuse the dictionary without refreshing it; ToDictionary throws if two types
            // share an id.
            get
            {
                if (_cacheTiposAdj == null)
                    _cacheTiposAdj = ServicioAdjuntos.ObtenerTiposAdjun(_instancia, _numEmpresa).ToDictionary(t => t.id, t => t.nombre);
                return _cacheTiposAdj;
            }
        }

        /// <summary> Fila actual de la última rejilla que tuvo el foco </summary>
        public DataRow filaSeleccionada => (ultimoGridConFoco?.CurrentRow?.DataBoundItem as DataRowView)?.Row;

        /// <summary> Filas seleccionadas en la última rejilla que tuvo el foco </summary>
        public List<DataRow> filasSeleccionadas => ultimoGridConFoco == null ? new List<DataRow>()
            : ultimoGridConFoco.SelectedRows.Cast<DataGridViewRow>().Select(r => (r.DataBoundItem as DataRowView)?.Row).Where(r => r != null).ToList();

        /// <summary> Paneles de propiedades ya creados, por ruta del documento </summary>
        public Dictionary<string, Control> propiedades { get; } = new Dictionary<string, Control>();

        /// <summary> Documentos abiertos para editar desde el panel </summary>
        public List<string> docMarcadosComoEdicion { get; } = new List<string>();
        #endregion

        #region Opciones
        [DefaultValue(false)]
        public bool esBuscadorDocumentacion { get; set; }
        [DefaultValue(false)]
        public bool esDocSign { get; set; }
        /// <summary>
        /// Browsable(false) with Hidden keeps these delegates and the target out of the property
        /// grid and out of designer-generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IActuacion ActuacionDestino { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Action<bool> AltaAction { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Action ImprimirAction { get; set; }
        [DefaultValue(false)]
        public bool CopiarADocMN { get; set; }
        public OrigenBuscadorDocManager OrigenVentana { get; set; } = OrigenBuscadorDocManager.Ninguno;
        public string RutaUltimoFicheroCargado { get; set; }
        public tipoMenuContextual TipoMenuContextual { get; set; } = tipoMenuContextual.DocManager;
        public GarraNix.ETipoSeleccion TipoVista { get; set; } = GarraNix.ETipoSeleccion.Simple;
        public bool VistaFavoritos { get; set; }
        public bool FiltrarPorCuerpoCorreo { get; set; }
        public List<string> TextosFiltroCorreo { get; set; }
        public ContextMenuStrip MenuContextual => menuContextualRejilla;
        /// <summary>
        /// ActuacionDestino takes priority: with it set the text is "actuación" whatever
        /// esExpediente is; otherwise esExpediente true gives the case wording and false the client
        /// wording.
        /// </summary>
        private string NombreEntidadDestinoCopia => ActuacionDestino != null ? "actuación" : esExpediente ? "ficha del expediente" : "ficha del cliente";

        /// <summary>
        /// All content flags default to true; mostrarMensajeCorreo, mostrarCorreo and
        /// mostrarImagenCorreo are passed to the service in CargarTablaDocsFicha, so changing them
        /// takes effect only on the next load.
        /// </summary>
        public bool mostrarTodo { get; set; } = true;
        public bool mostrarDocumentacion { get; set; } = true;
        public bool mostrarHistorial { get; set; } = true;
        public bool mostrarFacturas { get; set; } = true;
        public bool mostrarProforma { get; set; } = true;
        public bool mostrarPresupuesto { get; set; } = true;
        public bool mostrarCorreo { get; set; } = true;
        public bool mostrarMensajeCorreo { get; set; } = true;
        public bool mostrarImagenCorreo { get; set; } = true;
        public bool mostrarLexnet { get; set; } = true;
        public bool mostrarLinks { get; set; } = true;
        #endregion

        #region Firma
        public PAdESSigner.SignaturePage paginasFirma { get; set; }
        public PAdESSigner.SignaturePosition posicionFirma { get; set; }
        private X509Certificate2 certificado;
        private bool _MasDeUnDoc;
        private bool _ConvertirTodos;
        private bool _pregConverTodos = true;
        private int? numDocSelec;
        private int numDocFirmados;
        private int numDocFirmadosError;
        private List<string> docsFirmadosConFallos = new List<string>();
        #endregion

        /// <summary>
        /// ultimoGridConFoco can only be set after InitializeComponent, because gridTodos is
        /// created there.
        /// </summary>
        public pnlDocumentos()
        {
            InitializeComponent();
            ultimoGridConFoco = gridTodos;
        }

        /// <summary>
        /// Carga en la rejilla los documentos de la ficha (cliente o expediente) fijada.
        /// </summary>
        private void CargarTablaDocsFicha()
        {
            // Runs before the query on every reload, not just the first one.
            InicializarGrids();
            // Case or client is chosen by esExpediente; both calls pass the same mostrar flags,
            // but the client call has an extra false argument, so the argument positions differ.
            DataTable documentos = esExpediente
                ? ServicioPropiedadesAdjun.obtenerAdjuntosPropiedadesAdjunExpediente(_instancia, _numEmpresa, _inumexp, _iyear, mostrarMensajeCorreo, mostrarCorreo, true, mostrarImagenCorreo)
                : ServicioPropiedadesAdjun.obtenerAdjuntosPropiedadesAdjunCliente(_instancia, _numEmpresa, _icodcli, mostrarMensajeCorreo, mostrarCorreo, false, true, mostrarImagenCorreo);
            // Cleared on every reload of the file's documents.
            _correosFichaCargados = false;
            // A null result becomes an empty table, so the filtering steps below always receive a
            // table.
            FiltrarDatosPorOrigen(documentos ?? new DataTable());
            // Order matters: the row filter and the quick filter work on the table that
            // FiltrarDatosPorOrigen has just prepared, and the empty message is shown last, after
            // both filters.
            ActualizarRowFilterDatos(null);
            AplicarFiltroRapido();
            MostrarMsgVacio(true);
        }

        /// <summary> Búsqueda de documentos con los filtros del buscador (en segundo plano) </summary>
        private void AsyncDatosBusqueda(ProgressForm sender, DoWorkEventArgs e)
        {
            // A null argument is allowed and leads to an empty filter array; an argument of
            // another type throws InvalidCastException on the worker.
            FiltrosBuscadorDocumentos filtros = (FiltrosBuscadorDocumentos)e.Argument;
            // Assigned from the worker thread; the grid must not bind to datosBusqueda until the
            // worker has finished.
            datosBusqueda = ServicioAdjuntos.obtenerTodosLosAdjuntos(_instancia, _numEmpresa, (filtros?.FiltrosBd ?? new List<string>()).ToArray());
            // The row count is passed as the progress value, e.g. 37 rows report 37 with "37
            // documentos encontrados".
            sender.SetProgress(datosBusqueda.Rows.Count, string.Format("{0} documentos encontrados", datosBusqueda.Rows.Count));
        }

        private void ReportarProgresoBusqueda(object sender, ProgressChangedEventArgs e)
        {
            // Does nothing when no handler is subscribed to recalcularIndicador.
            recalcularIndicador?.Invoke(e.ProgressPercentage);
        }

        /// <summary> Ir a la ficha (cliente o expediente) del documento seleccionado </summary>
        public void IrAFicha()
        {
            // Same as calling the overload with false.
            IrAFicha(false);
        }

        /// <summary> Columnas visibles de la rejilla activa, a elección del usuario </summary>
        public void MostrarFormSeleccionarCampos()
        {
            // With no focused grid there are no columns to list, so no dialog opens.
            if (ultimoGridConFoco == null) return;
            using (Form frm = new Form())
            {
                CheckedListBox lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                // Columns with empty header text are left out and keep their visibility; item i of
                // lista matches columnas[i] because both are filled in the same order.
                List<DataGridViewColumn> columnas = ultimoGridConFoco.Columns.Cast<DataGridViewColumn>().Where(c => !string.IsNullOrEmpty(c.HeaderText)).ToList();
                foreach (DataGridViewColumn columna in columnas)
                    lista.Items.Add(columna.HeaderText, columna.Visible);
                Button btnAceptar = new Button { Text = "&Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                frm.Text = "Seleccionar campos";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ClientSize = new Size(260, 320);
                frm.Controls.Add(lista);
                frm.Controls.Add(btnAceptar);
                frm.AcceptButton = btnAceptar;
                // Closing the dialog any way other than Aceptar leaves every column as it was; the
                // using block disposes the form together with its list and button.
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                for (int i = 0; i < columnas.Count; i++)
                    columnas[i].Visible = lista.GetItemChecked(i);
            }
        }
    }
}
