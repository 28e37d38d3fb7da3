/*
 * Shows the commissions of a client or of a case file in a filterable grid, with counts and
 * amounts per state in an indicator panel and buttons to add, delete, edit, export, mail, create
 * actions and run an automatic allocation. The Load handler picks the button bar, and can move it
 * to the top, before Inicializar stores the ids, checks the permission and, only when granted,
 * builds the filter and grid once and loads the data. CargarDatos fetches a DataTable from the
 * commission service, applies the filter's row expression, binds the grid and recomputes the
 * indicators. A filter change only reapplies the row expression and the indicators, while the add,
 * edit, delete and state dialogs end by calling CargarDatos. The loaded table, the view mode and
 * the one-time setup flags are shared by these methods.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioComisiones;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Clientes;
using Comun.Depuracion;
using Comun.Seguridad;
using Comun.VideoConferencia;

namespace Comun.Comisiones.Pestañas
{
    public partial class pnlPestañaComisiones : UserControl
    {
        #region Constantes
        /// <summary>
        /// Root registry key, used for the saved view mode, the filter settings and, with the grid
        /// name appended, the grid's column layout.
        /// </summary>
        const string CLAVE_REG = @"Comun\Comisiones\pnlPestañaComisiones";

        /// <summary>
        /// The COLUMNA_ names are the DataTable column names the grid binds to; the same names
        /// appear in filter expressions and in the Excel column mapping, so renaming one must be
        /// done everywhere.
        /// </summary>
        const string COLUMNA_NOMBRE = "nombreinterviniente";
        const string COLUMNA_CONCEPTO = "concepto";
        const string COLUMNA_FACTURA = "codfactura";
        const string COLUMNA_FACTURA_RECIBIDA = "codfacturaRecibida";
        const string COLUMNA_TOTAL = "total";
        const string COLUMNA_ESTADO = "estado";
        const string COLUMNA_TOTALIVA = "totaliva";
        const string COLUMNA_TOTALIRPF = "totalirpf";
        const string COLUMNA_BASEIMP = "baseimponible";
        const string COLUMNA_TLIQUIDACION = "tipoliquidacion";
        const string COLUMNA_TCOMISION = "tipocomision";
        /// <summary>
        /// The CAMPO_ fields are not grid columns; they are read only in gridDatos_CellFormatting
        /// to build the invoice references.
        /// </summary>
        const string CAMPO_NUMFACTURA = "inumfacturarelacionado";
        const string CAMPO_YEARFACTURA = "yearfactrelacionado";
        const string CAMPO_SERIEFACTURA = "serierelacionado";
        const string CAMPO_NUMFACTURA_RECIBIDA = "numFactRecibida";
        const string CAMPO_YEARFACTURA_RECIBIDA = "iyearRecibida";
        #endregion Constantes

        #region Propiedades
        /// <summary>
        /// These wrappers read the global AppContext on every access, so they follow any change
        /// made there after the panel was created.
        /// </summary>
        private ContextoUsu contexto { get => AppContext.AppContext.ContextoUsu; }
        private string _instancia { get => AppContext.AppContext.instancia; }
        private int _numEmpresa { get => AppContext.AppContext.numEmpresa; }
        private Operador _operador { get => AppContext.AppContext.operador; }
        #endregion Propiedades

        #region Definición Eventos Recibidos
        public delegate void OnConfiguracionHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised when the configuration picture box is clicked, with that picture box as sender.
        /// </summary>
        public event OnConfiguracionHandler OnConfiguracion;
        #endregion Definición Eventos Recibidos

        #region auxiliares
        private Auxiliar.AuxComisiones Auxiliar { get => Comun.Comisiones.Auxiliar.AuxComisiones.GetInstance(); }
        #endregion auxiliares

        #region Privados

        /// <summary>
        /// Holds a client number or a file number; _iyear decides which, through _tipo.
        /// </summary>
        private int _inumexp;
        private int _iyear;

        private DataTable _tabla;

        /// <summary>
        /// The panel whose child buttons HabilitarBotones enables or disables; it is only assigned
        /// in the Load handler, either the bottom button panel or the top bar built from it.
        /// </summary>
        private Panel botonera;

        private ETipoVista TipoVista = ETipoVista.SoloRejilla;

        /// <summary>
        /// Setup guards so that the grid columns, the CellFormatting subscription, the filter lists
        /// and the indicators are created only once even if Inicializar is called again.
        /// </summary>
        private bool _rejillaInicializada = false;
        private bool _filtroInicializado = false;
        private bool _indicadorInicializado = false;

        public bool _tienePermiso;
        /// <summary>
        /// Set true in Load and false at the end of Inicializar, so the permission check receives
        /// false on the first Inicializar after Load and true on later calls.
        /// </summary>
        private bool _primeraCarga;
        #endregion Privados

        #region Publicos
        public bool TienePermiso { get => _tienePermiso; }

        private ServicioComisiones SvcComisiones { get => Modelo.Factorias.Servicios.ServicioComisiones; }

        public enum TipoOrigen { Cliente, Expediente }

        private TipoOrigen _tipo
        {
            // Any year of zero or below means client; Inicializar(25) keeps the default -1 and
            // loads by client 25, while Inicializar(25, y) with any positive y loads by file 25 of
            // year y.
            get => _iyear <= 0? TipoOrigen.Cliente : TipoOrigen.Expediente;
        }
        #endregion Publicos

        public pnlPestañaComisiones()
        {
            InitializeComponent();
        }


        #region Metodos
        public void Inicializar(int inumexp, int iyear = -1)
        {
            _inumexp = inumexp;
            _iyear = iyear;

            pnlIndicadores.OrientacionHorizontal = false;

            // Without permission the grid is left empty and HabilitarBotones disables every button
            // in the bar.
            _tienePermiso = AuxNivelesPrivacidad.TengoPermisoComisiones(_instancia, _numEmpresa, _operador, !_primeraCarga);
            if (_tienePermiso)
            {
                CrearFiltro();
                CrearRejilla();
                CargarDatos();
            }

            HabilitarBotones();

            _primeraCarga = false;
        }

        private void pnlPestañaComisiones_Load(object sender, EventArgs e)
        {
            _primeraCarga = true;

            botonera = pnlBotones;

            if (AppContext.AppContext.BotoneraArriba)
            {
                // The buttons leave the bottom panel, so it shrinks by their height and the
                // indicators take the remaining space.
                pnlInferior.Height -= pnlBotones.Height;
                pnlIndicadores.Dock = DockStyle.Fill;

                // Buttons are ordered by TabIndex so the top bar keeps the same order as the
                // bottom one: Alta, Baja, Modificar, Correo, Actuación, Excel, Reparto, Opciones.
                Control[] botonesArriba = pnlBotones.Controls.Cast<Control>().OrderBy(x => x.TabIndex).ToArray();

                Panel nuevabotonera = Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this,
                   botonesArriba, pnlOpciones,
                   derecha: false, posicionRelativa: null,
                   panelesaOcultar: new Panel[] { pnlBotones });

                // From here on HabilitarBotones toggles the buttons in the new top bar instead of
                // the hidden bottom panel.
                botonera = nuevabotonera;
            }

            HabilitarBotones();
        }

        void HabilitarBotones()
        {
            foreach (Control boton in botonera.Controls) boton.Enabled = _tienePermiso;
        }

        void CrearRejilla()
        {
            if (_rejillaInicializada) return;

            // With the constants above this key becomes
            // Comun\Comisiones\pnlPestañaComisiones\gridDatos.
            gridDatos.ClaveRegistro = string.Format("{0}\\{1}", CLAVE_REG, gridDatos.Name);
            gridDatos.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.EnPosicion;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The id column is read by Bajas and Modificar through Cells["id"], so it must stay in
            // the grid even though it is one pixel wide.
            columnas.Add(new ColumnaGridNumero("", "id", 1, false));
            columnas.Add(new ColumnaGridTexto("Comisionista", COLUMNA_NOMBRE, 200));
            columnas.Add(new ColumnaGridTexto("Concepto", COLUMNA_CONCEPTO, 120));
            columnas.Add(new ColumnaGridTexto("Liquidación", COLUMNA_TLIQUIDACION, 200));
            columnas.Add(new ColumnaGridTexto("Tipo Comisión", COLUMNA_TCOMISION, 200));
            columnas.Add(new ColumnaGridMoneda("Base Imponible", COLUMNA_BASEIMP, 50, true));
            columnas.Add(new ColumnaGridMoneda("IVA", COLUMNA_TOTALIVA, 50, true));
            columnas.Add(new ColumnaGridMoneda("IRPF", COLUMNA_TOTALIRPF, 50, true));
            columnas.Add(new ColumnaGridMoneda("Total", COLUMNA_TOTAL, 50, true));
            columnas.Add(new ColumnaGridTexto("Estado", COLUMNA_ESTADO, 50));
            columnas.Add(new ColumnaGridTexto("Factura Emitida", COLUMNA_FACTURA, 100));
            columnas.Add(new ColumnaGridFecha("Fecha Pago", "fechaliquidacion", 150, true));
            columnas.Add(new ColumnaGridFecha("Fecha Creación", "fecha", 150, false));
            columnas.Add(new ColumnaGridTexto("Factura Recibida/Gasto", COLUMNA_FACTURA_RECIBIDA, 100));
            columnas.Add(new ColumnaGridTexto("Cálculo", "calculo", 100));
            columnas.Add(new ColumnaGridPorcentaje("Porcentaje (%)", "porcentaje", 50, true));
            columnas.Add(new ColumnaGridMoneda("Importe Fijo", "importeFijo", 50, true));

            gridDatos.añadirColumnas(columnas);

            // Subscribed inside the guard so the handler is attached once; a second subscription
            // would format every cell twice.
            gridDatos.CellFormatting += gridDatos_CellFormatting;

            gridDatos.NombreColumnaPrincipal = COLUMNA_CONCEPTO;

            _rejillaInicializada = true;

            // Runs after the columns exist because it changes the grid's selection mode.
            OpcionesVisualizacion();
        }

        protected List<FiltroConsulta> FiltrosConsulta()
        {
            List<FiltroConsulta> filtros = new List<FiltroConsulta>();

            // The first entry has an empty expression, which shows every row; then one entry per
            // Estado value follows, so the list holds one more entry than the enum has values.
            filtros.Add(new FiltroConsulta("Todos", "", new string[] { }));

            foreach (ServicioComisiones.Estado estado in Enum.GetValues(typeof(ServicioComisiones.Estado)))
                filtros.Add(new FiltroConsulta(estado.ToDescription(), $"estado = {(int)estado}", new string[] { COLUMNA_ESTADO }));

            return filtros;
        }

        void CrearFiltro()
        {
            // Skipped in the designer, where AppContext values such as the instance are not meant
            // to be read.
            if (_filtroInicializado || DesignMode) return;

            pnlFiltro.Instancia = _instancia;
            pnlFiltro.ClaveRegistro = $"{CLAVE_REG}\\pnlFiltro";

            List<FiltroDataTable> filtroBuscar = new List<FiltroDataTable>();
            filtroBuscar.Add(new FiltroDataTable("Comisionista", COLUMNA_NOMBRE));
            filtroBuscar.Add(new FiltroDataTable("Concepto", COLUMNA_CONCEPTO));
            filtroBuscar.Add(new FiltroDataTable("Tipo Comisión", COLUMNA_TCOMISION));
            pnlFiltro.FiltrosBuscar = filtroBuscar;

            List<FiltroDataTable> filtroFecha = new List<FiltroDataTable>();
            filtroFecha.Add(new FiltroDataTable("Fecha Pago", "fechaliquidacion"));
            filtroFecha.Add(new FiltroDataTable("Fecha Creación", "fecha"));
            pnlFiltro.FiltrosFecha = filtroFecha;

            pnlFiltro.FiltrosConsulta = FiltrosConsulta();
            // Called only after all three filter lists are set, so the saved selection can refer
            // to them.
            pnlFiltro.CargarFiltroRegistro();

            _filtroInicializado = true;
        }

        void CargarDatos(int selID = -1)
        {
            if (_tipo == TipoOrigen.Cliente)
                _tabla = SvcComisiones.ObtenerComisionesPorCliente(_instancia, _numEmpresa, _inumexp);
            else
                _tabla = SvcComisiones.ObtenerComisionesPorExpediente(_instancia, _numEmpresa, _inumexp, _iyear);

            // Filtrar must run before binding so that the grid and the indicators see the saved
            // filter from the first load.
            Filtrar();
            gridDatos.FiltrarYAsignarDataSource(_tabla, pnlFiltro.FiltroSeleccionado, TipoVista == Comun.Auxiliar.Disenho.ETipoVista.SeleccionMultiple);

            // Indicators read the grid's DataSource, so they are computed after the binding.
            CargarIndicadores();
        }

        void Filtrar()
        {
            // Null until the first CargarDatos, which happens when a filter event arrives before
            // data is loaded.
            if (_tabla == null) return;
            _tabla.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
        }

        void ExportarExcel()
        {
            List<string> columnasRejilla = frmExcelplantillas.ObtenerColumnasRejilla(gridDatos);

            // Grid column names are swapped for the qualified database fields the export expects;
            // IndexOf gives -1 when the column is absent, and then nothing changes.
            int indice = columnasRejilla.IndexOf(COLUMNA_NOMBRE);
            if (indice >= 0) columnasRejilla[indice] = "clientes.snombrecli";

            indice = columnasRejilla.IndexOf(COLUMNA_FACTURA);
            if (indice >= 0)
            {
                columnasRejilla[indice] = "facturas.inumfactura";
                // The invoice column becomes the number field, and the invoice year is appended as
                // an extra export column.
                columnasRejilla.Add("facturas.yearfact");
            }

            using (frmExcelplantillas excelPlantillas = frmExcelplantillas.CrearFormularioExcelPlantillas(
                (DataTable)gridDatos.DataSource,
                ModulosControl.mcComisiones, contexto, Modelo.Auxiliar.ExcelExport.TipoExportacion.Normal,
                columnasVisibles: columnasRejilla))
            {
                // The null-conditional call skips the dialog when the factory returns null.
                excelPlantillas?.ShowDialog();
            }
        }




        /// <summary>
        /// Sums one column with DataTable.Compute over the rows matching filter; when the converted
        /// result is null, zero is returned.
        /// </summary>
        decimal Compute(string campo, DataTable tabla, string filtro = null)
            => Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(tabla.Compute($"SUM({campo})", filtro)) ?? decimal.Zero;

        decimal Total(ServicioComisiones.Estado estado)
        {
            DataTable tabla = (DataTable)gridDatos.DataSource;
            if (tabla == null || tabla.Rows.Count == 0) return decimal.Zero;

            // The grid's current row filter is combined with the requested state. With RowFilter
            // estado = 1 and state 2 the expression is estado = 1 AND (estado = 2), which matches
            // no row and gives 0.
            string filtro = tabla.DefaultView.RowFilter ?? "";
            filtro += $"{(string.IsNullOrEmpty(filtro) ? "" : " AND ")}(estado = {(int)estado})";

            decimal baseImponible = Compute(COLUMNA_BASEIMP, tabla, filtro);
            decimal iva = Compute(COLUMNA_TOTALIVA, tabla, filtro);
            decimal irpf = Compute(COLUMNA_TOTALIRPF, tabla, filtro);

            // The total is rebuilt from base + IVA - IRPF, not read from the total column. For
            // example, 100.00 + 21.00 - 15.00 gives 106.00, rounded to 2 decimals.
            return Math.Round(baseImponible + iva - irpf, 2);
        }

        void CargarIndicadores()
        {
            if (!_indicadorInicializado)
            {
                pnlIndicadores.AñadirIndicador("1", "Número", Unidades.Ninguna);
                pnlIndicadores.AñadirIndicador("2", "Pendiente", Unidades.Ninguna);
                pnlIndicadores.AñadirIndicador("3", "Anulado", Unidades.Ninguna);
                pnlIndicadores.AñadirIndicador("4", "Pagado", Unidades.Ninguna);
                pnlIndicadores.AñadirIndicador("5", "Total", Unidades.Ninguna);

                _indicadorInicializado = true;
            }

            // Each state total is rounded separately before the overall total adds them, so
            // indicator 5 always equals the sum of indicators 2, 3 and 4.
            decimal pagado = Total(ServicioComisiones.Estado.Pagada);
            decimal anulado = Total(ServicioComisiones.Estado.Anulada);
            decimal pendiente = Total(ServicioComisiones.Estado.Pendiente);
            decimal total = pagado + anulado + pendiente;
            // Indicator 1 is the count of rows visible through the current filter, or null when
            // the grid has no DataSource.
            pnlIndicadores.ActualizarValor("1", ((DataTable)gridDatos.DataSource)?.DefaultView.Count);
            pnlIndicadores.ActualizarValor("2", pendiente.ToString("c2"));
            pnlIndicadores.ActualizarValor("3", anulado.ToString("c2"));
            pnlIndicadores.ActualizarValor("4", pagado.ToString("c2"));
            pnlIndicadores.ActualizarValor("5", total.ToString("c2"));
        }

        void ActualizarEstadoBloque()
        {
            // The state change runs only inside the callback passed to the login dialog, and works
            // on the grid's filtered view, so only visible rows are offered for the bulk change.
            frmLoginWelleTo.MostrarLogin(_instancia, _numEmpresa, (send, args) =>
             {
                 FactoriaCambioBloque.TablaDepuracion tabla = FactoriaCambioBloque.TablaDepuracion.Comisiones;
                 DataView view = ((DataTable)gridDatos.DataSource)?.DefaultView;
                 if (view != null)
                 {
                     using (frmCambiarValorBloque frm = new frmCambiarValorBloque(_instancia, _numEmpresa, tabla, FactoriaCambioBloque.TipoCambio.Estado, view, ModulosControl.mcComisiones, AppContext.AppContext.configuracion, true))
                     {
                         // Data is reloaded only when the bulk change dialog returns OK.
                         if (frm.ShowDialog() == DialogResult.OK)
                             CargarDatos();
                     }
                 }
             }, operadorPrograma: _operador);
        }

        void Altas()
        {
            // The dialog receives the panel's client or file ids; the grid is reloaded only on OK.
            using (var frm = new frmAltaComision(_inumexp, _iyear))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarDatos();
            }
        }

        void Bajas()
        {
            // Nothing happens without a selected row; the confirmation text switches between
            // singular and a count, such as Se borrarán 3 comisiones.
            if (gridDatos.SelectedRows.Count < 1) return;

            string msg = (gridDatos.SelectedRows.Count == 1) ?
                "¿Deseas eliminar la comisión seleccionada?" :
                $"Se borrarán {gridDatos.SelectedRows.Count} comisiones. ¿Deseas continuar?";

            if (MessageBoxHelper.Confirm(msg))
            {
                foreach (DataGridViewRow row in gridDatos.SelectedRows)
                {
                    int id = -1;
                    // Rows whose id cell is empty or not an integer are skipped without a message.
                    if (int.TryParse(row.Cells["id"]?.Value?.ToString(), out id))
                        SvcComisiones.EliminarComision(_instancia, _numEmpresa, id);
                }

                // One reload after the whole loop, not one per deleted row.
                CargarDatos();
            }
        }

        void Modificar()
        {
            // The row index comes from the grid helper, while SelectedRows.Count only guards that
            // some row is selected.
            int idxRow = gridDatos.GetFilaSeleccionada();
            int id = -1;
            if (gridDatos.SelectedRows.Count > 0)
            {
                if (int.TryParse(gridDatos.Rows[idxRow].Cells["id"]?.Value?.ToString(), out id))
                {
                    // Constructed with -1 ids and then given the commission id through
                    // Inicializar, unlike Altas, which passes the panel's ids.
                    using (var frm = new frmAltaComision(-1, -1))
                    {
                        frm.Inicializar(id);

                        if (frm.ShowDialog() == DialogResult.OK)
                            CargarDatos();
                    }
                }
            }
        }

        void RepartoAutomatico()
        {
            using (var frm = new frmListaComisionistas(_inumexp, _iyear))
            {
                // The dialog result is not checked and the grid is not reloaded after it closes.
                frm.ShowDialog();
            }
        }



        #region Opciones de visualización


        void OpcionesVisualizacion()
        {
            // Restores the view mode saved under CLAVE_REG, which overrides the SoloRejilla
            // default.
            TipoVista = CargarTipoVista(CLAVE_REG);

            GestionarSeleccionMultiple();

            AjustarVisibilidadPestañas();
        }

        void AjustarVisibilidadPestañas()
        {
            SetBotonSeleccionadoPestañas(TipoVista, btnSoloRejilla, btnSoloRejilla, btnSeleccionMultiple);

            btnConfig.Image = Properties.Resources.configuración;
            btnActualizar.Image = Properties.Resources.refrescar;
        }

        void auxCambiarTipoVista(ETipoVista tipo)
        {
            // Choosing the mode already active does nothing, so the registry is written only on a
            // real change.
            if (TipoVista == tipo) return;

            TipoVista = tipo;
            GuardarTipoVista(CLAVE_REG, TipoVista);
            SetBotonSeleccionadoPestañas(TipoVista, btnSoloRejilla, btnSoloRejilla, btnSeleccionMultiple);

            GestionarSeleccionMultiple();
        }

        private void GestionarSeleccionMultiple()
        {
            // Only the grid's selection mode changes here; the multiple selection flag is passed
            // to the binding again only on the next CargarDatos.
            if (TipoVista == ETipoVista.SeleccionMultiple)
                gridDatos.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Multiple);
            else
                gridDatos.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Unica);
        }
        #endregion Opciones de visualización

        #endregion Metodos

        #region Eventos

        void gridComisiones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Modificar();
        }

        private void gridDatos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GarraNix grid = (GarraNix)sender;
            // The row is looked up through the DefaultView, so the grid row index must follow the
            // view's filtered and sorted order.
            DataRow row = ((DataTable)grid.DataSource).DefaultView[e.RowIndex].Row;

            if (e.ColumnIndex == grid.GetColumnIndex(COLUMNA_FACTURA) &&
                !string.IsNullOrWhiteSpace(row[CAMPO_NUMFACTURA]?.ToString()) &&
                !string.IsNullOrWhiteSpace(row[CAMPO_YEARFACTURA]?.ToString()))
            {
                // With serie A, number 15 and year 7 the cell shows A/15/7; with an empty serie it
                // shows 15/7.
                string serie = !string.IsNullOrWhiteSpace(row[CAMPO_SERIEFACTURA]?.ToString()) ? $"{ row[CAMPO_SERIEFACTURA].ToString()}/" : "";
                e.Value = $"{ serie}{row[CAMPO_NUMFACTURA].ToString()}/{row[CAMPO_YEARFACTURA]?.ToString()}";
            }
            else if (e.ColumnIndex == grid.GetColumnIndex(COLUMNA_FACTURA_RECIBIDA) &&
                !string.IsNullOrWhiteSpace($"{row[CAMPO_NUMFACTURA_RECIBIDA]}") &&
                !string.IsNullOrWhiteSpace($"{row[CAMPO_YEARFACTURA_RECIBIDA]}"))
            {
                // The received invoice is shown as number/year from numFactRecibida and
                // iyearRecibida, with no serie.
                e.Value = $"{ $"{row[CAMPO_NUMFACTURA_RECIBIDA]}"}/{ $"{row[CAMPO_YEARFACTURA_RECIBIDA]}"}";
            }
            else if (e.ColumnIndex == grid.GetColumnIndex(COLUMNA_TLIQUIDACION) ||
                e.ColumnIndex == grid.GetColumnIndex(COLUMNA_ESTADO))
            {
                int valor = 0;
                // Settlement type and state arrive as integers and are shown as enum descriptions;
                // values that are not integers are left as they came.
                if (int.TryParse(e.Value?.ToString(), out valor))
                {
                    if (e.ColumnIndex == grid.GetColumnIndex(COLUMNA_TLIQUIDACION))
                        e.Value = ((ServicioComisiones.TipoLiquidacion)valor).ToDescription();
                    else
                        e.Value = ((ServicioComisiones.Estado)valor).ToDescription();
                }
            }
        }

        #region ControlEvents


        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            // Only reapplies the row filter on the table already loaded; nothing is fetched again
            // from the service.
            Filtrar();
            CargarIndicadores();
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void btnReparto_Click(object sender, EventArgs e)
        {
            RepartoAutomatico();
        }


        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExportarExcel();
        }

        private void mnuActuacionCompleta_Click(object sender, EventArgs e)
        {
            Auxiliar.CrearActuacion(this, gridDatos, true);
        }

        private void mnuActuacionRapida_Click(object sender, EventArgs e)
        {
            // The Actuación split button's main click is wired to this handler too, so clicking
            // the button itself creates a quick action.
            Auxiliar.CrearActuacion(this, gridDatos, false);
        }

        private void mnuCorreoNuevo_Click(object sender, EventArgs e)
        {
            // The Correo split button's main click is wired here as well, so clicking it sends a
            // plain mail to the selection.
            Auxiliar.EnviarCorreo(gridDatos, false);
        }

        private void mnuCorreoPlantilla_Click(object sender, EventArgs e)
        {
            Auxiliar.EnviarCorreoConPlantilla(gridDatos);
        }

        private void mnuOpcDepurarEstado_Click(object sender, EventArgs e)
        {
            ActualizarEstadoBloque();
        }

        private void mnuVideoZoom_Click(object sender, EventArgs e)
        {
            // Only runs for a client origin, passing _inumexp as the client number; for a file
            // origin the click does nothing.
            if (_tipo == TipoOrigen.Cliente)
                FactoriaConferencias.CrearConferencia(FactoriaConferencias.TipoConferencia.Zoom, _numEmpresa, _inumexp);
        }

        private void btnSoloRejilla_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(ETipoVista.SoloRejilla);
        }

        private void btnSeleccionMultiple_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(ETipoVista.SeleccionMultiple);
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            // Reloads from the service with the current filter, view mode and indicators.
            CargarDatos();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            OnConfiguracion?.Invoke(sender, e);
        }
        #endregion ControlEvents

        #endregion Eventos
    }
}
