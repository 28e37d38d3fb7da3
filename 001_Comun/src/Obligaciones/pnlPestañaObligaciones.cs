/*
 * Shows one client's obligations in a read-only grid, with a filter bar on top and a button column
 * on the right for adding, deleting, editing, attachments, repeating and toggling the filter bar.
 * CargarDatos is the entry point and must run before any button or grid event, because every
 * derived property below reads contexto. It stores the context and client code, loads the Excel
 * label table, and calls CrearRejilla, which sets up the filters on every call but builds the
 * columns only once. It then calls CargarTabla, which binds the service's DataTable and applies
 * the filter to its DefaultView. The grid reads attachment state through cacheAdjuntos, which
 * tieneAdjuntos fills lazily and AbrirAdjuntos invalidates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Entidades;
using Comun.Depuracion;
using Comun.Adjuntos;
using Comun.AppContext;
using Comun.Seleccion;
using Modelo.Configuracion;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Properties;
using Controles.IxraLix;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace Comun.Obligaciones
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaObligaciones : UserControl
    {
        #region Constructor y variables globales

        /// <summary>
        /// The cast to ContextoCom throws InvalidCastException if CargarDatos was given a different
        /// ContextoUsu type. These four properties also throw NullReferenceException until contexto
        /// is set.
        /// </summary>
        string instancia { get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; } }
        int numEmpresa { get { return contexto.numEmpresa; } }
        Operador operador { get { return contexto.operador; } }
        Modelo.Entidades.config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Both this field and icodcli are assigned only in CargarDatos and are passed to every
        /// service call and child form.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto;
        int icodcli;
        /// <summary>
        /// A null value means no data has been loaded yet. CargarTabla uses it to decide whether to
        /// load, and FiltrarTabla does nothing while it is null.
        /// </summary>
        DataTable tabla = null;
        /// <summary>
        /// Maps an obligation id to its table of attachment ids. Each id is queried once, from cell
        /// formatting, and stays cached until AbrirAdjuntos removes it after the attachments dialog
        /// closes.
        /// </summary>
        System.Collections.Generic.Dictionary<int, DataTable> cacheAdjuntos = new System.Collections.Generic.Dictionary<int, DataTable>();
        /// <summary>
        /// Makes column creation in CrearRejilla a one-time step, even though CargarDatos can be
        /// called repeatedly.
        /// </summary>
        private Boolean rejillaInicializada = false;
        /// <summary>
        /// Holds the field/label rows that getNombreColumna searches. It is null until CargarDatos
        /// loads it.
        /// </summary>
        System.Data.DataTable etiexcel;

        public pnlPestañaObligaciones()
        {
            InitializeComponent();
            // Set after InitializeComponent, because pnlFiltro only exists once the designer code
            // has run.
            pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
        }

        /// <summary>
        /// Comprueba si ya existe la rejilla y si no la crea
        /// </summary>
        private void CrearRejilla()
        {
            // Runs before the guard, so the filter lists are rebuilt and the registry dates
            // re-read on every CargarDatos call. It also attaches a new FiltroCambiado handler
            // each time.
            inicializarFiltro();

            if (rejillaInicializada) return;

            // Set before the columns are added, so the grid stores its column layout under this
            // key rather than the designer's.
            grid.ClaveRegistro = "Comun\\EditarCliente\\Obligaciones\\grid";
            System.Collections.Generic.List<IColumnaGrid> listacolumnas = new System.Collections.Generic.List<IColumnaGrid>();

            //AÑADIR COLUMNAS A LA REJILLA OBLIGACIONES
            listacolumnas.Add(new ColumnaGridTexto("Fecha Obligación", "fecha", 100));
            listacolumnas.Add(new ColumnaGridTexto("Descripción Obligación", "obligacion", 200));
            listacolumnas.Add(new ColumnaGridTexto("Etapa", "etapaNombre", 100));
            listacolumnas.Add(new ColumnaGridTexto("F. Recepción Doc", "fecharecepcion", 100));
            listacolumnas.Add(new ColumnaGridTexto("F. Gestión Doc", "fechagestion", 100));
            listacolumnas.Add(new ColumnaGridTexto("F. Preparación", "fechapreparacion", 100));
            listacolumnas.Add(new ColumnaGridTexto("F. Presentación", "fecharealizada", 100));
            listacolumnas.Add(new ColumnaGridImagen("Adj.", "adjuntos", 35));
            listacolumnas.Add(new ColumnaGridTexto("Forma Presentación", "presentado", 100));
            listacolumnas.Add(new ColumnaGridTexto("Forma Pago", "pago", 100));
            // The header text comes from the per-instance label settings rather than a fixed
            // string.
            listacolumnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia, false).cliUsuario, "usuario", 100)); //(cUsuario)
            // This column is added only when the configuration enables it. The same flag controls
            // the two authorization options in the Etapa filter.
            if (configuracion.bVerFechaEnvioObligacion) listacolumnas.Add(new ColumnaGridTexto("F. Envío Autorización", "fechaautorizacion", 100, false)); //F. envío autorizacion
            listacolumnas.Add(new ColumnaGridTexto("Estado", "realizadaTexto", 100, false));
            listacolumnas.Add(new ColumnaGridTexto("Descripción Modelo", "modelo", 100, false));
            listacolumnas.Add(new ColumnaGridTexto("", "id", 50, false));
            listacolumnas.Add(new ColumnaGridTexto("NIF/CIF", "dni", 100, false));
            // These two checkbox columns are the only fields that actualizarObligacion toggles on
            // a double click.
            listacolumnas.Add(new ColumnaGridCheckBox("Presentada", "realizada", 60, false, false, true, false));
            listacolumnas.Add(new ColumnaGridCheckBox("Pagada", "cobrada", 60, false, false, true, false));
            listacolumnas.Add(new ColumnaGridTexto("Importe Obligación", "resultado", 100, false));
            // The header comes from etiexcel when it has a row for the field, otherwise from the
            // global label. This is why CargarDatos loads etiexcel before calling CrearRejilla.
            listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("codigo", Comun.AppContext.AppContext.EtiquetasIni.ObliCodigo), "codigo", 100, false));
            listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("tipo", Comun.AppContext.AppContext.EtiquetasIni.ObliTipo), "tipo", 100, false));
            // The bvercampoNoblig flags that add campo1..campo6 here also add the matching
            // text-search fields in inicializarFiltro.
            if (configuracion.bvercampo1oblig) listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("Campo1", Comun.AppContext.AppContext.EtiquetasIni.ObliCampo1), "campo1", 150, false));
            if (configuracion.bvercampo2oblig) listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("Campo2", Comun.AppContext.AppContext.EtiquetasIni.ObliCampo2), "campo2", 150, false));
            if (configuracion.bvercampo3oblig) listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("Campo3", Comun.AppContext.AppContext.EtiquetasIni.ObliCampo3), "campo3", 150, false));
            if (configuracion.bvercampo4oblig) listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("Campo4", Comun.AppContext.AppContext.EtiquetasIni.ObliCampo4), "campo4", 150, false));
            if (configuracion.bvercampo5oblig) listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("Campo5", Comun.AppContext.AppContext.EtiquetasIni.ObliCampo5), "campo5", 150, false));
            if (configuracion.bvercampo6oblig) listacolumnas.Add(new ColumnaGridTexto(getNombreColumna("Campo6", Comun.AppContext.AppContext.EtiquetasIni.ObliCampo6), "campo6", 150, false));

            grid.añadirColumnas(listacolumnas);
            // tieneAdjuntos and AbrirAdjuntos find the id through this property, while
            // getIdSeleccionada reads the "id" column by its literal name. Both must stay pointing
            // at the same column.
            grid.NombreColumnaPrincipal = "id";
            // Turned on only after the columns exist, replacing the designer's false.
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;

            // Runs only on the first, column-building call of CrearRejilla.
            OpcionesVisualizacion();
        }

        /// <summary>
        /// Ajustar vista de la pestaña en función de las opciones (botones de la izquierda / abajo
        /// </summary>
        private void OpcionesVisualizacion()
        {
            // When the buttons are hidden, the whole right-hand panel goes. Otherwise Disenho's
            // AjustarPanelBotones sizes it for the current style, using the image panel width.
            if (!this.MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
            }
            else
                AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void CargarTabla(bool forzarRecarga)
        {
            // Once a table is loaded, a call without forzarRecarga changes nothing. A later
            // CargarDatos for another client keeps the old rows unless RecargarSiempre is true.
            if (tabla != null && !forzarRecarga) return;

            int iSeleccionadoGrid = 0;
            int iScrollGrid = 0;
            // The selected index and scroll offset are captured before rebinding, because
            // assigning a new DataSource resets both.
            if (grid.Rows.Count > 0)
            {
                iSeleccionadoGrid = grid.SelectedRows[0].Index;
                iScrollGrid = grid.FirstDisplayedScrollingRowIndex;
            }

            tabla = ServicioClientes.obtenerObligacionesCliente(instancia, numEmpresa, icodcli, true);
            try
            {
                // The finally block clears Refreshing even if binding throws, so the grid is never
                // left stuck in refreshing mode.
                grid.Refreshing = true;
                grid.DataSource = tabla;
            }
            finally
            {
                grid.Refreshing = false;
            }
            // Index 0 counts as nothing to restore. Example: row 5 was selected and the reload
            // returns 8 rows, so row 5 is reselected; if it returns 4 rows, the selection is left
            // as binding set it.
            if (iSeleccionadoGrid != 0 && iSeleccionadoGrid < grid.Rows.Count)
            {
                grid.Rows[iSeleccionadoGrid].Selected = true;
                grid.FirstDisplayedScrollingRowIndex = iScrollGrid;
            }
            // The new DataTable's view starts without a RowFilter, so the current filter has to be
            // reapplied after each load.
            FiltrarTabla();
        }

        /// <summary>
        /// Comprueba si la obligación seleccionada tiene adjuntos
        /// </summary>
        /// <returns>true si tiene adjuntos</returns>
        private bool tieneAdjuntos(int RowIndex)
        {
            // A DBNull id becomes an empty string, fails TryParse, and counts as having no
            // attachments. A null Value throws here.
            string strId = grid.Rows[RowIndex].Cells[grid.NombreColumnaPrincipal].Value.ToString();

            int id;
            if (int.TryParse(strId, out id))
            {
                // CellFormatting fires on every repaint, so the cache limits the service to one
                // query per id.
                if (!cacheAdjuntos.ContainsKey(id))
                    cacheAdjuntos.Add(id, ServicioAdjuntos.obtenerIdsAdjuntosObligaciones(instancia, numEmpresa, id));
                return cacheAdjuntos[id].Rows.Count > 0;
            }
            else
                return false;
        }

        /// <summary>
        /// Obtiene el id de la fila seleccionada
        /// </summary>
        /// <returns>-1 si no hay ninguna fila seleccionada</returns>
        private int getIdSeleccionada()
        {
            // -1 means no row is selected. Callers check for it before using the id.
            if (this.grid.SelectedRows.Count == 0)
                return -1;
            else
                return this.getIdSeleccionada(this.grid.SelectedRows[0].Index);
        }

        /// <summary>
        /// Obtiene el id que hay en la celda de id
        /// </summary>
        /// <param name="row">Fila en donde hay que obtener el id por el nombre de la columna de la principal</param>
        /// <returns>Id de la columna que pone principal o Id</returns>
        private int getIdSeleccionada(int row)
        {
            // Convert.ToInt32 returns 0 for a null value but throws for DBNull or text that is not
            // a number.
            return Convert.ToInt32(this.grid.Rows[row].Cells["id"].Value);
        }

        /// <summary>
        /// Obtiene el nombre de la columna, si no lo encuentra devuelve el de por defecto
        /// Para obtener la etiqueta de las columnas excel
        /// </summary>
        /// <param name="nombreCampo">Nombre del campo a buscar</param>
        /// <param name="valorDefecto">Valor por defecto</param>
        /// <returns>el nombre de la columna si lo encuantra y si no el valor por defecto</returns>
        private string getNombreColumna(string nombreCampo, string valorDefecto)
        {
            try
            {
                // Any failure falls back to valorDefecto: etiexcel is null, no row matches (so
                // indexing the empty result throws), or the filter expression is malformed.
                DataRow row = etiexcel.Select("campo = '" + nombreCampo + "'")[0];
                return row["etiqueta"].ToString();
            }
            catch
            {
                return valorDefecto;
            }
        }

        /// <summary>
        /// Alterna los valores de las columnas presentada y pagada al hacer doble click
        /// </summary>
        private void actualizarObligacion(int row, int col)
        {
            //Comprobamos que la fila existe
            if (!(row != -1 && row < this.grid.Rows.Count) || this.grid.Rows[row].Cells["id"].Value == null)
                return;

            //Recuperamos los datos de la tabla
            clientesobligdetalles obligacion = ServicioClientes.obtenerObligacionCliente(instancia, numEmpresa, this.getIdSeleccionada(row));
            // If the service returns null, nothing is saved and the grid is not reloaded.
            if (obligacion == null) return;

            // The switch uses the Campo of the double-clicked column. Any column other than the
            // two checkboxes returns without saving.
            switch (this.grid.Columnas[col].Campo)
            {
                case "realizada":
                    // Marking an obligation presented stamps today's date into fecharealizada, and
                    // unmarking clears it. The "F. Presentación" column and the "Presentada" stage
                    // filter follow this date.
                    obligacion.realizada = !obligacion.realizada;
                    if (obligacion.realizada)
                        obligacion.fecharealizada = DateTime.Today;
                    else
                        obligacion.fecharealizada = null;
                    break;
                case "cobrada":
                    // cobrada is a short flag. 0 becomes 1, and any non-zero value becomes 0 (for
                    // example 2 gives 0).
                    obligacion.cobrada = (short)(obligacion.cobrada == 0 ? 1 : 0);
                    break;
                default:
                    return;
            }

            // The change is saved first, then a forced reload shows it. CargarTabla restores the
            // previous row index.
            ServicioClientes.actualizarObligacion(instancia, numEmpresa, obligacion);
            CargarTabla(true);
        }

        /// <summary>
        /// Carga las notas para lo que hay seleccioando en el grid
        /// </summary>
        private void CargarNotas()
        {
            // Also runs while CargarTabla rebinds, because binding raises SelectionChanged.
            if (this.grid.SelectedRows.Count == 0) return;

            int id = getIdSeleccionada();
            if (id == -1) return;

            clientesobligdetalles datos = ServicioClientes.obtenerObligacionCliente(instancia, numEmpresa, id);
            // The record is fetched on every call, but it is passed to pnlNotas only while that
            // panel is visible.
            if (this.pnlNotas.Visible == true)
            {
                this.pnlNotas.CargarDatos(contexto, datos);
            }
        }

        private void inicializarFiltro()
        {
            // The three state options filter on the realizada column. Their expressions use
            // DataTable filter syntax over the columns of tabla.
            pnlFiltro.FiltrosConsulta = new System.Collections.Generic.List<Comun.Auxiliar.FiltroConsulta>
            {
                new Comun.Auxiliar.FiltroConsulta("Todas","", new string[] {}),
                new Comun.Auxiliar.FiltroConsulta("Cerradas", "realizada = 1", new string[] {"realizada"}),
                new Comun.Auxiliar.FiltroConsulta("Abiertas", "realizada = 0", new string[] {"realizada"})
            };

            // Each stage option checks which date column is null or set. The first option,
            // "Todas", applies no condition.
            var filtrofases = new System.Collections.Generic.List<Comun.Auxiliar.FiltroConsulta>{
                new Comun.Auxiliar.FiltroConsulta("Todas", "", new string[]{""}),
                new Comun.Auxiliar.FiltroConsulta("Doc No Recibida", "fecharecepcion IS NULL", new string[]{"fecharecepcion"}),
                new Comun.Auxiliar.FiltroConsulta("Doc Recibida", "fecharecepcion IS NOT NULL", new string[]{"fecharecepcion"}),
                new Comun.Auxiliar.FiltroConsulta("Doc Gestionada", "fechagestion IS NOT  NULL", new string[]{"fechagestion"}),
                new Comun.Auxiliar.FiltroConsulta("Preparada", "fechapreparacion IS NOT NULL", new string[]{"fechapreparacion"}),
                new Comun.Auxiliar.FiltroConsulta("Presentada", "fecharealizada IS NOT NULL", new string[]{"fecharealizada"})
            };
            // The two authorization options both depend on the same flag, so they are always added
            // together and placed after "Presentada".
            if (configuracion.bVerFechaEnvioObligacion)
            {
                filtrofases.Add(new Comun.Auxiliar.FiltroConsulta("No enviada Aut.", "fechaautorizacion IS NULL", new string[] { "fechaautorizacion" }));
            }
            if (configuracion.bVerFechaEnvioObligacion)
            {
                filtrofases.Add(new Comun.Auxiliar.FiltroConsulta("Enviada Aut.", "fechaautorizacion IS NOT NULL", new string[] { "fechaautorizacion" }));
            }
            pnlFiltro.AñadirFiltroCombo("Etapa", filtrofases);

            // The date range filters the "fecha" column, which the grid shows as "Fecha
            // Obligación".
            pnlFiltro.FiltroFechaCampo = "fecha";

            // Each entry pairs the label shown in the search selector with the column of tabla
            // that it searches.
            var filtrosbuscar = new System.Collections.Generic.List<Comun.Auxiliar.FiltroDataTable>
            {
                new Comun.Auxiliar.FiltroDataTable("Descrip.Obligación","obligacion"),
                new Comun.Auxiliar.FiltroDataTable("Descrip.Modelo","modelo"),
                new Comun.Auxiliar.FiltroDataTable("NIF/CIF","dni"),
                new Comun.Auxiliar.FiltroDataTable("Forma Presentación","presentado"),
                new Comun.Auxiliar.FiltroDataTable("Forma Pago","pago")
            };
            if (configuracion.bvercampo1oblig) { filtrosbuscar.Add(new Comun.Auxiliar.FiltroDataTable(Comun.AppContext.AppContext.EtiquetasIni.ObliCampo1, "Campo1")); }
            if (configuracion.bvercampo2oblig) { filtrosbuscar.Add(new Comun.Auxiliar.FiltroDataTable(Comun.AppContext.AppContext.EtiquetasIni.ObliCampo2, "Campo2")); }
            if (configuracion.bvercampo3oblig) { filtrosbuscar.Add(new Comun.Auxiliar.FiltroDataTable(Comun.AppContext.AppContext.EtiquetasIni.ObliCampo3, "Campo3")); }
            if (configuracion.bvercampo4oblig) { filtrosbuscar.Add(new Comun.Auxiliar.FiltroDataTable(Comun.AppContext.AppContext.EtiquetasIni.ObliCampo4, "Campo4")); }
            if (configuracion.bvercampo5oblig) { filtrosbuscar.Add(new Comun.Auxiliar.FiltroDataTable(Comun.AppContext.AppContext.EtiquetasIni.ObliCampo5, "Campo5")); }
            if (configuracion.bvercampo6oblig) { filtrosbuscar.Add(new Comun.Auxiliar.FiltroDataTable(Comun.AppContext.AppContext.EtiquetasIni.ObliCampo6, "Campo6")); }
            pnlFiltro.FiltrosBuscar = filtrosbuscar;

            //Nuevo Filtro para las Fechas
            try { pnlFiltro.dtpDesde.CampoFecha.DateTime = Convert.ToDateTime(ObtenerValorRegistroPlanJuridicoAbogados("DateDesdeOblig")); }
            catch { }
            // A missing registry value comes back as null, which Convert.ToDateTime turns into
            // DateTime.MinValue. Text that cannot be parsed throws, the exception is swallowed,
            // and the picker keeps its current date.
            try { pnlFiltro.dtpHasta.CampoFecha.DateTime = Convert.ToDateTime(ObtenerValorRegistroPlanJuridicoAbogados("DateHastaOblig")); }
            catch { }

            // This lambda is attached in addition to pnlFiltro_FiltroCambiado, which the designer
            // wires. A filter change therefore runs FiltrarTabla once from the designer handler
            // and once for each CrearRejilla call so far.
            pnlFiltro.FiltroCambiado += (sender, e) => { FiltrarTabla(); };
            // The key is set before CargarFiltroRegistro, which runs after the manual date
            // restore. It is told to restore the date period but not the search text.
            pnlFiltro.ClaveRegistro = @"Comun\Obligaciones\PestañaObligaciones\filtro";
            pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro()
            {
                GuardarTextoBusqueda = false,
                GuardarPeriodoFechas = true
            });
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {

            // Both dates are written as dd/MM/yyyy on every change. inicializarFiltro reads them
            // back with Convert.ToDateTime under the current culture, so the two formats must stay
            // compatible.
            GuardarValorRegistroPlanJuridicoAbogados("DateDesdeOblig", pnlFiltro.dtpDesde.CampoFecha.DateTime.ToString("dd/MM/yyyy"));
            GuardarValorRegistroPlanJuridicoAbogados("DateHastaOblig", pnlFiltro.dtpHasta.CampoFecha.DateTime.ToString("dd/MM/yyyy"));

            FiltrarTabla();
        }

        /// <summary>
        /// Obtiene el valor de una entrada del registro con el cálculo <b>como usuario</b>
        /// y en la clave "Software\..." del registro también del nombre de la clave..
        /// </summary>
        /// <param name="szClave">Nombre de la clave para el registro</param>  
        /// <returns>valor de la entrada del registro</returns>
        private string ObtenerValorRegistroPlanJuridicoAbogados(string szClave)
        {
            try
            {
                // Reads from HKEY_CURRENT_USER\Software\<claveRegistro>. A missing key makes
                // OpenSubKey return null, and the resulting exception is caught. Both that case
                // and an empty value return null.
                string value = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Modelo.Configuracion.ObtenerConfiguracion.claveRegistro).GetValue(szClave, "").ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    return Convert.ToString(value);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Guarda el valor en una entrada del registro con el cálculo <b>como usuario</b>
        /// y en la clave "Software\..." del registro también del nombre de la clave..
        /// </summary>
        /// <param name="szClave">Nombre de la clave para el registro</param>  
        /// <param name="szValor">Valor de la entrada del registro</param>  
        private void GuardarValorRegistroPlanJuridicoAbogados(string szClave, string szValor)
        {
            try
            {
                // The subkey is opened, not created, with write rights. If it does not exist, or
                // access is denied, the exception is swallowed and nothing is stored.
                Registry.CurrentUser.OpenSubKey("Software")
                .OpenSubKey(Modelo.Configuracion.ObtenerConfiguracion.claveRegistro, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl)
                .SetValue(szClave, szValor);
            }
            catch { }
        }

        /// <summary>
        /// Filtering works on the DataView the grid is bound to, so no data is reloaded. Before the
        /// first load there is nothing to filter.
        /// </summary>
        private void FiltrarTabla()
        {
            if (tabla == null) return;
            tabla.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
        }
        #endregion

        #region Métodos públicos

        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int icodcli)
        {
            // Must come first, because instancia, numEmpresa, operador and configuracion all read
            // this field.
            this.contexto = contexto;
            this.icodcli = icodcli;

            //obtener etiquetas excel
            etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "clientesobligdetalles");

            // Runs after etiexcel is loaded, because the first call uses it for the headers of the
            // code, type and campoN columns.
            CrearRejilla();

            // The designer leaves splitGrid hidden. When it is shown, the splitter position is
            // restored from the registry. Otherwise the grid is reparented straight into pnlGrid
            // so it is visible without the split container.
            if (this.splitGrid.Visible)
            {
                this.splitGrid.ClaveRegistro = "Comun\\EditarCliente\\Obligaciones\\splitNotas";
                this.splitGrid.CargarRegistroPosicionSplitter();
            }
            else
            {
                //Se añade el grid al panel grid
                this.pnlGrid.Controls.Add(this.grid);
            }
            // With RecargarSiempre false, only the first call loads data, and later calls keep the
            // table already bound.
            this.CargarTabla(RecargarSiempre);
        }

        #endregion

        #region Eventos

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // RowIndex -1 is the column header, which has no attachment state.
            if (e.RowIndex == -1) return;

            if (this.grid.Columns[e.ColumnIndex].Name == "adjuntos")
            {
                // The icon is replaced only when the obligation has attachments. Selected rows get
                // adjuntos_verde, and other rows get the icon from AdjuntosAuxiliar.
                if (tieneAdjuntos(e.RowIndex))
                {
                    bool isSelected = this.grid.Rows[e.RowIndex].Selected;
                    e.Value = isSelected ? Comun.Properties.Resources.adjuntos_verde : AdjuntosAuxiliar.GetIcoAdjuntos();
                }
            }

        }

        /// <summary>
        /// The designer also wires the grid's DoubleClick to btnModificar_Click, so a double click
        /// can both toggle a checkbox column and open the edit form.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            actualizarObligacion(e.RowIndex, e.ColumnIndex);
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            CargarNotas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            // If no row is selected, or the row has no id, no dialog opens.
            if (this.grid.SelectedRows.Count == 0) return;
            System.Collections.Generic.Dictionary<string, object> datos = new System.Collections.Generic.Dictionary<string, object>();
            int id = getIdSeleccionada();
            if (id == -1) return;
            datos.Add("id", id);
            Comun.AppContext.AppContext.instancia = instancia;
            Comun.AppContext.AppContext.numEmpresa = numEmpresa;
            frmEditarObligacion frm = (new frmEditarObligacion(instancia, numEmpresa, datos));
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                // After the reload, the row is selected again by its id through SeleccionarFila
                // rather than by index, so the edited obligation is found even if it moved.
                CargarTabla(true);

                System.Collections.Generic.Dictionary<string, object> datos2 = new System.Collections.Generic.Dictionary<string, object>();
                datos2.Add("id", id);
                grid.SeleccionarFila(datos2);
            }
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            // The selection form gets this client's code, and the grid reloads only when it closes
            // with OK.
            frmSeleccionarObligacion frm = new frmSeleccionarObligacion(instancia, numEmpresa, icodcli);
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
                CargarTabla(true);

        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            // Nothing happens unless exactly one row is selected. The designer also sets
            // MultiSelect to false.
            if (this.grid.SelectedRows.Count != 1) return;

            // MsgBoxBajaConCheck chooses between the check-box confirmation and a plain Yes/No
            // box. Any answer other than Yes cancels.
            if (MsgBoxBajaConCheck)
            {
                if (!ConfirmarBajaConCheck()) return;
            }
            else
            {
                if (System.Windows.Forms.MessageBox.Show("¿Desea borrar la obligación seleccionada?", "Confirmar eliminado",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;
            }

            int id = getIdSeleccionada();

            // If the service throws, its message is shown and the grid is left as it was, without
            // a reload.
            try
            {
                ServicioClientes.borrarObligacionCliente(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            CargarTabla(true);
        }

        private bool ConfirmarBajaConCheck()
        {
            // elementoEliminar is the name shown in the confirmation text. It defaults to
            // "Elemento".
            return Comun.Auxiliar.MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este", "");
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // Showing or hiding the filter bar changes the space below it, so the button panel is
            // laid out again.
            pnlFiltros.Visible = !pnlFiltros.Visible;
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            AbrirAdjuntos();

        }

        private void btnAdjuntos2_Click(object sender, EventArgs e)
        {
            AbrirAdjuntos();
            //obtener etiquetas excel
            etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "clientesobligdetalles");

        }


        private void btnRepetir_Click(object sender, EventArgs e)
        {
            Repetir();
        }

        private void btnRepetir2_Click(object sender, EventArgs e)
        {
            Repetir();
        }

        private void pnlPestañaObligaciones_Resize(object sender, EventArgs e)
        {
            // Every resize re-runs the same button layout used when the filter bar is toggled and
            // when the grid is first built.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }
        #endregion

        /// <summary>
        /// Lanza la ventana de adjuntos de la obligación seleccionada
        /// </summary>
        public void AbrirAdjuntos()
        {
            // The selected obligation's id is passed to the attachment form together with this
            // context and client code.
            if (grid.SelectedRows.Count == 0) return;
            int id = getIdSeleccionada();
            frmSeleccionarAdjunto frmAdjuntos = new frmSeleccionarAdjunto(contexto, frmSeleccionarAdjunto.Tipo.AdjuntosObligacion, icodcli, -1, null, -1, -1, -1, -1, -1, null, id, false);
            frmAdjuntos.ShowDialog();

            //forzar recargar adjuntos si necesario
            int idEnElGrid;

            // After the dialog closes, the selected row's cached attachment entry is dropped.
            // Refresh then repaints the grid, which re-runs CellFormatting and queries that id
            // again.
            if (grid.Rows.Count > 0
                && grid.SelectedRows.Count > 0
                && int.TryParse(grid.Rows[grid.SelectedRows[0].Index].Cells[grid.NombreColumnaPrincipal].Value.ToString(), out idEnElGrid))
            {
                if (cacheAdjuntos.ContainsKey(idEnElGrid))
                {
                    cacheAdjuntos.Remove(idEnElGrid);
                    grid.Refresh();
                }
            }
        }

        public void Repetir()
        {
            // The form receives the grid's current DefaultView, so it sees only the rows that pass
            // the active filter. This line throws if no table has been bound yet. Any OK result
            // forces a reload.
            frmRepetirObligacion frmRepetir = new frmRepetirObligacion(instancia, numEmpresa, ((DataTable)this.grid.DataSource).DefaultView);
            if (frmRepetir.ShowDialog() == DialogResult.OK)
            {
                this.CargarTabla(true);
            }
        }
    }
}
