/*
 * Shows the previas entries (dated lines with incoming and outgoing amounts) of one client or,
 * when a year is given, of one expediente, with a filter bar, footer totals and actions on the
 * selected row. The host calls Inicializar, which stores the context, code, year, previa type and
 * options, sets which buttons and menu items show, then runs CargarDatos. CargarDatos builds the
 * filter and grid columns once, queries the rows into a DataTable, applies the filter through its
 * DefaultView, refreshes the totals and binds the grid. Each action that changes data ends by
 * calling CargarDatos again, and alta, baja and modificar also raise OnCambios.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Clientes.Paneles;
using Comun.DocManager;
using Comun.Facturas.Clases;
using Comun.Oportunidades;
using Comun.Previas;
using Comun.Seleccion;
using Comun.WhatsApp;
using Comun.PlantillasWord.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using Modelo.Configuracion;
using Modelo.Contexto;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.PlantillasCorreo.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using static Modelo.Auxiliar.ExcelExport;
using Modelo.Correo;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.PlantillasWord.Auxiliar;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using static Modelo.Servicios.ServicioFacturacion.ServicioFacturacion;

namespace Comun
{
    public partial class pnlPrevias : UserControl
    {

        #region Propiedades

        /// <summary>
        /// Set only by Inicializar. Every derived property below reads through it, so no button or
        /// menu action can run before Inicializar has been called.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// When this has a value the grid gets no attachments column, the attachment and mail
        /// buttons are hidden, the right-click menu is suppressed, and the value is passed on to
        /// the previas query.
        /// </summary>
        private int? icodOpor;
        /// <summary>
        /// Only changes the footer labels: "Total Cobros" and "Total Deuda" instead of "Entradas"
        /// and "Salidas".
        /// </summary>
        private bool esRecobro = false;

        /// <summary>
        /// The cast throws if the context passed to Inicializar is not a ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        /// <summary>
        /// When true, the grid gets the realized checkbox and date columns, the footer totals count
        /// only realized rows, and a double click on the checkbox column toggles the flag.
        /// </summary>
        private bool EsSaldoRealizada { get { return configuracion.bsaldopreviarealizada; } }
        /// <summary>
        /// These three flags keep the columns, filter definitions and footer indicators from being
        /// added again on each reload.
        /// </summary>
        private bool rejillaInicializada = false;
        private bool filtroInicializado = false;
        private bool indicadoresInicializados = false;

        /// <summary>
        /// Raised by the configuration image, whose panel is visible only when
        /// MostrarBotonConfiguracion was true at Inicializar.
        /// </summary>
        public delegate void OnConfiguracionHandler(object sender, EventArgs e);
        public event OnConfiguracionHandler OnConfiguracion;
        /// <summary>
        /// Read only in OpcionesVisibilidadBotones, so it must be set before Inicializar to take
        /// effect.
        /// </summary>
        [DefaultValue(false)]
        public bool MostrarBotonConfiguracion { get; set; } = false;

        /// <summary>
        /// Raised by the refresh image. The panel does not reload itself, so the host must respond,
        /// for example by calling Inicializar again.
        /// </summary>
        public delegate void OnActualizarHandler(object sender, EventArgs e);
        public event OnActualizarHandler OnActualizar;

        /// <summary>
        /// Raised with null sender and null args after a successful alta or modificar, and after
        /// every baja. Copies, transfers and the realized toggle do not raise it.
        /// </summary>
        public event EventHandler OnCambios;

        /// <summary>
        /// Switches between the bottom button bar and the vertical icon column. Both sets of
        /// buttons are wired to the same handlers, and OnLoad skips building the top bar when this
        /// is true.
        /// </summary>
        private bool mostrarBotonesLaterales = false;
        [DefaultValue(false)]
        public bool MostrarBotonesLaterales
        {
            get
            {
                return mostrarBotonesLaterales;
            }
            set
            {
                // The assignment chains, so the backing field and the side panel's visibility
                // always match, and the bottom bar gets the opposite value.
                pnlBotonesLateral.Visible = mostrarBotonesLaterales = value;
                pnlBotones.Visible = !value;
            }
        }

        #endregion


        #region Variables

        /// <summary>
        /// Client code in client mode, or expediente number when iyear is greater than 0.
        /// </summary>
        private int codigo = 0;
        /// <summary>
        /// A value greater than 0 puts the panel in expediente mode. This affects the cliente
        /// lookup, the ficha, DocManager, historial and printing paths.
        /// </summary>
        private int iyear = 0;
        private string adjun = "";
        /// <summary>
        /// Holds every row returned by the last query. Filtering never queries again; it only
        /// changes DefaultView.RowFilter on this table.
        /// </summary>
        private DataTable tabla;
        /// <summary>
        /// Selects which of the eight previas variants (Cli or Exp, base or 1 to 3) the panel lists
        /// and edits.
        /// </summary>
        private Modelo.Servicios.ServicioFacturacion.TipoPrevia _tipoPrevia;       
      
        private const string TABLA_ADJUNTOS_CLI = "cliadjun";
        private const string TABLA_ADJUNTOS_EXP = "expadjun";
        private Modelo.Entidades.expedien _expediente;
        /// <summary>
        /// Loads the expediente once, and only in expediente mode. A null result is queried again
        /// on the next access, because the check is for null.
        /// </summary>
        private Modelo.Entidades.expedien Expediente
        {
            get
            {
                if (_expediente == null && iyear > 0)
                    _expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, codigo, iyear, true);
                return _expediente;
            }
        }
        private clientes _cliente;
        /// <summary>
        /// Resolves the owning client once it is found. In expediente mode it goes through the
        /// expediente's codcliente; in client mode it looks up codigo directly. It stays null when
        /// the expediente has no client, and Altas and TraspasarCopiarACuencli rely on that to
        /// refuse.
        /// </summary>
        private clientes Cliente
        {
            get
            {
                if (_cliente == null)
                {
                    if(iyear > 0)
                    {
                        if (Expediente != null && Expediente.codcliente.HasValue)
                            _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, Expediente.codcliente.Value, false);
                    }
                    else
                        _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codigo, true);
                }
                return _cliente;
            }
        }

        /// <summary>
        /// Fixed at SoloRejilla. The binding call only receives the result of comparing it with
        /// SoloRejilla.
        /// </summary>
        private Comun.Auxiliar.Disenho.ETipoVista TipoVista = Comun.Auxiliar.Disenho.ETipoVista.SoloRejilla;  
        #endregion

        #region Contructores y Cargas

        public pnlPrevias()
        {
            // The configuration and refresh images are set here, after InitializeComponent has
            // created the picture boxes.
            InitializeComponent();
            btnConfig.Image = Comun.Properties.Resources.configuración;
            btnActualizar.Image = Comun.Properties.Resources.refrescar;
        }

        public enum EOrigen { Cliente = 0, Expediente = 1 };

        /// <summary>
        /// Entry point for the host. State must be stored before OpcionesVisibilidadBotones,
        /// because that method reads _tipoPrevia and icodOpor; the first load comes last. Calling
        /// it again reloads the data, but the grid columns and filters stay as they were first
        /// built.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int codigo, Modelo.Servicios.ServicioFacturacion.TipoPrevia prev, int iyear = 0, int? icodOpor = null, bool esRecobro = false)
        {
            this.contexto = contexto;
            this.codigo = codigo;
            this.iyear = iyear;
            this.icodOpor = icodOpor;
            this._tipoPrevia = prev;
            this.esRecobro = esRecobro;
      
            OpcionesVisibilidadBotones();
            CargarDatos(codigo, iyear);
        }

        #endregion

        #region Carga de pantalla

        #region Rejilla

        /// <summary>
        /// Defines the columns the first time data loads: the five base columns, then the
        /// attachment image unless in opportunity mode, then notes, then the realized columns when
        /// EsSaldoRealizada. The column set is not rebuilt, so a later Inicializar with a different
        /// icodOpor keeps the first layout.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada)
                return;

            grid.ClaveRegistro = @"Comun\Previas\gridPrevias";
            Columnas = new List<IColumnaGrid>()
            {
                new ColumnaGridFecha("Fecha", "dfecha"),
                new ColumnaGridTexto("Descripción", "sdescripcion", 250),
                new ColumnaGridTexto("Tipo", "descripcionTipoPrevia", 50),
                new ColumnaGridMoneda("Entrada", "fentradaseuro", 75, true),
                new ColumnaGridMoneda("Salida", "fsalidaseuro", 75, true),
            };
            if (icodOpor == null)
            {
                // The lambda runs for each cell value request. In display mode it returns an icon
                // or null; otherwise it returns the text "Si" or "No". Each call queries the
                // attachments service through tieneAsociados.
                Columnas.Add(new ColumnaGridImagen("Adj.", "ImgAdj", 35, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
                {
                    // A selected row gets the green icon so the icon stays visible on the green
                    // selection colour.
                    if (tieneAsociados(fila.Row))
                        return devolverValorGrid ? (filaSeleccionada ? Comun.Properties.Resources.adjuntos_verde : AdjuntosAuxiliar.GetIcoAdjuntos()) : (object)"Si";
                    else
                        return devolverValorGrid ? null : (object)"No";
                }));
            }
            Columnas.Add(new ColumnaGridTexto("Notas", "observaciones", 75));

            if (EsSaldoRealizada)
            {
                Columnas.Add(new ColumnaGridCheckBox("Rzd.", "previrealizada", 70, false));
                Columnas.Add(new ColumnaGridFecha("Fecha", "fecharealizada"));
            }

            // NombreColumnaPrincipal and auto-width are set after the columns are added.
            grid.añadirColumnas(Columnas);
            grid.NombreColumnaPrincipal = "sdescripcion";
            grid.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;
        }

        
        /// <summary>
        /// The order matters. The filter and columns must exist before filtering and binding, and
        /// Filtrar runs before binding so the footer totals match the rows shown. SeleccionarId
        /// reselects a row by key values; no call here passes it.
        /// </summary>
        private void CargarDatos(int codigo, int iyear, Dictionary<string, object> SeleccionarId = null)
        {
            CrearFiltro();
            CrearRejilla();

            tabla = BuscarPrevias(codigo, _tipoPrevia, iyear);

            Filtrar();

            // Binds the table with the same filter string already set on its view.
            grid.FiltrarYAsignarDataSource(tabla, pnlFiltro.FiltroSeleccionado,
                                                    TipoVista == Comun.Auxiliar.Disenho.ETipoVista.SoloRejilla);

            if(SeleccionarId != null && SeleccionarId.Count > 0)
                grid.SeleccionarFila(SeleccionarId);
        }
        /// <summary>
        /// Stays null until CrearRejilla runs. ExportarExcel iterates over it to build the export
        /// columns.
        /// </summary>
        private List<IColumnaGrid> Columnas = null;

        private DataTable BuscarPrevias(int codigo, TipoPrevia tpre, int iyear)
        {
            // icodOpor is forwarded, so in opportunity mode the query receives the opportunity
            // code along with the client or expediente.
            return Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicliDatatable(instancia, numEmpresa, codigo, tpre, icodOpor, 0, iyear);
        }

        #endregion


        #region Filtro

        /// <summary>
        /// Registers two text-search fields and one date field, then restores the saved filter
        /// stored under ClaveRegistro. The lists must be assigned first, because the restore
        /// applies to them.
        /// </summary>
        private void CrearFiltro()
        {
            if (filtroInicializado)
                return;

            pnlFiltro.ClaveRegistro = @"Comun\Previas\pnlFiltro";

            var FiltrosBuscar = new List<FiltroDataTable>();
            FiltrosBuscar.Add(new FiltroDataTable("Descripción", @"sdescripcion"));
            FiltrosBuscar.Add(new FiltroDataTable("Tipo", @"descripcionTipoPrevia"));
            pnlFiltro.FiltrosBuscar = FiltrosBuscar;

            var FiltrosFecha = new List<FiltroDataTable>();
            FiltrosFecha.Add(new FiltroDataTable("Fecha", @"dfecha"));
            pnlFiltro.FiltrosFecha = FiltrosFecha;

            pnlFiltro.CargarFiltroRegistro();
            filtroInicializado = true;

        }

        /// <summary>
        /// Called after each load and each FiltroCambiado event. It does nothing before the first
        /// query and otherwise re-derives the footer from the filtered view.
        /// </summary>
        private void Filtrar()
        {
            if (tabla == null)
                return;
            tabla.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;

            CrearIndicadores();
        }

        /// <summary>
        /// Builds four indicators in insertion order and keys them "1" to "4". They are added to
        /// the footer only on the first call; later calls update the values in the same order. For
        /// example, entradas of 1500 and salidas of 400 show Saldo 1100, formatted as currency with
        /// two decimals.
        /// </summary>
        private void CrearIndicadores()
        {
            if (tabla == null)
                return;

            var totalCobros = Compute("fentradaseuro");
            var totalPagos = Compute("fsalidaseuro");

            var tituloPagos = "Salidas";
            if (esRecobro)
                tituloPagos = "Total Deuda";

            var tituloCobros = "Entradas";
            if (esRecobro)
                tituloCobros = "Total Cobros";

            Dictionary<string, string> indicadores = new Dictionary<string, string>();
            // The count is the number of filtered rows and includes unrealized rows, even when the
            // totals exclude them.
            indicadores.Add("Número", tabla.DefaultView.Count + "");
            indicadores.Add(tituloCobros, totalCobros.ToString("c2"));
            indicadores.Add(tituloPagos, totalPagos.ToString("c2"));
            indicadores.Add("Saldo", (totalCobros - totalPagos).ToString("c2"));

            int i = 1;
            // Dictionary Keys and Values enumerate in the same order, so key "1" always gets the
            // count and "4" the saldo.
            if (!indicadoresInicializados)
            {
                foreach (var ind in indicadores.Keys)
                {
                    pnlIndicadoresPie.AñadirIndicador(i + "", ind, Modelo.Configuracion.Visualizacion.Unidades.Ninguna);
                    i++;
                }

                indicadoresInicializados = true;
            }

            i = 1;
            foreach (var ind in indicadores.Values)
            {
                pnlIndicadoresPie.ActualizarValor(i + "", ind);
                i++;
            }
            
        }

        /// <summary>
        /// Sums one column over the rows that match the current view filter. When EsSaldoRealizada
        /// is true it also requires previrealizada=1; for example, a filter "A" becomes "A and
        /// previrealizada=1 ", and an empty filter becomes just that condition.
        /// </summary>
        private decimal Compute(string campo)
        {
            string filtro = tabla.DefaultView.RowFilter;

            if (EsSaldoRealizada)
            {
                if (filtro != "")
                    filtro += " and previrealizada=1 ";
                else
                    filtro = " previrealizada=1 ";
            }
            
            // DataTable.Compute returns DBNull when no rows match, and the ?? 0 turns the
            // resulting null into zero.
            return FactoriaConexionSqlServer.getNullableDecimal(tabla.Compute(String.Format("SUM({0})", campo), filtro)) ?? 0;
        }
        #endregion

        #endregion

        #region Events Handlers

        /// <summary>
        /// Skipped at design time. At run time, when the application places buttons on top and the
        /// side column is not in use, the bottom bar's buttons and the config panel are moved into
        /// a top bar.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsInDesignMode())
            {
                if(AppContext.AppContext.BotoneraArriba && !MostrarBotonesLaterales)
                    AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones.Controls.Cast<Control>().ToArray(), pnlBotonConfig, pnlBotones: new Panel[] {pnlBotones});
            }
        }

        /// <summary>
        /// Also wired to the side icon btnAltas2. Likewise, btnBajas2 uses the baja handler and
        /// btnModificar2 the modificar handler.
        /// </summary>
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Baja();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        /// <summary>
        /// Reapplies the filter and totals only; it does not query the data again.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            Filtrar();
        }

        /// <summary>
        /// Maps the panel's type to its Cli form in lower case, for example PreviExp2 becomes
        /// "previcli2". It then queries by the row's client, date, line and related expediente,
        /// with the origin from origenPrevias.
        /// </summary>
        private bool tieneAsociados(DataRow fila)
        {
            int origen = origenPrevias();
            string tipoPrevia = _tipoPrevia.ToString().Replace("Exp", "Cli").ToLower();
            return Modelo.Factorias.Servicios.ServicioAdjuntos.tieneAdjuntosdePrevias(instancia, numEmpresa, fila.Field<int>("icodcli"), origen, (DateTime)fila["dfecha"],
                                                            (int)fila["linea"], tipoPrevia, fila.Field<Int32?>("inumexprelacionado"), fila.Field<Int32?>("iyearrelacionado"));
        }

        /// <summary>
        /// Needs exactly one selected row. The row is read through DataBoundItem, so the underlying
        /// DataRow is found whatever the sort order. The dialog is modal, and the data reloads
        /// afterward so the attachment icons reflect changes.
        /// </summary>
        private void AbrirAdjuntos()
        {
            if (grid.SelectedRows.Count != 1)
                return;
            DataRow fila = ((DataRowView)grid.Rows[grid.SelectedRows[0].Index].DataBoundItem).Row;
            frmSeleccionarAdjunto.Tipo tipoDctos = frmSeleccionarAdjunto.Tipo.DocumentosOportunidad;
            switch (_tipoPrevia)
            {
                case TipoPrevia.PreviCli:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli;
                    break;
                case TipoPrevia.PreviExp:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp;
                    break;
                case TipoPrevia.PreviCli1:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1;
                    break;
                case TipoPrevia.PreviExp1:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1;
                    break;
                case TipoPrevia.PreviCli2:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2;
                    break;
                case TipoPrevia.PreviExp2:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2;
                    break;
                case TipoPrevia.PreviCli3:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3;
                    break;
                case TipoPrevia.PreviExp3:
                    tipoDctos = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3;
                    break;
            }
            
            using (frmMostrarAdjuntos frm = new frmMostrarAdjuntos(true))
            {
                frm.CargarDatosPrevias(contexto, fila.Field<Int32>("icodcli"), (int)fila["linea"],
                                        (DateTime)fila["dfecha"], _tipoPrevia, fila.Field<Int32?>("inumexprelacionado"), fila.Field<Int32?>("iyearrelacionado"));
                frm.ShowDialog();
            }
            CargarDatos(codigo, iyear);
        }

        /// <summary>
        /// Every grid column is exported, including hidden ones (their Visible flag is copied),
        /// together with the whole table. Nothing is shown when the factory returns null.
        /// </summary>
        private void ExportarExcel()
        {
            List<Modelo.Auxiliar.ExcelExport.Columna> listaCols = new List<Modelo.Auxiliar.ExcelExport.Columna>();
            Columnas.ForEach(col => listaCols.Add(ObtenerColumnaExcel(col)));

            using (var frm = frmExcelplantillas.CrearFormularioExcelPlantillas(contexto, tabla, listaCols))
            {
                if (frm != null)
                    frm.ShowDialog();
            }
        }

        /// <summary>
        /// Type checks run in order and the first match wins. Text and checkbox columns map to
        /// None.
        /// </summary>
        private Modelo.Auxiliar.ExcelExport.Columna ObtenerColumnaExcel(IColumnaGrid columna)
        {
            Modelo.Auxiliar.ExportadorExcel.TipoColumna tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.None;
            if (columna is ColumnaGridFecha)
                tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Fecha;
            else if (columna is ColumnaGridImagen)
                tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Imagen;
            else if (columna is ColumnaGridNumero)
                tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Numero;
            else if (columna is ColumnaGridMoneda)
                tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Moneda;
            // Appending "" turns a null header into an empty string.
            Modelo.Auxiliar.ExcelExport.Columna col = new Modelo.Auxiliar.ExcelExport.Columna(columna.Campo, columna.Cabecera + "", "descripcion", tipo);
            col.Visible = columna.Visible;
            return col;
        }

        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            AbrirAdjuntos();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExportarExcel();
        }

        /// <summary>
        /// Also wired to the side mail icon btnEnviarCorreo2.
        /// </summary>
        private void menuCorreoNuevo_Click(object sender, EventArgs e)
        {
            EnviarCorreo();
        }

        private void menuCorreoPlantilla_Click(object sender, EventArgs e)
        {
            EnviarCorreoConPlantilla();
        }

        private void menuActuacionRapida_Click(object sender, EventArgs e)
        {
            CrearActuacion(false);
        }

        private void menuActuacionCompleta_Click(object sender, EventArgs e)
        {
            CrearActuacion(true);
        }

        private void menuImprimirPlantWord_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla();
        }

        private void menuImprimirPlantPDF_Click(object sender, EventArgs e)
        {
            // PDF output with the default print action.
            ImprimirPlantilla(true);
        }

        private void menuImprimirWacom_Click(object sender, EventArgs e)
        {
            // PDF output with the Wacom signature action.
            ImprimirPlantilla(true, WordHelper.accionImprimir.firmaWacom);
        }

        private void menuCorreoValoracion_Click(object sender, EventArgs e)
        {
            EnviarCorreoConPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones);
        }

        private void menuCorreoInterno_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true);
        }

        private void menuVideoZoom_Click(object sender, EventArgs e)
        {
            // Passes the resolved client code, or -1 when no client can be found for this client
            // or expediente.
            VideoConferencia.FactoriaConferencias.CrearConferencia(VideoConferencia.FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, Cliente?.icodcli ?? -1);
        }

        #endregion

        #region Acciones

        /// <summary>
        /// Runs once from Inicializar. The valoración and internal-message items are shown
        /// according to configuration, with their separators toggled along with them. The copy and
        /// transfer entries matching the current type are hidden, so an entry is never copied onto
        /// its own variant; for example, PreviExp1 hides "Previas1" in both submenus.
        /// </summary>
        private void OpcionesVisibilidadBotones()
        {
            menuCorreoValoracion.Visible = menuCorreoSep.Visible = configuracion.VerValoracionesServicio(operador);
            menuCorreoInterno.Visible = menuCorreoSep3.Visible = configuracion.bVerMensajesInternos;

            switch (_tipoPrevia)
            {
                case TipoPrevia.PreviCli:
                case TipoPrevia.PreviExp:
                    previasToolStripMenuItem.Visible = false;
                    previasToolStripMenuItem1.Visible = false;
                    break;
                case TipoPrevia.PreviCli1:
                case TipoPrevia.PreviExp1:
                    previas1ToolStripMenuItem.Visible = false;
                    previas1ToolStripMenuItem1.Visible = false;
                    break;
                case TipoPrevia.PreviCli2:
                case TipoPrevia.PreviExp2:
                    previas2ToolStripMenuItem.Visible = false;
                    previas2ToolStripMenuItem1.Visible = false;
                    break;
                case TipoPrevia.PreviCli3:
                case TipoPrevia.PreviExp3:
                    previas3ToolStripMenuItem.Visible = false;
                    previas3ToolStripMenuItem1.Visible = false;
                    break;
            }
            
            // Reads MostrarBotonConfiguracion at this moment only.
            pnlBotonConfig.Visible = MostrarBotonConfiguracion;

            // Opportunity mode hides both attachment buttons and both mail buttons.
            btnAdjuntos2.Visible = icodOpor == null;
            btnAdjuntos.Visible = icodOpor == null;
            btnCorreo.Visible = icodOpor == null;
            btnEnviarCorreo2.Visible = icodOpor == null;
        }
        /// <summary>
        /// Targets the related expediente when both related fields are set, otherwise the client
        /// when its code is positive. Any cast failure is swallowed, leaving the defaults. For
        /// example, a row related to expediente 7 sends with iNumCD 7, that row's year and icodcli
        /// 0. The index is always -1 and the date is always null.
        /// </summary>
        private void EnviarCorreo(bool interno=false)
        {
            if (grid.SelectedRows.Count != 1)
                return;

            DataRow fila = null;

            fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;

            int icodcli = 0;
            int iEjercicio = -1;
            int iNumCD = -1;
            DateTime? ifecha = null;
            int iIndice = -1;

            try
            {
                if (!fila.IsNull("inumexprelacionado") && !fila.IsNull("iyearrelacionado"))
                {
                    iNumCD = (int)fila["inumexprelacionado"];
                    iEjercicio = (int)fila["iyearrelacionado"];
                }

                else if ((int)fila["icodcli"] > 0)
                {
                    icodcli = (int)fila["icodcli"];
                    iEjercicio = -1;
                }

            }
            catch { }

            // Internal messages get only the client code and year, not the expediente number.
            if(interno)
                Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(icodcli, iEjercicio, -1, iIndice, ifecha);
            else
                Auxiliar.AuxCorreos.EnviarCorreo(numEmpresa, iIndice, ifecha, iNumCD, iEjercicio, icodcli);
        }
        /// <summary>
        /// Needs exactly one selected row and does nothing when the row's client code is not
        /// positive.
        /// </summary>
        private void EnviarWhatsapp()
        {
            if (grid.SelectedRows.Count != 1)
                return;
            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            int icodcli = (int)fila["icodcli"];
            if(icodcli > 0)
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icodcli); 
        }


        /// <summary>
        /// Public, so the host can start it directly. A template id of -1 means none was chosen and
        /// ends the call. Only the row's client code is used as the template entity, even in
        /// expediente mode.
        /// </summary>
        public void EnviarCorreoConPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoSel = Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.ClienteCorreo)
        {
            DataRow fila = null;
            if (grid.SelectedRows.Count != 1)
                return;
            fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;

            int idPlantilla = -1;
            
            idPlantilla = AuxCorreos.SeleccionarPlantillaCorreo(tipoSel, "Clientes/Potenciales");
            if (idPlantilla == -1)
                return;

            int icodcli = (int)fila["icodcli"];
            Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, Key> entidades = new Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, Key>();
            Dictionary<string, object> keyInt = new Dictionary<string, object>();
            keyInt.Add("icodcli", icodcli);
            AuxPlantillasCorreo.AnhadirEntidadesPlantilla(entidades, ModulosControl.ClientesPotenciales, keyInt);
            AuxCorreos.EnviarCorreoConPlantilla(numEmpresa, entidades, icodcli, idPlantilla, "Clientes/Potenciales");
        }


        /// <summary>
        /// The complete form needs a non-empty selection and uses the first row; the quick form
        /// needs exactly one row. With MultiSelect off, both act on the single selected row.
        /// </summary>
        private void CrearActuacion(bool completa = false)
        {
            DataRow fila = null;

            if (completa)
            {
                if (grid.SelectedRows.Count == 0)
                    return;
                fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                AuxActuaciones.CrearActuacion(this, fila);
            }
            else
            {
                if (grid.SelectedRows.Count != 1)
                    return;
                fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                AuxActuaciones.CrearActuacionRapida(this, fila, numEmpresa);
            }
            
        }


        /// <summary>
        /// Takes the date and client from the selected row, falling back to now and -1. The
        /// template kind and attachment type depend on expediente mode. It aborts when no template
        /// is chosen or the row has no client, and after printing it opens the attachments dialog
        /// for the same row, which also reloads the data.
        /// </summary>
        private void ImprimirPlantilla(bool pdf = false, WordHelper.accionImprimir accionImprimir = WordHelper.accionImprimir.imprimir)
        {
            if (grid.SelectedRows.Count == 0)
                return;
            DataRow fila = null;
            fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;

            DateTime fechaPrevia = !fila.IsNull("dfecha") ? Convert.ToDateTime(fila["dfecha"]) : DateTime.Now;
            int icodcli = !fila.IsNull("icodcli") ? Convert.ToInt32(fila["icodcli"]) : -1;
            bool tienePlantillaEmail;

           
            // Looked up by codigo, so in expediente mode this is whatever client has the
            // expediente number; its value is only used in client mode.
            var cliente = FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, codigo);
            // In client mode the client's tipobd selects the template client type, for example 2
            // casts to the enum value 2; a missing client or expediente mode gives 0.
            var tipoClienteParaPlantilla = (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(iyear <= 0 ? cliente?.tipobd ?? 0 : 0);
            var tipoPlantilla = iyear>0?Modelo.Plantillas.tipoPlantilla.Expedientes:Modelo.Plantillas.tipoPlantilla.Potenciales;

            var tipoAdjunto = iyear > 0 ? AdjuntosAuxiliar.TipoAdjunto.PreviasExp : AdjuntosAuxiliar.TipoAdjunto.PreviasCli;

            var linePlantillaPredt = WordHelper.SeleccionarPlantillaWord(instancia, numEmpresa, out tienePlantillaEmail, false, false, tipoClienteParaPlantilla, tipoPlantilla);

            int idPlantilla = linePlantillaPredt.id;
            if (idPlantilla == -1 || icodcli == -1)
                return;

            // The row's line and origenPrevias identify which previa the printed document belongs
            // to.
            WordHelper.imprimirPlantilla(contexto, linePlantillaPredt.plantilla, idPlantilla, tipoPlantilla, codigo, iyear, tipoAdjunto, null, fechaPrevia, (int)fila["linea"], "", pdf, null, false, accionImprimir, null, true, Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp.PRIMERA_PESTANHA, origenPrevias(), icodcli);
            AbrirAdjuntos();
        }
        #endregion

        #region MenuContextual

        #region Eventos

        /// <summary>
        /// The menu opens at the cursor without changing the selection, so its items act on the row
        /// that is already selected. It does not open in opportunity mode.
        /// </summary>
        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && icodOpor == null)
            {
                menuContextual.Show(Cursor.Position);
            }
        }


        /// <summary>
        /// Needs exactly one selected row. When the .NET ficha is enabled it opens the client or
        /// expediente ficha directly; otherwise it fills the shared structure for the other
        /// program.
        /// </summary>
        private void fichaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;

            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            int numDctoDest = -1;
            if (Modelo.Configuracion.ObtenerConfiguracion.EditarFichaNET(instancia))
            {
                if (iyear <= 0)
                {
                    numDctoDest = (int)fila["icodcli"];
                    AbrirFichasNet.abrirFichaCliente(contexto, numDctoDest);
                }
                else
                {
                    // The expediente number comes from the row, but the year comes from the
                    // panel's iyear.
                    numDctoDest = (int)fila["inumexprelacionado"];
                    AbrirFichasNet.abrirFichaExpediente(contexto, numDctoDest, iyear);
                }
            }
            else 
            {
                EnviarDatos.Compartido enviar;
                enviar = new EnviarDatos.Compartido();

                enviar.usuario = numEmpresa;

                // The operator name is copied into a fixed 40-character buffer, with its length
                // stored separately in tamOperador.
                enviar.tamOperador = (byte)operador.Operador1.Length;
                enviar.operador = new char[40];
                Array.Copy(operador.Operador1.ToCharArray(), enviar.operador, operador.Operador1.Length);

                enviar.tamInfo = 0;
                enviar.info = new char[3];
                if (iyear > 0)
                {
                    // In expediente mode the line is passed negated, along with the year, the
                    // related expediente number and origen 1. Client mode sends -1 for line and
                    // year, the client code and origen 5.
                    enviar.iLinea = -((int)fila["linea"]); enviar.iYear = iyear; enviar.iNumDcto = (int)fila["inumexprelacionado"]; enviar.origen = 1;
                }
                else
                {
                    enviar.iLinea = -1; enviar.iYear = -1; enviar.iNumDcto = (int)fila["icodcli"]; enviar.origen = 5;
                }

                EnviarDatos.irAFichaPrograma(enviar, true);
            }
            
        }

        /// <summary>
        /// In expediente mode it sends the row's related expediente number and year. In client mode
        /// the client code goes in the Inumexp field and no year is set.
        /// </summary>
        private void docManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;

            EnviarDatos.ParametrosDocManager td = new EnviarDatos.ParametrosDocManager();

            td.NumEmpresa = this.numEmpresa;
            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            if (iyear > 0)
            {

                td.Inumexp = (int)fila["inumexprelacionado"];
                td.Iyear = (int)fila["iyearrelacionado"];
            }
            else
                td.Inumexp = (int)fila["icodcli"];

            EnviarDatos.AbrirDocManager(operador, td);
        }

        /// <summary>
        /// Builds the history filter keyed by column name: inumexp and iyear in expediente mode,
        /// icodcli otherwise. The query filter is null.
        /// </summary>
        private void historialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count == 1)
            {
                DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                Dictionary<string, object> filtroConsulta = null;
                Dictionary<string, object> filtroDoc = new Dictionary<string, object>();
                if (iyear > 0)
                {
                    filtroDoc.Add("inumexp", (int)fila["inumexprelacionado"]);
                    filtroDoc.Add("iyear", (int)fila["iyearrelacionado"]);
                }
                else
                    filtroDoc.Add("icodcli", (int)fila["icodcli"]);

                AuxActuaciones.IrAHistorial(filtroDoc, filtroConsulta, null);
            }
        }

        

        /// <summary>
        /// Each transfer target is a Cli variant, whatever the panel's own Cli or Exp type.
        /// </summary>
        private void trasppreviasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarPrevia(TipoPrevia.PreviCli);
        }

        private void traspprevias1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarPrevia(TipoPrevia.PreviCli1);
        }

        private void traspprevias2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarPrevia(TipoPrevia.PreviCli2);
        }

        private void traspprevias3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarPrevia(TipoPrevia.PreviCli3);
        }

        /// <summary>
        /// Copy targets are also always Cli variants. The entry matching the current type is
        /// hidden.
        /// </summary>
        private void copipreviasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopiarPrevias(TipoPrevia.PreviCli);
        }

        private void copiprevias1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopiarPrevias(TipoPrevia.PreviCli1);
        }

        private void copiprevias2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopiarPrevias(TipoPrevia.PreviCli2);
        }

        private void copiprevias3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopiarPrevias(TipoPrevia.PreviCli3);
        }

        #endregion

        #region Acciones

        /// <summary>
        /// Maps each Cli and Exp pair to the same origin number, for example PreviExp3 and
        /// PreviCli3 both give 5. An unmatched type stays 0. Used by the attachment checks,
        /// attachment deletion and printing.
        /// </summary>
        private int origenPrevias()
        {
            int origen = 0;
            switch (_tipoPrevia)
            {
                case TipoPrevia.PreviCli:
                case TipoPrevia.PreviExp:
                    origen = 2;
                    break;
                case TipoPrevia.PreviCli1:
                case TipoPrevia.PreviExp1:
                    origen = 3;
                    break;
                case TipoPrevia.PreviCli2:
                case TipoPrevia.PreviExp2:
                    origen = 4;
                    break;
                case TipoPrevia.PreviCli3:
                case TipoPrevia.PreviExp3:
                    origen = 5;
                    break;
            }
            return origen;
        }
        #endregion

        #endregion

        #region Tabla Previas

        /// <summary>
        /// Refuses when no client can be resolved. A null entry opens the form for creation. When
        /// the form sets grabarYSeguir, the flag is cleared and Altas calls itself to open a fresh
        /// blank form, so consecutive entries nest until one closes without it.
        /// </summary>
        private void Altas()
        {
            if (Cliente == null)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Para crear previas el expediente debe estar asociado a un cliente");
                return;
            }
            using (frmPrevias frm = new frmPrevias(contexto, codigo, _tipoPrevia, null, icodOpor, iyear))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    CargarDatos(codigo, iyear);
                    // Raised only when the form returns OK.
                    OnCambios?.Invoke(null, null);
                }

                if (frm.grabarYSeguir)
                {
                    frm.grabarYSeguir = false;
                    Altas();
                }
            }            
        }

        /// <summary>
        /// Deletes the first selected row after confirmation. eliminarPrevias logs and swallows
        /// failures, so the reload and OnCambios run in either case.
        /// </summary>
        private void Baja()
        {
            if (grid.SelectedRows.Count == 0)
                return;

            var fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            if (fila == null || !Comun.Auxiliar.MessageBoxHelper.Confirm("¿Deseas eliminar la previa seleccionada?"))
                return;

            eliminarPrevias(fila, _tipoPrevia);

            CargarDatos(codigo, iyear);
            OnCambios?.Invoke(null, null);
        }

        private void Modificar()
        {
            if (grid.SelectedRows.Count < 1)
                return;

            //El dataTable puede estar ordenado por cualquiera de las columnas recordamos la fila en la que nos encontramos por la lina y la fecha

            var fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            if (fila == null)
                return;

            // The full entity is loaded from the service by code, date, line, type and year; the
            // grid row only supplies the keys.
            Modelo.Entidades.Iprevicli previcli = Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicli(instancia, numEmpresa, codigo, (DateTime)fila["dfecha"], (int)fila["linea"], _tipoPrevia, iyear);

            // The final true opens the form in edit mode, and the opportunity code is passed as
            // null.
            using (Comun.Previas.frmPrevias frm = new Comun.Previas.frmPrevias(contexto, codigo, _tipoPrevia, previcli, null, iyear, true))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    frm.Close();
                    CargarDatos(codigo, iyear);
                    OnCambios?.Invoke(null, null);
                }
            }
        }

        /// <summary>
        /// Toggles the realized state. It writes to the grid cells at rowIndex, to the selected
        /// DataRow and to the loaded entity, persists the entity, and then reloads everything. The
        /// DataRow comes from the selected row, while the cell updates use the double-clicked
        /// rowIndex.
        /// </summary>
        private void ModificarRealizada(int rowIndex)
        {
            if (grid.SelectedRows.Count < 1)
                return;

            var fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            if (fila == null)
                return;

            // A stored 1 means realized and is cleared; 0 or null is marked as realized today,
            // with the time part removed.
            bool realizado = FactoriaConexionSqlServer.getNullableShort(fila["previrealizada"])==1?true:false;

            Iprevicli previ = Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicli(instancia, numEmpresa, codigo, (DateTime)fila["dfecha"], (int)fila["linea"], _tipoPrevia, iyear);               
            if(previ != null)
            {
                if (realizado)
                {
                    previ.previrealizada = 0;
                    previ.fecharealizada = null;

                    grid.Rows[rowIndex].Cells["fecharealizada"].Value = DBNull.Value;
                    grid.Rows[rowIndex].Cells["previrealizada"].Value = false;

                    fila["previrealizada"] = 0;
                    fila["fecharealizada"] = DBNull.Value;
                }
                else
                {
                    previ.previrealizada = 1;
                    previ.fecharealizada = DateTime.Now.Date;

                   
                    grid.Rows[rowIndex].Cells["fecharealizada"].Value = DateTime.Now.Date;
                    grid.Rows[rowIndex].Cells["previrealizada"].Value = true;

                    fila["previrealizada"] = 1;
                    fila["fecharealizada"] = DateTime.Now.Date;
                }
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarPrevicli(instancia, numEmpresa, previ);

                CargarDatos(codigo, iyear);
            }
        }

        /// <summary>
        /// Creates a copy in the target variant with the same date and line as the source. Any
        /// failure while building or creating it is logged and ends the call before the
        /// confirmation and reload.
        /// </summary>
        private void CopiarPrevias(Modelo.Servicios.ServicioFacturacion.TipoPrevia tipodePrevia)
        {
            if (grid.SelectedRows.Count != 1)
                return;
            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            Iprevicli previ = null;
            try
            {
                previ = CopiarTraspasar(fila, tipodePrevia);
                Modelo.Factorias.Servicios.ServicioFacturacion.crearPrevicli(instancia, numEmpresa, configuracion, previ);
               
            }
            catch (Exception e)
            {
                LogManager.RecordError(String.Format("Error el copiar la previa {0}", e.ToString()));
                return;
            }
            Comun.Auxiliar.MessageBoxHelper.ShowInfo("Registro Copiado");
            CargarDatos(codigo, iyear);
        }

        /// <summary>
        /// Unlike a copy, the transfer requests a fresh line number in the target table before
        /// creating the entry. It then deletes the source row and its attachments.
        /// </summary>
        private void TraspasarPrevia(Modelo.Servicios.ServicioFacturacion.TipoPrevia tipodePrevia)
        {
            if (grid.SelectedRows.Count != 1)
                return;
            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;

            Iprevicli previ = CopiarTraspasar(fila, tipodePrevia);

            // The runtime class name of the created entry is what obtenerLineaPrevicli receives as
            // the table type.
            string tipoPrevia = previ.GetType().Name;

            previ.linea = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerLineaPrevicli(instancia, numEmpresa, previ.dfecha, previ.icodcli, tipoPrevia);
            Modelo.Factorias.Servicios.ServicioFacturacion.crearPrevicli(instancia, numEmpresa, configuracion, previ);

            eliminarPrevias(fila, _tipoPrevia);

            Comun.Auxiliar.MessageBoxHelper.ShowInfo("Traspaso Realizado");
            CargarDatos(codigo, iyear);
        }

        /// <summary>
        /// Needs a resolved client and exactly one selected row. It copies the stored entry into
        /// the pending-billing records. When eliminar is true it deletes the source and reloads; a
        /// plain copy leaves this list unchanged, so it does not reload. When the copy returns
        /// false, no message is shown.
        /// </summary>
        private void TraspasarCopiarACuencli(bool eliminar)
        {
            if (Cliente == null)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Para crear previas el expediente debe estar asociado a un cliente");
                return;
            }
            if (grid.SelectedRows.Count != 1)
                return;
            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            if (fila == null)
                return;
            Iprevicli previ = Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicli(instancia, numEmpresa, codigo, (DateTime)fila["dfecha"], (int)fila["linea"], _tipoPrevia, iyear);
            if(previ != null)
            {
                if (AuxFacturacion.CopiarPrevicliACuencli(contexto, previ, Cliente))
                {
                    if (eliminar)
                    {
                        eliminarPrevias(fila, _tipoPrevia);
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo("Registro traspasado a pendientes de facturar");
                        CargarDatos(codigo, iyear);
                    }
                    else
                    {
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo("Registro copiado a pendientes de facturar");
                    }

                }

            }
            
        }

        #endregion

        #region Service

        /// <summary>
        /// The row is identified by client, date, line, type and related expediente. Attachments
        /// are removed after the row; any exception from either step is logged and not rethrown.
        /// </summary>
        private void eliminarPrevias(DataRow row, TipoPrevia pv)
        {
            try
            {
                Modelo.Factorias.Servicios.ServicioFacturacion.eliminarPrevicli(instancia, numEmpresa, (int)row["icodcli"], (DateTime)row["dfecha"], (int)row["linea"], _tipoPrevia, row.Field<int?>("inumexprelacionado"), row.Field<int?>("iyearrelacionado"));
                eliminarAdjuntosPrevias(row, _tipoPrevia);

            }
            catch (Exception e)
            {
                LogManager.RecordError(String.Format("Error el traspasar la previa {0}", e.ToString()));
            }


        }
        
        /// <summary>
        /// Only calls the delete when the attachment lookup finds some. It keys the deletion by the
        /// panel's codigo and iyear together with the row's date and line.
        /// </summary>
        private void eliminarAdjuntosPrevias(DataRow row, TipoPrevia pv)
        {
            if (tieneAsociados(row))
            {
                int origen = origenPrevias();
                Modelo.Factorias.Servicios.ServicioAdjuntos.eliminarAdjuntosPrevias(instancia, numEmpresa, codigo, iyear, origen, (DateTime)row["dfecha"], (int)row["linea"]);
            }
        }

        /// <summary>
        /// Builds a new entry of the target type from the row. Null amounts, user, and realized
        /// flag become 0, while date, line and client are kept.
        /// </summary>
        private Iprevicli CopiarTraspasar(DataRow fila, TipoPrevia tipoPrevia)
        {
            // CreateIntance returns the concrete entry class for the requested variant, which is
            // what makes the copy land in the target table.
            Iprevicli previ = Iprevicli.CreateIntance(tipoPrevia);

            previ.dfecha = (DateTime)fila["dfecha"];
            previ.linea = (int)fila["linea"];
            previ.icodcli = (int)fila["icodcli"];
            previ.fentradaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fentradaseuro"]) ?? 0;
            previ.fsalidaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fsalidaseuro"]) ?? 0;
            previ.sdescripcion = Convert.ToString(fila["sdescripcion"]);
            previ.Observaciones = Convert.ToString(fila["observaciones"]);
            previ.subusu = FactoriaConexionSqlServer.getNullableInt(fila["subusu"]) ?? 0;
            previ.previrealizada = FactoriaConexionSqlServer.getNullableShort(fila["previrealizada"]) ?? 0;
            
            // The related expediente fields stay nullable, while idTipoPrevia is cast directly and
            // must not be null.
            previ.iyearrelacionado= fila.Field<Int32?>("iyearrelacionado");
            previ.inumexprelacionado = fila.Field<Int32?>("inumexprelacionado");
            previ.idTipoPrevia= (int)fila["idTipoPrevia"];

            return previ;
        }

        #endregion

        private void btnConfig_Click(object sender, EventArgs e)
        {
            OnConfiguracion?.Invoke(sender, e);
        }

        /// <summary>
        /// A double click on the realized column toggles it, on the attachment column opens
        /// attachments, and anywhere else edits. The &amp;&amp; stops the realized column lookup
        /// when that column does not exist. The null check covers opportunity mode, where the
        /// attachment column is not added. A header double click (row -1) also edits the selected
        /// row.
        /// </summary>
        private void grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if(EsSaldoRealizada && e.ColumnIndex == grid.Columns["previrealizada"].Index)
                    ModificarRealizada(e.RowIndex);
                else if (grid.Columns["imgAdj"] != null && e.ColumnIndex == grid.Columns["imgAdj"].Index)
                    AbrirAdjuntos();
                else
                    Modificar();
            }
            else
                Modificar();
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            OnActualizar?.Invoke(sender, e);
        }

        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            EnviarWhatsapp();
        }

        /// <summary>
        /// Transfer to pending billing deletes the source once the copy succeeds; CopiarACuentas
        /// below keeps it.
        /// </summary>
        private void TraspasarACuentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarCopiarACuencli(true);
        }

        private void CopiarACuentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarCopiarACuencli(false);
        }
    }
}
