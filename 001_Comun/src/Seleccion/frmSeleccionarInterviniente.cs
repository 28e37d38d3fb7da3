using Comun.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Controles.Grid;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Properties;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Factorias;
using Modelo.Contexto;
using static Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes;
using Modelo.Entidades;
using Comun.AppContext;

namespace Comun.Seleccion
{
    /// <summary>
    /// Formulario para que el operador pueda seleccionar un Interviniente. Ofrece un filtro rápido por valores de los campos de los Intervinientes
    /// y una caja combo para elegir el tipo de Interviniente que se muestra
    /// </summary>
    public partial class frmSeleccionarInterviniente : MNMainForm
    {
        /// <summary>
        /// Contenedor y auxiliar de claves, para no eneviar muchos parámetros a cada método chico de este formulario
        /// </summary>
        private ContextoUsu contexto;
        private string instancia
        {
            get
            {
                // contexto must be a ContextoCom here; any other ContextoUsu throws
                // InvalidCastException on first use (the NIF/CIF label in InicializarPanelFiltro).
                return ((ContextoCom)contexto).instancia;
            }
        }
        public int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }
        private Operador operador
        {
            get { return contexto.operador; }
        }
        private config configuracion
        {
            get { return contexto.configuracion; }
        }

        /// <summary>
        /// Conjunto de la selección, al cerrar el formulario con botón aceptar
        /// </summary>
        public List<int> Seleccion { get; private set; } = new List<int>();

        /// <summary>
        /// Tipo de Interviniente elegido en la caja combo
        /// (Este tipo va a estar relacionado con equivalencias[ind] donde ind=cmbTipoInterviniente.CampoCombo.SelectedIndex)
        /// </summary>
        public TipoInterviniente TipoSeleccionado
        {
            get;
            private set;
        }

        /// <summary>
        /// Equivalencias entre las posiciones de la caja combo y los tipos de Intervinientes correspondientes
        /// </summary>
        private Dictionary<int, TipoInterviniente> equivalencias = new Dictionary<int, TipoInterviniente>();
        private Dictionary<TipoInterviniente, int> posiciones = new Dictionary<TipoInterviniente, int>();
        private Dictionary<TipoInterviniente, string> etiquetas = new Dictionary<TipoInterviniente, string>();

        /// <summary>
        /// Tipo de Interviniente que se recibe como argumento inicial
        /// </summary>
        private TipoInterviniente? tipoInterviniente;
        /// <summary>
        /// Cache de los datos que se van visitando, por tipo de Interviniente, para no consultarlos más de una vez
        /// </summary>
        private Dictionary<TipoInterviniente, DataTable> cache = new Dictionary<TipoInterviniente, DataTable>();

        /// <summary>
        /// DataTable con los datos que estamos manejando en este momento
        /// </summary>
        private DataTable datos;
        /// <summary>
        /// Filtro rápido en cuestión. Este atributo está al tanto de los cambios del panel de filtros rápidos.
        /// </summary>
        private string filtroRapido;

        /// <summary>
        /// Crea un formulario selector de intervinientes con los datos obtenidos a partir del contexto pasado como parámetro.
        /// </summary>
        /// <param name="contexto">Contexto del operador y la empresa con los que se está trabajando</param>
        /// <param name="tipo">Tipo de Interviniente inicial</param>
        public frmSeleccionarInterviniente(ContextoUsu contexto, TipoInterviniente? tipo = null)
        {
            this.contexto = contexto;
            tipoInterviniente = tipo;

            Icon = Resources.Listados;

            InitializeComponent();
        }

        private void Inicializar()
        {
            // The combo must be loaded before the filter panel is wired. A filter event with no
            // type chosen would query whatever TipoSeleccionado held.
            CrearRejilla();
            CargarComboTiposIntervinientes();
            InicializarPanelFiltro();

            if (AppContext.AppContext.BotoneraArriba)
            {
                List<Control> lbotones = new List<Control>();
                lbotones.Add(btnSeleccionar);
                lbotones.Add(btnCancelar);
                // The same button instances are handed over, so the Click handlers wired in the
                // designer keep working from the top bar.
                AuxMNStyle.CrearBotoneraSuperior(pnlPrincipal, lbotones.ToArray(), pnlFiltro.botonesTipoSeleccion, false, this, pnlBotoneraInf);
            }
        }

        /// <summary>
        /// Inicializa el objeto usado como lista de resultados
        /// </summary>
        private void CrearRejilla()
        {
            //Inicialización de las columnas
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // These two hidden columns must stay first. Seleccionar reads "codigo" by name, and
            // the Space check in frmSelInterviniente_KeyDown skips column indexes 0 and 1.
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("", "tipoInterviniente", 10, false));

            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 150));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 50));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 50));
            columnas.Add(new ColumnaGridFecha("F.Nacimiento", "fnacimiento"));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nif", 50));
            columnas.Add(new ColumnaGridTexto("Correo electrónico", "email", 100));
            columnas.Add(new ColumnaGridTexto("Tipo", "relacion", 100));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 100, false));
            columnas.Add(new ColumnaGridTexto("C. Postal", "codpostal", 50, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 100, false));
            columnas.Add(new ColumnaGridTexto("País", "pais", 100, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 100, false));

            gridIntervinientes.AutoGenerateColumns = false;
            gridIntervinientes.añadirColumnas(columnas);
            gridIntervinientes.NombreColumnaPrincipal = "nombre";
            gridIntervinientes.AutoAdjustColumnsWidthToGridWidth = true;

            //Para que se guarde la clave y aparezcan las columnas ocultas en configurar columnas
            gridIntervinientes.ClaveRegistro = "Comun\\SelInterviniente\\grid";
            gridIntervinientes.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.SoloMostrarOcultar;

            gridIntervinientes.TextoSinResultados = "Escribe en la caja de búsqueda para comenzar";
        }

        private void IncluirTipoEnCombo(TipoInterviniente tipo)
        {
            // The count is taken before Add, so pos equals the index the new item receives.
            // Example: with two items already present, the third type gets pos 2 and
            // equivalencias[2] maps back to it.
            int pos = cmbTipoInterviniente.CampoCombo.Items.Count;
            string etiq = Modelo.Factorias.Servicios.ServicioIntervinientes.EtiquetaPorTipoInterviniente(contexto, tipo, true);

            cmbTipoInterviniente.CampoCombo.Items.Add(etiq);
            etiquetas.Add(tipo, etiq);
            posiciones.Add(tipo, pos);
            // Dictionary.Add throws on a duplicate key, so each type may be included only once per
            // form. Combo items must be added only through this method, or indexes and
            // equivalencias drift apart.
            equivalencias.Add(pos, tipo);
        }

        /// <summary>
        /// Añade los tipos de Intervinientes a la caja combo, según la configuración y el operador
        /// </summary>
        private void CargarComboTiposIntervinientes()
        {

            // The order of these calls is the order of the combo, and the first type included
            // becomes the initial selection.
            if (configuracion.bVerBaseDatosClientes) IncluirTipoEnCombo(TipoInterviniente.Cliente);
            if (AppContext.AppContext.EtiquetasIni.clipot == "1") IncluirTipoEnCombo(TipoInterviniente.Potencial);
            if (configuracion.bverpaciente == 1) IncluirTipoEnCombo(TipoInterviniente.Paciente);
            if (configuracion.bveralumno == 1) IncluirTipoEnCombo(TipoInterviniente.Alumno);
            if (configuracion.bvercompania == 1) IncluirTipoEnCombo(TipoInterviniente.Compania);
            if (configuracion.bvermutua == 1) IncluirTipoEnCombo(TipoInterviniente.Mutua);
            if (configuracion.VerProveedores(operador)) IncluirTipoEnCombo(TipoInterviniente.Proveedor);
            if (configuracion.VerTerceros(operador)) IncluirTipoEnCombo(TipoInterviniente.Tercero);
            if (configuracion.bVerFinancieras) IncluirTipoEnCombo(TipoInterviniente.Financiera);
            if (configuracion.bvertrabajador == 1 && operador.bmostrarfichatrab != 1) IncluirTipoEnCombo(TipoInterviniente.Trabajador);
            if (configuracion.bvervoluntarios == 1) IncluirTipoEnCombo(TipoInterviniente.Voluntario);
            if (configuracion.bvermascota == 1) IncluirTipoEnCombo(TipoInterviniente.Mascota);
            if (configuracion.bVerRecursos) IncluirTipoEnCombo(TipoInterviniente.Recurso);
            if (configuracion.bverficcont == 1) IncluirTipoEnCombo(TipoInterviniente.Fichero);
            if (configuracion.bverficabog == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroAbogados);
            if (configuracion.bverficproc == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroProcuradores);
            if (configuracion.bverficabog == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroAbogadosContrarios);
            if (configuracion.bverficproc == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroProcuradoresContrarios);
            if (configuracion.bverficconta == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroContabilidad);
            if (configuracion.bverficcolab == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroColaborador);
            if (configuracion.bverficjuzga == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroJuzgado);
            if (configuracion.bverficorg == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroOrganismo);
            if (configuracion.bverficperit == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroPeritos);
            if (configuracion.bverfictalle == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroTaller);
            if (configuracion.bverficper1 == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroPersonalizado1);
            if (configuracion.bverficper2 == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroPersonalizado2);
            if (configuracion.bverficper3 == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroPersonalizado3);
            if (configuracion.bverficper5 == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroPersonalizado5);
            if (configuracion.bverficper4 == 1) IncluirTipoEnCombo(TipoInterviniente.FicheroPersonalizado4);
            if (configuracion.bverficcolit) IncluirTipoEnCombo(TipoInterviniente.FicheroCollatieLeiding);

            if (cmbTipoInterviniente.CampoCombo.Items.Count > 0)
            {
                // TipoSeleccionado is set before SelectedIndex and the handler is attached only
                // afterwards, so choosing index 0 here runs no query. Nothing is loaded until the
                // filter panel raises its first change; until then the grid shows the "Escribe en
                // la caja" text. With no enabled types, TipoSeleccionado keeps its default value.
                TipoSeleccionado = equivalencias[0];
                cmbTipoInterviniente.CampoCombo.SelectedIndex = 0;
            }

            cmbTipoInterviniente.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            cmbTipoInterviniente.CampoCombo.SelectedIndexChanged += cmbTipoInterviniente_SelectedIndexChanged;
        }

        /// <summary>
        /// Añade los filtros de búsqueda rápida al panel de filtros y se suscribe a sus eventos
        /// </summary>
        private void InicializarPanelFiltro()
        {
            List<Comun.Auxiliar.FiltroDataTable> filtros = new List<Comun.Auxiliar.FiltroDataTable>();

            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Nombre", "nombre"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "nif"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Correo electrónico", "email"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Dirección", "direccion"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Código Postal", "codpostal"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Provincia", "provincia"));

            List<string> lista = new List<string>();
            lista.Add("telefono1");
            lista.Add("movil");
            // One filter entry searches both phone columns at once.
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Todos los teléfonos", lista));

            pnlFiltro.FiltrosBuscar = filtros;
            pnlFiltro.FiltroCambiado += pnlFiltro_EventoFiltroCambiado;
            pnlFiltro.TipoSeleccionCambiada += pnlFiltro_TipoSelCambiada;
        }

        /// <summary>
        /// Asigna el datasource correpondiente al tipo de Interviniente seleccionado. Además comprueba el filtro que se haya indicado en el pnlFiltro
        /// </summary>
        private void AsociarDatosYAplicarFiltro()
        {
            //Peticiones de datos
            if (datos == null)
            {
                // Each type is queried at most once per dialog. A cached table is never refreshed
                // while the form is open, so changes made elsewhere after the first query do not
                // appear here.
                if (cache.ContainsKey(TipoSeleccionado)) datos = cache[TipoSeleccionado];
                else
                {
                    datos = Modelo.Factorias.Servicios.ServicioIntervinientes.BuscarIntervinientes(contexto, TipoSeleccionado);
                    cache.Add(TipoSeleccionado, datos);
                }
            }

            gridIntervinientes.FiltrarYAsignarDataSource(datos, filtroRapido, gridIntervinientes.TipoSeleccion == GarraNix.ETipoSeleccion.Multiple);
        }

        private void DobleClick(int rowIndex, int columnIndex)
        {
            //Al dar doble click en la rejilla, cerramos el fomulario automáticamente
            if (gridIntervinientes.TipoSeleccion == GarraNix.ETipoSeleccion.Simple)
            {
                // A row index of -1 is the header row, so a double click there is ignored.
                if (rowIndex >= 0)
                    Seleccionar();
            }
            //Al dar doble click por la rejilla (multiselección), seleccionamos la fila clickada
            else
            {
                // In multiple mode a double click toggles only the clicked row, keeping the other
                // selected rows.
                if (rowIndex >= 0 && rowIndex < gridIntervinientes.Rows.Count)
                {
                    //Invertimos la selección de la fila clickada
                    gridIntervinientes.Rows[rowIndex].Selected = !gridIntervinientes.Rows[rowIndex].Selected;
                    gridIntervinientes.Invalidate(); //Forzar repintado
                }
            }
        }

        /// <summary>
        /// Almacena los valores de las filas seleccionadas en la propiedad Seleccion y cierra el formulario
        /// </summary>
        private void Seleccionar()
        {
            // With nothing selected the dialog stays open, and Seleccion and DialogResult are left
            // unchanged.
            if (gridIntervinientes.SelectedRows.Count < 1)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Selecciona un Interviniente");
                return;
            }


            foreach (DataGridViewRow row in gridIntervinientes.SelectedRows)
            {
                // Every selected row must carry a numeric code. Convert.ToInt32 throws on DBNull
                // or non-numeric text.
                int fila = Convert.ToInt32(row.Cells["codigo"].Value);
                Seleccion.Add(fila);
            }

            // Callers should read Seleccion only when the result is OK. With Cancel it stays
            // empty.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #region Eventos

        private void frmSelInterviniente_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void frmSelInterviniente_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the grid. Return acts in both
            // modes. Space acts only in multiple mode, with the grid focused and the current cell
            // past the two hidden columns. Either way it acts on SelectedRows[0], not on the
            // current cell.
            if (e.KeyCode == Keys.Return
                || (gridIntervinientes.TipoSeleccion == GarraNix.ETipoSeleccion.Multiple
                    && e.KeyCode == Keys.Space
                    && ControlExt.FindFocusedControl(this) is DataGridView
                    && gridIntervinientes.CurrentCell != null
                    && gridIntervinientes.CurrentCell.ColumnIndex > 1)) //La columna 1 está oculta, es la que contiene la clave secundaria
            {
                // Without a selected row the key is left unhandled and reaches the grid as usual.
                if (gridIntervinientes.SelectedRows.Count > 0)
                {
                    DobleClick(gridIntervinientes.SelectedRows[0].Index, -1);
                    e.Handled = true;
                }
            }
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The same result is reached by Esc, because this button is the form's CancelButton.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
        {
            filtroRapido = args.NuevoFiltro;
            //Mientras que haya cadena de filtro, cambiamos el texto que indica que no hay resultados
            //por el que indica que no ha encontrado la búsqueda
            gridIntervinientes.TextoSinResultados = "No hay datos";
            AsociarDatosYAplicarFiltro();
        }

        private void pnlFiltro_TipoSelCambiada(object sender, TipoSeleccionCambiadaEventArgs args)
        {
            // Changing the selection type does not re-filter the grid. The multiple-selection flag
            // passed to FiltrarYAsignarDataSource takes effect only on the next filter change or
            // type change.
            gridIntervinientes.TipoSeleccion = args.TipoSeleccion;
        }

        private void cmbTipoInterviniente_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the combo is cleared, and there is no type for it in
            // equivalencias.
            if (cmbTipoInterviniente.CampoCombo.SelectedIndex < 0) return;

            // Clearing datos forces the lookup for the new type. Filter changes keep datos and
            // re-filter the same table without going to the cache or the service.
            datos = null;
            TipoSeleccionado = equivalencias[cmbTipoInterviniente.CampoCombo.SelectedIndex];
            AsociarDatosYAplicarFiltro();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DobleClick(e.RowIndex, e.ColumnIndex);
        }

        #endregion
    }
}
