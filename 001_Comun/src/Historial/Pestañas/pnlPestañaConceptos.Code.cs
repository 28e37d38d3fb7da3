/*
 * Shows the concepts (service and article lines) of one actuación in a grid and lets the user add,
 * quick-add, modify and delete them, and mark articles for stock movements. There are three load
 * modes. The first CargarDatos overload keys the concepts by client or by expediente, the second
 * by a predefined actuación code, and CargarDatosOportunidadesPredefinidas binds a DataTable of
 * oportunidad accounts instead of the concept list. Tipo picks the service calls and entity types
 * in each method. When esEditarActuacion is false, each change is written to the database at once;
 * when it is true, changes stay in memory until a grabarConceptos* method is called. Deletions
 * wait in _listaConceptosEliminar until then. A CargarDatos method must run before any button is
 * used, because the context and the grid columns are only set there.
 */
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Facturas.Clases;
using Comun.Artículos;
using Comun.Facturas;
using System.ComponentModel;
using System.Drawing;
using Comun.Facturas.Paneles;
using Comun.Auxiliar;
using Comun.Artículos.Auxiliar;

namespace Comun.Historial.Pestañas
{
    using static Modelo.Factorias.Servicios;
    #region Editar Actuación

    /// <summary>
    /// Clase que muestra y gestiona los conceptos de una actuacion.
    /// </summary>
    public partial class pnlPestañaConceptos : Controles.IxraLix.MNUserControl
    {
        #region Constantes
        /// <summary>
        /// STOCK_ARTICULO_CHECK names the optional image column bound to movstockarticulo, and
        /// STOCK_HONORARIO names the first column, whose number grid_CellFormatting turns into the
        /// service or article label.
        /// </summary>
        const string STOCK_ARTICULO_CHECK = "movstockarticulo";
        const string STOCK_ARTICULO = "bmovstock";
        const string STOCK_HONORARIO = "bhonoarticulo";
        #endregion

        #region Variables

        /// <summary>
        /// Set only by auxCargarDatos or auxCargarDatosOporPredef; the properties instancia,
        /// numEmpresa, operador and configuracion read through it, so they cannot be used before a
        /// load method has run.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        #region Variables de Actuación de local
        /// <summary>
        /// Keys of an actuación stored by client or by expediente; CargarDatos turns a null inumexp
        /// or iyear into -1, and an iyear of 0 or more makes Tipo choose the expediente mode.
        /// </summary>
        private DateTime dfechaact;
        private int inumexp;
        private int iyear;
        private int linea;
        #endregion
        #region Actuación de cloud
        /// <summary>
        /// Oportunidad mode works on this DataTable row by row instead of on _listaConceptos;
        /// _codOpor is the oportunidad code used to reload the table and to stamp new accounts.
        /// </summary>
        private int _codOpor;
        private DataTable tablaConceptosOpor;
        #endregion
        #region Actuación Predeterminada
        /// <summary>
        /// Any value above zero makes Tipo resolve to ConceptosActuaci when no explicit type was
        /// set.
        /// </summary>
        private int codigoactuaci;
        #endregion
        private Facturas.pnlAltaRapidaConcepto pnlAltaRapida;
        /// <summary>
        /// esOporPredef sends grid binding, deletion, modification and creation to the DataTable
        /// path; rejillaInicializada keeps columns and event handlers from being added twice when a
        /// load method is called again.
        /// </summary>
        private bool esOporPredef = false;
        private bool rejillaInicializada = false;

        #endregion

        #region Propiedades y Delegados

        /// <summary>
        /// The cast fails with InvalidCastException if the context passed to the load method is not
        /// a ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Besides deferring database writes, this flag is read by CrearRejilla to enable stock
        /// toggling by double click and the right-click menu, so it has to be set before the first
        /// load.
        /// </summary>
        public bool esEditarActuacion { get; set; }

        private enum ETipo
        {
            SinInicializar = 0,
            ConceptosSegcli = 1,
            ConceptosSegexp = 2,
            ConceptosActuaci = 3,
            ConceptosOporPredef = 4
        }

        private ETipo _Tipo = ETipo.SinInicializar;
        /// <summary>
        /// An explicit _Tipo always wins; otherwise codigoactuaci &gt; 0 gives ConceptosActuaci,
        /// else iyear &gt;= 0 gives ConceptosSegexp, else ConceptosSegcli. Example: codigoactuaci 0
        /// and iyear 0 gives ConceptosSegexp, because 0 &gt;= 0; iyear -1 gives ConceptosSegcli.
        /// </summary>
        private ETipo Tipo
        {
            get
            {
                return _Tipo != ETipo.SinInicializar
                    ? _Tipo
                    : codigoactuaci > 0
                        ? ETipo.ConceptosActuaci
                        : iyear >= 0
                            ? ETipo.ConceptosSegexp
                            : ETipo.ConceptosSegcli;
            }
        }

        /// <summary>
        /// Obtiene la lista de los conceptos de Actuacion.
        /// </summary>
        private BindingList<IActuServicios> _listaConceptos = new BindingList<IActuServicios>();

        /// <summary>
        /// Holds concepts that already have a database id and were removed while esEditarActuacion
        /// was true; grabarConceptos deletes them from the database after saving the rest.
        /// </summary>
        private List<IActuServicios> _listaConceptosEliminar = new List<IActuServicios>();

        public enum EstiloBotones
        {
            SoloTexto,
            SoloImagen
        }
        /// <summary>
        /// The setter reassigns MostrarBotonesGrid to itself so that the visibility of both button
        /// panels is recomputed for the new style.
        /// </summary>
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;
        [System.ComponentModel.DefaultValue(EstiloBotones.SoloTexto)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        private bool _mostrarBotonesGrid = true;

        [System.ComponentModel.DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Only one button panel is shown at a time: the image style uses PanelBotonera and
                // hides the text panel, while every other style does the opposite.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        PanelBotonera.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    default:
                        pnlBotonesGrid.Visible = value;
                        PanelBotonera.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        private bool _tieneConceptos = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool TieneConceptos
        {
            get { return _tieneConceptos; }
            set
            {
                // Once the grid exists, the assigned value is ignored and the flag is recomputed
                // from the grid's row count.
                if (grid != null)
                {
                    _tieneConceptos = grid.Rows.Count > 0;
                }
                else
                {
                    _tieneConceptos = value;
                }
            }
        }

        /// <summary>
        /// When this and a concept's idTarifa are both non-null and differ, CrearConcepto and
        /// ComprobarTarifaConceptos ask the user to confirm; a null on either side skips the check.
        /// </summary>
        public int? IdTarifa { get; set; }


        /// <summary>
        /// Raised only by refrescarGridConceptos in oportunidad mode, with tieneConceptos true when
        /// the bound table has at least one row.
        /// </summary>
        public delegate void TieneConceptosEventHandler(object sender, TieneConceptosEventArg args);
        public event TieneConceptosEventHandler TieneConceptosEvent;
        public class TieneConceptosEventArg : EventArgs
        {
            public bool tieneConceptos { get; set; }
        }

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public pnlPestañaConceptos()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Elimina un concepto del datagridview y de la lista
        /// de Servicio Facturar.
        /// </summary>
        private void eliminarConcepto()
        {
            // The selected row index is used directly as the list index, which relies on the grid
            // being bound to _listaConceptos in the same order. A concept with id > 0 is deleted
            // from the database at once, or queued when editing; a concept never saved is only
            // removed from the list.
            if (grid.SelectedRows.Count > 0)
            {
                int idx = grid.SelectedRows[0].Index;
                var concepto = _listaConceptos[idx];
                if (concepto.id > 0)
                {
                    if (!esEditarActuacion)
                        eliminarConceptoBD(concepto);
                    else
                        _listaConceptosEliminar.Add(concepto);
                }

                _listaConceptos.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Deletes the account row by its "id" column in the database, then removes it from the
        /// DataTable and rebinds so the grid and the oportunidad event see the new row count.
        /// </summary>
        private void eliminarConceptoOporPredef()
        {
            if (grid.SelectedRows.Count > 0)
            {
                int icodopor = grid.SelectedRows[0].Index;
                //borrar de la base de datos
                var id = (int)tablaConceptosOpor.Rows[icodopor]["id"];
                Modelo.Factorias.Servicios.ServicioOporPredefCuentas.eliminarOporpredefcuentas(this.instancia, this.numEmpresa, id);
                tablaConceptosOpor.Rows.RemoveAt(icodopor);

                refrescarGridConceptos();
            }
        }

        private void modificarConceptoOporPredef()
        {
            if (grid.SelectedRows.Count > 0)
            {
                int icodopor = grid.SelectedRows[0].Index;
                //borrar de la base de datos
                var id = (int)tablaConceptosOpor.Rows[icodopor]["id"];
                Modelo.Factorias.Servicios.ServicioOporPredefCuentas.eliminarOporpredefcuentas(this.instancia, this.numEmpresa, id);
                tablaConceptosOpor.Rows.RemoveAt(icodopor);
                refrescarGridConceptos();
            }

        }

        /// <summary>
        /// Picks the delete call by runtime type: segclider rows go to eliminarSegclider, and any
        /// other IActuServicios is treated as a predefined actuación service.
        /// </summary>
        private void eliminarConceptoBD(IActuServicios concepto)
        {
            if (concepto is segclider)
                Modelo.Factorias.Servicios.ServicioSegCliDer.eliminarSegclider(this.instancia, this.numEmpresa, concepto.id);
            else
                Modelo.Factorias.Servicios.ServicioSegCliDer.eliminarActupredefservicios(this.instancia, this.numEmpresa, concepto.id);
        }

        /// <summary>
        /// Each concept type needs its own dialog constructor. The concept may be null when
        /// btnAltas opens the dialog for a new one, and casting null to the concrete type passes.
        /// </summary>
        private frmEditarConceptoActu getFrmEditarConcepto(IActuServicios concepto)
        {
            if (Tipo == ETipo.ConceptosSegcli)
                return new frmEditarConceptoActu(this.contexto,
                    this.inumexp, this.dfechaact, this.linea, (segclider)concepto);
            else if (Tipo == ETipo.ConceptosSegexp)
                return new frmEditarConceptoActu(this.contexto,
                    this.inumexp, this.iyear, this.dfechaact, this.linea, (segclider)concepto);
            else
                return new frmEditarConceptoActu(this.contexto, this.codigoactuaci, (actuPredefServicios)concepto);
        }

        /// <summary>
        /// Unsaved concepts (id &lt;= 0) and every ConceptosActuaci concept can always be changed.
        /// Otherwise the displayed Cobrar text decides: blank, "No cobrar" and "Pendiente de
        /// cobrar" pass, while values such as "Facturado" or "En Cuentas" block. A concept with a
        /// stock movement is also blocked. A row index outside the grid returns false with a null
        /// error.
        /// </summary>
        private bool esConceptoModificable(int numFila, bool eliminar, out string error)
        {
            const string NO_COBRAR = "No cobrar";
            const string PENDIENTE = "Pendiente de cobrar";

            if (numFila >= 0 && numFila < grid.Rows.Count)
            {
                List<string> estados = new List<string> { NO_COBRAR, PENDIENTE };

                int id = Convert.ToInt32(grid.Rows[numFila].Cells["id"].Value);
                if (id <= 0 || Tipo == ETipo.ConceptosActuaci)
                {
                    error = null;
                    return true;
                }

                // FormattedValue is the text produced by grid_CellFormatting, so this check
                // depends on the state strings defined at the bottom of the class.
                string cobrar = Convert.ToString(grid.Rows[numFila].Cells["Cobrar"].FormattedValue);
                var facturado = !string.IsNullOrEmpty(cobrar) && !estados.Contains(cobrar);
                if (facturado)

                {
                    error = string.Format("No se puede {0} un concepto ya facturado",
                        eliminar ? "eliminar" : "modificar");
                    return false;
                }

                var existeMov = ServicioMovimientosStock.existeMovimientoStockSegclider(instancia, numEmpresa, id);
                if (existeMov)
                {
                    error = string.Format("Para poder {0} es necesario eliminar el movimiento de stock",
                        eliminar ? "eliminarlo" : "modificarlo");
                    return false;
                }
                error = null;
                return true;
            }

            error = null;
            return false;
        }

        /// <summary>
        /// Looks up a custom caption for "lbl" + campo under the segclider labels; when none is
        /// stored, the raw name such as "Campo1" becomes the column header.
        /// </summary>
        private string ColocarEtiqueta(string campo)
        {
            string urlBD = "";
            urlBD = ServicioComun.ObtenerEtiquetaArticulos(this.instancia, "segclider", "lbl" + campo);
            if (string.IsNullOrEmpty(urlBD))
                return campo;
            else
                return urlBD;
        }

        /// <summary>
        /// Método que despliega un form para modificar
        /// los datos de un servicio.
        /// </summary>
        private void Modificar()
        {
            //Comprobamos que haya una columna seleccionada
            if (grid.SelectedRows.Count == 0) return;

            string error;
            int idx = grid.SelectedRows[0].Index;

            // In oportunidad mode, the selected DataRow is turned into an entity for the dialog.
            // On OK, the database row is updated only if the row has an id, and then the whole
            // table is reloaded from the database instead of patching the row.
            if (esOporPredef)
            {
                var tabla = (grid.DataSource as System.Data.DataTable);
                System.Data.DataRow filacuenta = tabla.Rows[idx];
                Modelo.Entidades.oporPredefCuentas opor = ObtenerOporPredefCuentaDataRow(filacuenta);
                var frmConcepto = new Comun.Historial.frmEditarConceptoActu(contexto, opor);

                if (frmConcepto.ShowDialog() == DialogResult.OK)
                {
                    Modelo.Entidades.oporPredefCuentas entidadactualizar = frmConcepto.getOporPredefcuentas();
                    if (filacuenta["id"] != null && !string.IsNullOrEmpty(filacuenta["id"].ToString()))
                    {
                        entidadactualizar.id = int.Parse(filacuenta["id"].ToString());
                        Modelo.Factorias.Servicios.ServicioOporPredefCuentas.actualizarOporpredefcuentas(this.instancia, this.numEmpresa, entidadactualizar);
                        this.tablaConceptosOpor = Modelo.Factorias.Servicios.ServicioOporPredefCuentas.obtenerCuentasOporPredef(this.instancia, this.numEmpresa, this._codOpor);
                        refrescarGridConceptos();
                    }
                }
            }
            else
            {
                // The row must pass esConceptoModificable first; otherwise the reason is shown and
                // the dialog never opens.
                if (esConceptoModificable(idx, false, out error))
                {
                    IActuServicios concepto = _listaConceptos[idx];
                    frmEditarConceptoActu frmConcepto = getFrmEditarConcepto(concepto);
                    if (frmConcepto.ShowDialog() == DialogResult.OK)
                    {
                        //Recuperamos de la ventana el artículo modificado y actualizamos
                        if (Tipo != ETipo.ConceptosActuaci)
                        {
                            concepto = frmConcepto.getSegclider();
                            if (!esEditarActuacion)
                                Modelo.Factorias.Servicios.ServicioSegCliDer.actualizarSegclider(this.instancia, this.numEmpresa, (segclider)concepto);
                        }
                        else
                        {
                            concepto = frmConcepto.getActuPredefServicios();
                            if (!esEditarActuacion)
                                Modelo.Factorias.Servicios.ServicioSegCliDer.actualizarActupredefservicios(this.instancia, this.numEmpresa, (actuPredefServicios)concepto);
                        }

                        this._listaConceptos[idx] = concepto;
                        refrescarGridConceptos();
                    }
                }
                else
                    MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private Modelo.Entidades.oporPredefCuentas ObtenerOporPredefCuentaDataRow(System.Data.DataRow row)
        {
            return Modelo.Entidades.oporPredefCuentas.FromDataRow(row);
        }

        /// <summary>
        /// Only rows bound to a segclider whose bhonoarticulo is 1 can be toggled. In single mode
        /// bmovstock flips 1 to 0, and 0 or null to 1; with MarcarTodos it is forced to 1, and rows
        /// already at 1 are skipped before the modifiable check.
        /// </summary>
        private void CambiarMarcaMovStock(int RowIndex, bool MarcarTodos)
        {
            var ssegcli = this.grid.Rows[RowIndex].DataBoundItem as segclider;
            if (ssegcli == null) return;
            if (((IActuServicios)ssegcli).bhonoarticulo != 1) return;
            if (MarcarTodos && ssegcli.bmovstock == 1) return;

            string error;
            if (!esConceptoModificable(RowIndex, false, out error))
            {
                MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            ssegcli.bmovstock = MarcarTodos ? (short?)1 : ssegcli.bmovstock == 1 ? (short?)0 : (short?)1;
            if (!esEditarActuacion)
                Modelo.Factorias.Servicios.ServicioSegCliDer.actualizarSegclider(this.instancia, this.numEmpresa, ssegcli);
        }

        /// <summary>
        /// Handler for barcodes accepted by pnlCapturaKeys1; an unknown barcode is ignored, while a
        /// match goes through CrearConcepto and so gets the same tariff check and persistence rules
        /// as a manual add.
        /// </summary>
        private void CrearConceptoArticulo(string codigoBarras)
        {
            AuxArticulos Aux = new AuxArticulos(this.contexto);
            //Buscamos el articulo con los codigo de barras
            var articulo = Aux.BuscarArticuloPorCodigoBarras(codigoBarras);
            if (articulo != null)
            {
                //Obtenemos el concepto y lo añadimos
                var concepto = Aux.ObtenerSegcliderDesdeArticulo(articulo);
                this.CrearConcepto(concepto);
            }
        }

        #region Funciones Públicas
        /// <summary>
        /// Carga los datos de los conceptos 
        /// </summary>
        /// <param name="contexto">contexto</param>
        /// <param name="inumexp">Numero actuación</param>
        /// <param name="iyear">Year de la actuación</param>
        /// <param name="dfechaact">Fecha de la actuación</param>
        /// <param name="linea">Linea</param>
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int? inumexp, int? iyear, DateTime dfechaact, int linea, bool desdeAgenda = false)
        {
            // A null key becomes -1, and an inumexp of -1 makes cargarConceptos bind an empty list
            // instead of querying.
            this.inumexp = inumexp ?? -1;
            this.iyear = iyear ?? -1;
            this.dfechaact = dfechaact;
            this.linea = linea;
            // Quick add is hidden when the panel is opened from the agenda.
            if (desdeAgenda)
            {
                btnAltaRapida.Visible = false;
                btnAltaRapida2.Visible = false;
            }
            auxCargarDatos(contexto);
        }

        /// <summary>
        /// Forces ConceptosActuaci through _Tipo, so the client and expediente keys left in the
        /// fields do not affect the mode.
        /// </summary>
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int codigoactuaci)
        {
            this.codigoactuaci = codigoactuaci;
            this._Tipo = ETipo.ConceptosActuaci;
            this.btnAltaRapida.Visible = this.btnAltaRapida2.Visible = false;
            auxCargarDatos(contexto);
        }

        /// <summary>
        /// esOporPredef must be set before loading so refrescarGridConceptos binds the DataTable;
        /// _Tipo and _codOpor are set afterwards, which works because the code is passed to the
        /// loader as an argument.
        /// </summary>
        public void CargarDatosOportunidadesPredefinidas(Modelo.Contexto.ContextoUsu contexto, int codigoOportunidadPredefinida)
        {
            this.btnAltaRapida.Visible = this.btnAltaRapida2.Visible = false;
            this.esOporPredef = true;
            auxCargarDatosOporPredef(contexto, codigoOportunidadPredefinida);
            this._Tipo = ETipo.ConceptosOporPredef;
            this._codOpor = codigoOportunidadPredefinida;
        }

        private void auxCargarDatosOporPredef(Modelo.Contexto.ContextoUsu contexto, int codigoOportunidadPredefinida)
        {
            this.contexto = contexto;
            //Cargamos por primera vez.

            CrearRejillaOporPredef();
            cargarConceptosOporPredef(codigoOportunidadPredefinida);

        }

        /// <summary>
        /// Builds the columns once, loads the concepts, then enables or disables the edit buttons
        /// according to the expediente's state.
        /// </summary>
        private void auxCargarDatos(Modelo.Contexto.ContextoUsu contexto)
        {
            this.contexto = contexto;
            //Cargamos por primera vez.
            CrearRejilla();
            cargarConceptos();

            DeshabilitarEdicion();
        }

        private string conceptoServicios;
        private string conceptoArticulos;
        /// <summary>
        /// Fills the two labels shown in the concept column from configuration, falling back to
        /// "SERVICIO" and "ARTÍCULO" when the setting is empty or only whitespace.
        /// </summary>
        private void cargarEtiquetasConceptos()
        {
            conceptoServicios = configuracion.persohono;
            if (string.IsNullOrEmpty(conceptoServicios) || conceptoServicios.Trim().Length == 0) conceptoServicios = "SERVICIO";
            conceptoArticulos = configuracion.persoArt;
            if (string.IsNullOrEmpty(conceptoArticulos) || conceptoArticulos.Trim().Length == 0) conceptoArticulos = "ARTÍCULO";
        }
        private void CrearRejilla()
        {
            // Later calls return here before any handler is attached, so CellDoubleClick and the
            // key handlers are wired once.
            if (rejillaInicializada) return;
            grid.ClaveRegistro = "Comun\\EditarEditarAcutacion\\gridConceptos";

            List<Controles.Grid.IColumnaGrid> cols = new List<Controles.Grid.IColumnaGrid>();
            cols.Add(new Controles.Grid.ColumnaGridTexto("Concepto", STOCK_HONORARIO, 100));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Referencia", "referencia", 80));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "descripcion", 120));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Uds.", "unidades", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Precio Uds.", "preciounidad", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto("%Dcto.", "dcto", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Cobrar", "Cobrar", 60));
            // The hidden columns idcontrolmutua, id and facturar are read by name in
            // grid_CellFormatting and esConceptoModificable, so they must stay in the column list
            // even though they are not shown.
            cols.Add(new Controles.Grid.ColumnaGridTexto("", "idcontrolmutua", 60, false));
            cols.Add(new Controles.Grid.ColumnaGridTexto("", "id", 60, false));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Factura", "Factura", 60));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Año Factura", "yearFactura", 60));
            cols.Add(new Controles.Grid.ColumnaGridTexto("", "facturar", 60, false));
            // The stock column exists only when bverStock is 1, which is why grid_CellFormatting
            // locates it with GetColumnIndex instead of by indexer.
            if (configuracion.bverStock == 1) cols.Add(new Controles.Grid.ColumnaGridImagen("Stock", STOCK_ARTICULO_CHECK, 45, true));

            cols.Add(new Controles.Grid.ColumnaGridTexto(ColocarEtiqueta("Campo1"), "campo1", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto(ColocarEtiqueta("Campo2"), "campo2", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto(ColocarEtiqueta("Campo3"), "campo3", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto(ColocarEtiqueta("Campo4"), "campo4", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto(ColocarEtiqueta("Campo5"), "campo5", 75));
            cols.Add(new Controles.Grid.ColumnaGridTexto(ColocarEtiqueta("Campo6"), "campo6", 75));

            grid.añadirColumnas(cols);
            grid.NombreColumnaPrincipal = "descripcion";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            cargarEtiquetasConceptos();
            // Header clicks (row -1) are ignored. In edit mode, a double click on the stock column
            // toggles the mark; any other cell opens the modify dialog.
            grid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex == -1) return;
                if (esEditarActuacion && grid.Columns[e.ColumnIndex].Name == STOCK_ARTICULO_CHECK)
                    CambiarMarcaMovStock(e.RowIndex, false);
                else
                    Modificar();
            };
            // Bulk stock marking is offered only while editing, which matches CambiarMarcaMovStock
            // writing nothing to the database in that mode.
            if (esEditarActuacion) grid.ContextMenuStrip = mnuRightClick;

            rejillaInicializada = true;
            ConfigurarPanelCapturaKeys();

        }

        /// <summary>
        /// Does nothing unless article capture is enabled. The grid's key events are forwarded to
        /// pnlCapturaKeys1 so a barcode reader that types like a keyboard is caught, and each
        /// accepted string becomes a new concept.
        /// </summary>
        private void ConfigurarPanelCapturaKeys()
        {
            if (!this.configuracion.CapturaArticulosActivada) return;
            //Evento KeyDown
            //Para poder capturar tanto la tecla de una forma como 
            //para cuando el lector es como un teclado.
            grid.KeyDown += new KeyEventHandler(grid_KeyDown);
            grid.KeyPress += new KeyPressEventHandler(grid_KeyPress);
            grid.Focus();
            //Configurar pnlCapturava
            pnlCapturaKeys1.Intervalo = 5000;
            pnlCapturaKeys1.StringAceptado += CrearConceptoArticulo;
        }

        /// <summary>
        /// The oportunidad grid has its own column set; the capítulo and subcapítulo columns are
        /// added only when the matching config value exists and is above zero.
        /// </summary>
        private void CrearRejillaOporPredef()
        {
            //Configurar columnas
            if (rejillaInicializada) return;
            grid.ClaveRegistro = "Comun\\EditarOporPredef\\gridConceptos";

            List<Controles.Grid.IColumnaGrid> cols = new List<Controles.Grid.IColumnaGrid>();
            cols.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "sdescripcion", 120));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Uds.", "unidades", 30));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Precio Uds.", "fpreciounitario", 30));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Previsto", "previsto", 30));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Descuento", "dcto", 30));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Total", "total", 30));
            cols.Add(new Controles.Grid.ColumnaGridTexto("Tipo Cuenta", "tipoCuenta", 75));
            var vercapituloacutacion = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(
            this.instancia, this.numEmpresa, "VerCapituloEnEditarConceptoActu");

            var versubcapituloactuacion = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(
          this.instancia, this.numEmpresa, "VerSubCapituloEnEditarConceptoActu");
            if (vercapituloacutacion != null && vercapituloacutacion.valor > 0)
                cols.Add(new Controles.Grid.ColumnaGridTexto("Capítulo", "capituloconcepto", 80));

            if (versubcapituloactuacion != null && versubcapituloactuacion.valor > 0)
                cols.Add(new Controles.Grid.ColumnaGridTexto("Subcapítulo", "subcapitulo", 80));

            grid.añadirColumnas(cols);
            grid.NombreColumnaPrincipal = "sdescripcion";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex == -1) return;
            };

            rejillaInicializada = true;
        }


        /// <summary>
        /// Adds the concepts of a predefined actuación to the list, tagged with its code, without
        /// saving them. crearConcepto later skips inserting segclider rows whose icodigoactupredef
        /// is above zero.
        /// </summary>
        public void añadirConceptosPredefinida(int? icodActuPredef)
        {
            //Cargamos la auctuacion predfinida.
            if (icodActuPredef == null || _listaConceptos == null) return;
            var lista = Modelo.Factorias.Servicios.ServicioSegCliDer.getListaServiciosActuPredef(this.instancia, this.numEmpresa, (int)icodActuPredef);
            foreach (segclider concepto in lista)
            {
                concepto.icodigoactupredef = icodActuPredef;
                AñadirConcepto(concepto);
            }
        }

        /// <summary>
        /// With no inumexp, or no date outside ConceptosActuaci, nothing is queried and the current
        /// list is rebound. After the ConceptosActuaci overload, inumexp keeps its default of 0, so
        /// loading proceeds. The list is cleared first, so reloading replaces the concepts rather
        /// than adding to them.
        /// </summary>
        private void cargarConceptos()
        {
            if (inumexp < 0 || (Tipo != ETipo.ConceptosActuaci && dfechaact == DateTime.MinValue))
            {
                refrescarGridConceptos();
                return;
            }

            DataTable dt = null;

            _listaConceptos.Clear();


            if (Tipo == ETipo.ConceptosSegcli)
                dt = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuacion(this.instancia, this.numEmpresa, inumexp, dfechaact, linea);
            else if (Tipo == ETipo.ConceptosSegexp)
                dt = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuacion(this.instancia, this.numEmpresa, inumexp, iyear, dfechaact, linea);
            else
                dt = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuPredef(this.instancia, this.numEmpresa, codigoactuaci);

            foreach (DataRow dr in dt.Rows)
            {
                IActuServicios concepto;
                // Every row becomes a segclider except in ConceptosActuaci, where it becomes
                // actuPredefServicios; the casts in the grabar methods depend on this.
                if (Tipo != ETipo.ConceptosActuaci)
                    concepto = segclider.FromDataRow(dr);
                else
                    concepto = actuPredefServicios.FromDataRow(dr);

                AñadirConcepto(concepto);
            }
            refrescarGridConceptos();
        }

        /// <summary>
        /// Replaces the whole table with a fresh query and rebinds, which also raises
        /// TieneConceptosEvent.
        /// </summary>
        private void cargarConceptosOporPredef(int codOportunidadPredefinida)
        {

            this.tablaConceptosOpor = Modelo.Factorias.Servicios.ServicioOporPredefCuentas.obtenerCuentasOporPredef(this.instancia,
                this.numEmpresa, codOportunidadPredefinida);
            refrescarGridConceptos();
        }

        /// <summary>
        /// In oportunidad mode, an explicit table takes priority over tablaConceptosOpor and
        /// listeners get the new row count. Otherwise, the concept list is rebound and no event is
        /// raised.
        /// </summary>
        private void refrescarGridConceptos(DataTable tabla = null)
        {
            if (esOporPredef)
            {
                this.grid.DataSource = tabla ?? this.tablaConceptosOpor;
                if (this.TieneConceptosEvent != null)
                {
                    var args = new TieneConceptosEventArg();
                    args.tieneConceptos = (this.grid.Rows.Count > 0);
                    TieneConceptosEvent(this, args);
                }
            }
            else
                grid.DataSource = _listaConceptos;

            grid.Refresh();
        }


        /// <summary>
        /// Stamps the client keys on the concept. When the concept's own iyear is -1, its
        /// expediente fields are cleared so the row belongs to the client only.
        /// </summary>
        private void modificarSegcliderCliente(segclider concepto, int icodcli, DateTime dfechaact, int linea)
        {
            concepto.icodcli = icodcli;
            concepto.dfechaact = dfechaact;
            concepto.linea = linea;
            if (concepto.iyear == -1)
            {
                concepto.inumexp = null;
                concepto.iyear = null;
                concepto.dfechaactexp = null;
            }
        }

        /// <summary>
        /// Asks once for each concept whose tariff differs from IdTarifa, and returns false on the
        /// first answer other than Yes. With IdTarifa null, no question is asked and the result is
        /// true.
        /// </summary>
        public bool ComprobarTarifaConceptos()
        {
            foreach (segclider concepto in _listaConceptos)
            {
                if ((IdTarifa != null && concepto.idTarifa != null) && (IdTarifa != concepto.idTarifa))
                {
                    if (MessageBoxHelper.ShowQuestion("Las tarifas de los conceptos y actuación son diferentes. ¿Deseas continuar?") != DialogResult.Yes)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Restamps every concept, saved or new, with the client keys before saving, so existing
        /// rows are moved to the given client, date and line.
        /// </summary>
        public void grabarConceptosSegcli(int icodcli, DateTime dfechaact, int linea)
        {
            foreach (segclider concepto in _listaConceptos)
                modificarSegcliderCliente(concepto, icodcli, dfechaact, linea);

            grabarConceptos();
        }

        /// <summary>
        /// Sets the expediente keys and clears the client and client-date fields, so a concept
        /// saved this way is linked only to the expediente.
        /// </summary>
        private void modificarSegcliderExp(segclider concepto, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            concepto.inumexp = inumexp;
            concepto.iyear = iyear;
            concepto.dfechaactexp = dfechaact;
            concepto.lineaexp = linea;

            //Para parte mixta
            concepto.icodcli = null;
            concepto.dfechaact = null;
        }

        /// <summary>
        /// Unlike the client variant, only concepts not yet saved get the expediente keys; existing
        /// ones keep theirs.
        /// </summary>
        public void grabarConceptosSegexp(int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            foreach (segclider conceptoAFacturar in _listaConceptos)
            {
                if (esNuevo(conceptoAFacturar))
                    modificarSegcliderExp(conceptoAFacturar, inumexp, iyear, dfechaact, linea);
            }
            grabarConceptos();
        }

        public void grabarConceptosActuaci(int codigoactuaci)
        {
            foreach (actuPredefServicios concepto in _listaConceptos)
            {
                if (esNuevo(concepto))
                    modificarActuPredefServicios(codigoactuaci, concepto);
            }
            grabarConceptos();
        }

        /// <summary>
        /// New concepts are inserted and get their generated id back; the rest are updated through
        /// the service that matches Tipo. Queued deletions run last.
        /// </summary>
        private void grabarConceptos()
        {
            foreach (IActuServicios concepto in _listaConceptos)
            {
                if (esNuevo(concepto))
                    crearConcepto(concepto);
                else
                {
                    if (Tipo != ETipo.ConceptosActuaci)
                        Modelo.Factorias.Servicios.ServicioSegCliDer.actualizarSegclider(this.instancia, this.numEmpresa, (segclider)concepto);
                    else
                        Modelo.Factorias.Servicios.ServicioSegCliDer.actualizarActupredefservicios(this.instancia, this.numEmpresa, (actuPredefServicios)concepto);
                }
            }

            foreach (IActuServicios concepto in _listaConceptosEliminar)
                eliminarConceptoBD(concepto);
        }

        private void modificarActuPredefServicios(int codigoactuaci, actuPredefServicios concepto)
        {
            if (esNuevo(concepto))
                concepto.icodActu = codigoactuaci;
        }

        private void crearConceptoActuaci(int codigoactuaci, actuPredefServicios concepto)
        {
            if (esNuevo(concepto))
            {
                modificarActuPredefServicios(codigoactuaci, concepto);
                crearConcepto(concepto);
            }
        }

        /// <summary>
        /// Inserts only concepts without an id. A segclider carrying a predefined-actuación code
        /// above zero is not inserted here and keeps its id of zero or less.
        /// </summary>
        private void crearConcepto(IActuServicios concepto)
        {
            if (esNuevo(concepto))
            {
                if (concepto is segclider)
                {
                    if (((segclider)concepto).icodigoactupredef == null || ((segclider)concepto).icodigoactupredef <= 0)
                        concepto.id = Modelo.Factorias.Servicios.ServicioSegCliDer.crearSegclider(this.instancia, this.numEmpresa, (segclider)concepto);
                }
                else
                    concepto.id = Modelo.Factorias.Servicios.ServicioSegCliDer.crearActupredefservicios(this.instancia, this.numEmpresa, (actuPredefServicios)concepto);
            }
        }

        public void AñadirConcepto(IActuServicios concepto)
        {
            _listaConceptos.Add(concepto);
        }

        /// <summary>
        /// A null concept also counts as new, so callers never dereference it after this check.
        /// </summary>
        private bool esNuevo(IActuServicios concepto)
        {
            return concepto == null || concepto.id <= 0;
        }

        /// <summary>
        /// If the user declines a tariff mismatch, nothing is added. Otherwise the concept is added
        /// first; then, unless editing is deferred, expediente or client keys are stamped, or for
        /// ConceptosActuaci the concept is inserted in the database at once.
        /// </summary>
        private void CrearConcepto(IActuServicios concepto)
        {
            segclider c = concepto as segclider;
            //Comprobacion de tarifas.
            if (IdTarifa != null && c != null && c.idTarifa != null && (IdTarifa != c.idTarifa))
            {
                if (MessageBoxHelper.ShowQuestion("La tarifa del concepto es diferente a la tarifa de la actuación. ¿Deseas continuar?") != DialogResult.Yes)
                    return;
            }
            //Añadir a la lista y actualizar el datagridview
            AñadirConcepto(concepto);
            if (!this.esEditarActuacion)
            {
                //Cuando sea una parte mixta , pasara por esta parte
                if (Tipo == ETipo.ConceptosSegexp)
                    modificarSegcliderExp((segclider)concepto, inumexp, iyear, dfechaact, linea);
                else if (Tipo == ETipo.ConceptosSegcli)
                    modificarSegcliderCliente((segclider)concepto, inumexp, dfechaact, linea);
                else
                    crearConceptoActuaci(codigoactuaci, (actuPredefServicios)concepto);
            }
            refrescarGridConceptos();
        }

        /// <summary>
        /// Inserts the account and rebinds the current table; btnAltas then reloads the table from
        /// the database so the new row appears.
        /// </summary>
        private void CrearConceptoOportunidadPredefinida(Modelo.Entidades.oporPredefCuentas oporPredefCuentas)
        {
            Modelo.Factorias.Servicios.ServicioOporPredefCuentas.crearOporpredefcuentas(this.instancia, this.numEmpresa, oporPredefCuentas);
            refrescarGridConceptos();
        }


        /// <summary>
        /// The panel is created and subscribed once, on first use, so the ConceptoAceptado handler
        /// is never attached twice. Each call resets it and shows it under the grid.
        /// </summary>
        private void AltaRapidaConcepto()
        {
            if (pnlAltaRapida == null)
            {
                //Creamos el panel la primera vez
                this.pnlAltaRapida = new Facturas.pnlAltaRapidaConcepto(false);
                this.pnlAltaRapida.Name = "pnlAltaRapida";
                this.pnlAltaRapida.BorderStyle = BorderStyle.FixedSingle;
                this.pnlAltaRapida.ConceptoAceptado += pnlAltaRapida_ConceptoAceptado;
                this.pnlAltaRapida.Inicializar(this.instancia, this.numEmpresa, this.configuracion);
            }
            
            pnlAltaRapida.Reiniciar();
            pnlAltaRapida.Show(grid, new Point(0, grid.Height));
        }




        /// <summary>
        /// The panel reopens after every answer so several concepts can be entered in a row; in
        /// ConceptosActuaci an accepted concept is not added.
        /// </summary>
        void pnlAltaRapida_ConceptoAceptado(object sender, ConceptoRapido nuevo)
        {
            if (nuevo != null)
            {
                if (this.Tipo != ETipo.ConceptosActuaci)
                    this.CrearConcepto(nuevo.ToSegclider());
            }

            AltaRapidaConcepto();
        }

        /// <summary>
        /// When both inumexp and iyear are nonzero, the expediente's state is read; editing stays
        /// enabled only if the operator has bmodifExpBaja or the state is not "Cerrado". Both
        /// button sets are switched together.
        /// </summary>
        public void DeshabilitarEdicion()
        {
            
            bool habilitar = true;

            if (this.inumexp != 0 && this.iyear != 0)
            {
                //Los expedientes cerrados solo los pueden modificar los operadores con bmodifExpBaja
                string estadoexpediente = (string)ServicioExpedientes.obtenerExpedienteCampo(this.instancia,
                    this.numEmpresa, this.inumexp, this.iyear, "estado");

                habilitar = operador.bmodifExpBaja || estadoexpediente != "Cerrado";
            }


            btnAltaRapida.Enabled = habilitar;
            btnAltaRapida2.Enabled = habilitar;

            btnAltas.Enabled = habilitar;
            btnAltas2.Enabled = habilitar;

            btnBajas.Enabled = habilitar;
            btnBajas2.Enabled = habilitar;

            btnModificar.Enabled = habilitar;
            btnModificar2.Enabled = habilitar;

        }
        #endregion

        #region Eventos
        /// <summary>
        /// In oportunidad mode, a new account stamped with the current oportunidad code is edited,
        /// created on OK, and the table is then reloaded.
        /// </summary>
        private void btnAltas_Click(object sender, EventArgs e)
        {
            if (this.esOporPredef)
            {
                Modelo.Entidades.oporPredefCuentas oporPredefCuentas = new Modelo.Entidades.oporPredefCuentas();
                oporPredefCuentas.icodopor = this._codOpor;
                frmEditarConceptoActu frmConcepto = new frmEditarConceptoActu(this.contexto, oporPredefCuentas);
                if (frmConcepto.ShowDialog() == DialogResult.OK)
                {
                    Modelo.Entidades.oporPredefCuentas oporEstado = frmConcepto.getOporPredefcuentas();
                    CrearConceptoOportunidadPredefinida(frmConcepto.getOporPredefcuentas());
                    cargarConceptosOporPredef(_codOpor);
                }
            }
            else
            {
                // With a null concept, the dialog starts empty; marking it NUEVO before ShowDialog
                // tells it that this is an addition rather than an edit.
                frmEditarConceptoActu frmConcepto = getFrmEditarConcepto(null);

                // NUEVO
                frmConcepto.Concepto.estado = Comun.Facturas.Clases.Concepto.estadoConcepto.NUEVO;


                if (frmConcepto.ShowDialog() == DialogResult.OK)
                {
                    //Recuperamos el artículo modificado y actualizamos
                    if (Tipo != ETipo.ConceptosActuaci)
                        CrearConcepto(frmConcepto.getSegclider());
                    else
                        CrearConcepto(frmConcepto.getActuPredefServicios());
                }
            }
        }

        private void btnAltaRapida_Click(object sender, EventArgs e)
        {
            AltaRapidaConcepto();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        /// <summary>
        /// After the user confirms, oportunidad rows are deleted without the invoicing check.
        /// Concept rows must pass esConceptoModificable with eliminar set to true, which only
        /// changes the wording of the message.
        /// </summary>
        private void btnBajas_Click(object sender, EventArgs e)
        {
            //Comprobamos que haya una línea seleccionada
            if (grid.SelectedRows.Count > 0)
            {
                string error;

                int idx = grid.SelectedRows[0].Index;

                if (grid.SelectedRows.Count == 0 || MessageBox.Show("¿Desea eliminar el concepto seleccionado?", "Eliminar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                if (esOporPredef)
                {
                    eliminarConceptoOporPredef();
                }
                else if (esConceptoModificable(idx, true, out error))
                {
                    eliminarConcepto();
                    refrescarGridConceptos();
                }
                else
                    MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Forces the stock mark on every eligible row. A row that fails the modifiable check shows
        /// its own warning, and the loop goes on to the next row.
        /// </summary>
        private void mnuMarcarMovStockBloque_Click(object sender, EventArgs e)
        {
            if (_listaConceptos == null || this.grid.Rows.Count == 0) return;
            for (int i = 0; i < this.grid.Rows.Count; i++)
            {
                CambiarMarcaMovStock(i, true);
            }
            this.grid.Refresh();
        }
        #endregion

        /// <summary>
        /// Oportunidad rows are skipped because their grid lacks the concept, Cobrar and stock
        /// columns looked up below.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (esOporPredef) return;
             if (e.ColumnIndex == this.grid.Columns[STOCK_HONORARIO].Index)
            {
                // A null, DBNull or value of zero or less shows the service label, and any
                // positive value the article label; for example, 0 shows "SERVICIO" when no custom
                // label is set.
                e.Value = e.Value == DBNull.Value || e.Value == null || Convert.ToInt32(e.Value) <= 0
                    ? conceptoServicios
                    : conceptoArticulos;
                
                    
            }
            if (e.ColumnIndex == grid.GetColumnIndex(STOCK_ARTICULO_CHECK))
            {
                var ssegcli = this.grid.Rows[e.RowIndex].DataBoundItem as segclider;
                if (ssegcli == null || ((IActuServicios)ssegcli).bhonoarticulo != 1)
                {
                    e.Value = null;
                    return;
                }

                // A movstockarticulo of 3 shows the check image, and any other value shows the
                // "no" image; non-article rows show no image.
                if (ssegcli.movstockarticulo == 3)
                    e.Value = Comun.Properties.Resources.check2;
                else
                    e.Value = Comun.Properties.Resources.no;
            }
            else if (e.ColumnIndex == this.grid.Columns["Cobrar"].Index)
            {
                // The Cobrar text is derived in this order. A nonzero mutua id gives "Cobrado a
                // Mutua". For a saved row, a prev line gives "Cobrado Sin Factura", an invoice
                // marked 'S' gives "Facturado", and a client account gives "En Cuentas". Anything
                // else falls back to the facturar flag. These service calls run each time the cell
                // is formatted.
                int idxidcontrolmutua = this.grid.Columns["idcontrolmutua"].Index;
                int? idcontrolmutua = Convert.ToInt32(this.grid.Rows[e.RowIndex].Cells[idxidcontrolmutua].Value);

                string estado = null;
                if (idcontrolmutua == null || idcontrolmutua == 0)
                {
                    int idxsegclider = this.grid.Columns["id"].Index;
                    int idsegcliderlineafact = Convert.ToInt32(this.grid.Rows[e.RowIndex].Cells[idxsegclider].Value);

                    if (idsegcliderlineafact > 0)
                    {
                        //Linea Prev
                        DataTable dtLineFac = Modelo.Factorias.Servicios.ServicioSegCliDer.buscarLinePrevSegclider(instancia, numEmpresa, idsegcliderlineafact);
                        if (dtLineFac != null && dtLineFac.Rows.Count > 0)
                            estado = SIN_FACTURA;
                        else
                        {
                            //Facturacion
                            bool encontrado = false;
                            int? numfact = null, yearfact = null;
                            DataTable dtFactura = Modelo.Factorias.Servicios.ServicioSegCliDer.buscarFacturaSegclider(instancia, numEmpresa, idsegcliderlineafact);

                            if (dtFactura != null && dtFactura.Rows.Count > 0)
                            {
                                DataRow drFactura = dtFactura.Rows[0];
                                if (Convert.ToChar(drFactura["facturado"]) == 'S' && drFactura["inumfactura"] != null)
                                {
                                    numfact = Convert.ToInt32(drFactura["inumfactura"]);
                                    yearfact = Convert.ToInt32(drFactura["yearfact"]);
                                    encontrado = true;
                                }
                            }

                            if (encontrado)
                            {
                                estado = FACTURADO;

                                if (numfact > 0)
                                {
                                    int idxFactura = this.grid.Columns["Factura"].Index;
                                    // Fills the invoice number and year cells of the same row as a
                                    // side effect of formatting Cobrar, but only with positive
                                    // values.
                                    this.grid.Rows[e.RowIndex].Cells[idxFactura].Value = numfact;
                                }
                                if (yearfact > 0)
                                {
                                    int idxyearfact = this.grid.Columns["yearFactura"].Index;
                                    this.grid.Rows[e.RowIndex].Cells[idxyearfact].Value = yearfact;
                                }
                            }
                            else
                            {
                                //Cuenta de cliente
                                DataTable dtCuencli = Modelo.Factorias.Servicios.ServicioSegCliDer.buscarCuencliSegclider(instancia, numEmpresa, idsegcliderlineafact);
                                if (dtCuencli != null && dtCuencli.Rows.Count > 0)
                                    estado = EN_CUENTAS;
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(estado))
                    {
                        int idxFacturar = this.grid.Columns["facturar"].Index;
                        // A facturar value of 1 gives "Pendiente de cobrar", and every other
                        // value, including 0, gives "No cobrar".
                        short? facturar = Convert.ToInt16(this.grid.Rows[e.RowIndex].Cells[idxFacturar].Value);

                        if (facturar.HasValue && facturar == 1)
                            estado = PENDIENTE;
                        else
                            estado = NO_COBRAR;
                    }
                }
                else
                    estado = COBRO_MUTUA;

                e.Value = estado;
            }
        }

        /// <summary>
        /// These texts are compared literally by esConceptoModificable, whose own constants must
        /// keep the same wording for the invoicing check to work.
        /// </summary>
        private static string NO_COBRAR = "No cobrar";
        private static string PENDIENTE = "Pendiente de cobrar";
        private static string COBRO_MUTUA = "Cobrado a Mutua";
        private static string SIN_FACTURA = "Cobrado Sin Factura";
        private static string EN_CUENTAS = "En Cuentas";
        private static string FACTURADO = "Facturado";

        /// <summary>
        /// Both handlers pass keys to pnlCapturaKeys1, which builds the barcode string and raises
        /// StringAceptado.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            pnlCapturaKeys1.ContenedorPnlKeyDown(e.KeyCode);
        }

        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            pnlCapturaKeys1.ContenedorPnlKeyPress(e.KeyChar);
        }
    }

    #endregion
}
