/*
 * Shows the phases of a case file in gridFasesEstandar, with add, delete, edit and make-principal
 * actions and a filter panel above the grid. A host must call one of the CargarDatos overloads
 * first: it sets the context, builds the columns once, sets up the filters and loads a DataTable,
 * either from ServicioFases or from the caller. Every load ends in CargarTablaDesdeDataSource,
 * which rebinds the grid, applies the chosen filter as a DataView RowFilter and reselects a
 * pending phase id. The real-time column is filled while cells are formatted, from a cache rebuilt
 * on each load.
 */
using static Comun.Auxiliar.Disenho;
using Comun.Properties;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaFases : UserControl
    {
        /// <summary>
        /// Raised from grid_SelectionChanged with the id of the newly selected phase.
        /// </summary>
        public delegate void SeleccionFaseCambiadaHandler(object sender, EventoSeleccionFaseCambiadaArgs e);
        /// <summary>
        /// Raised by ModificarFase after a successful edit; a subscriber takes over the reload that
        /// the panel would otherwise do.
        /// </summary>
        public delegate void FaseModificadaHandler(object sender, EventoFaseModificadaArgs e);
        public delegate void EventoDobleClickHandler(object sender, EventArgs e);

        /// <summary>
        /// Set only by the CargarDatos overloads; instancia, numEmpresa, operador and configuracion
        /// all read through it, so nothing else works before one of them runs.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Name of the item passed to the confirmation helper when MsgBoxBajaConCheck is on.
        /// </summary>
        [DefaultValue("Elemento")]
        public string elementoEliminar { get; set; } = "Elemento";
        [DefaultValue(false)]
        public bool MostrarCamposExpediente { get; set; }
        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        private string instancia
        {
            // The cast requires the context at run time to be a ContextoCom; otherwise it throws
            // InvalidCastException.
            get { return ((ContextoCom)contexto).instancia; }
        }

        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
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
        /// Table bound to the grid; null until the first load, which is how CargarTabla tells
        /// whether there is anything to reuse.
        /// </summary>
        private DataTable tabla = null;
        /// <summary>
        /// Makes CrearRejillaFases run its body once, so columns chosen from
        /// MostrarCamposExpediente and VerTimeReport are fixed at the first load.
        /// </summary>
        private bool rejillaInicializada = false;
        /// <summary>
        /// Maps phase id to real time; reset to null on each table load and rebuilt lazily by
        /// GetTiempoRealFase.
        /// </summary>
        private Dictionary<int, int> cacheTiempoRealFases = null;
        /// <summary>
        /// True only for a table supplied through CargarDatos(DataTable, int), where phases of
        /// several case files may appear.
        /// </summary>
        private bool fasesDeVariosExpedientes = false;
        /// <summary>
        /// Keeps the saved filter from being reloaded from the registry on every CargarDatos call.
        /// </summary>
        private bool filtroInicializado = false;

        /// <summary>
        /// Case file number and year; both stay 0 until CargarDatos sets them or GetTiempoRealFase
        /// takes them from a phase.
        /// </summary>
        private int inumexp, iyear;
        #region EstilosVisuales

        /// <summary>
        /// Picks which of the two button panels MostrarBotonesGrid shows.
        /// </summary>
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Reassigning the current visibility makes the setter below swap the panels
                    // for the new style.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        private bool _mostrarBotonesGrid = true;
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Only one of the two button panels can be visible; the other is always hidden,
                // whatever the value.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }

                _mostrarBotonesGrid = value;
            }
        }
        #endregion
        #region TimereportVisible
        /// <summary>
        /// True si el timereport está activo y visible 
        /// </summary>
        private bool VerTimeReport { get; set; }
        #endregion

        private int idFase = -1;

        /// <summary>
        /// The setter does nothing when the value is unchanged, so the default Siempre applies no
        /// visibility itself.
        /// </summary>
        private EMostrarFiltros _MostrarFiltros = EMostrarFiltros.Siempre;
        public EMostrarFiltros MostrarFiltros
        {
            get { return _MostrarFiltros; }
            set
            {
                if (value == _MostrarFiltros) return;

                _MostrarFiltros = value;

                switch (_MostrarFiltros)
                {
                    case EMostrarFiltros.Siempre:
                        pnlFiltros.Visible = true;
                        break;
                    case EMostrarFiltros.Nunca:
                        pnlFiltros.Visible = false;
                        break;
                    // The filter panel starts hidden, and btnBuscar and btnBuscar2 become the way
                    // to toggle it.
                    case EMostrarFiltros.BotonFiltrar:
                        pnlFiltros.Visible = false;
                        btnBuscar.Visible = btnBuscar2.Visible = true;
                        break;
                }
            }
        }

        private string FiltroSeleccionado
        {
            // A hidden filter panel yields an empty string, and an empty RowFilter shows every
            // row, so hiding the panel clears the filter.
            get { return pnlFiltros.Visible ? this.pnlFiltro.FiltroSeleccionado : ""; }
        }

        private bool _habilitarEdicion = true;
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set
            {
                // Only stored here; DeshabilitarEdicion applies it to the button panels during
                // CargarDatos(ContextoUsu, int, int).
                _habilitarEdicion = value;

            }
        }

        private bool _MsgBoxBajaConCheck = false;
        /// <summary>
        /// Muestra el mensaje de confirmación de baja con un check 
        /// </summary>
        [Description("Muestra el mensaje de confirmación de baja con un check")]
        [DefaultValue(false)]
        public bool MsgBoxBajaConCheck
        {
            get { return _MsgBoxBajaConCheck; }
            // Read by Bajas to choose between the check-box helper and a plain Yes/No MessageBox.
            set { if (_MsgBoxBajaConCheck != value) _MsgBoxBajaConCheck = value; }
        }

        #region Constructores
        public pnlPestañaFases()
        {
            InitializeComponent();
        }
        #endregion
        #region Métodos privados

        #region CrearRejillaFases()
        private void CrearRejillaFases()
        {
            // Later loads keep the columns built here, even if MostrarCamposExpediente or
            // VerTimeReport has changed since.
            if (rejillaInicializada) return ; 

          

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            // Maps the principal value to an image: true shows Resources.importante and false
            // shows none.
            columnas.Add(new Controles.Grid.ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object, Image>() { { true, Resources.importante }, { false , null } }, Resources.no, true));

            // The case file columns are meant for tables that mix phases of several case files.
            if (MostrarCamposExpediente)
            {
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Descrición Expediente", "descripcionExpediente", 200));
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Num. Exp.", "numeroExpediente", 50));
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Año Exp.", "iyear", 50));
            }

                columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado", "estado", 125));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Fase", "fase", 150));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Usuario", "usuario", 125));
            columnas.Add(new Controles.Grid.ColumnaGridNumero("Progreso", "porcentaje", 50, true));
            // The header shows whether the time-report source is on; its cells are replaced in
            // CellFormatting below.
            columnas.Add(new Controles.Grid.ColumnaGridHora(VerTimeReport ? "Tiempo real (TR)" : "Tiempo Real", "tiemporeal", true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Inicio Real", "fechainireal"));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Fin Real", "fechafinreal"));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Cliente", "snombrecli", 125));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Fase", "tipo", 125));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Inicio Prevista", "fechaini"));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Fin Prevista", "fechafin"));
            columnas.Add(new Controles.Grid.ColumnaGridTiempo("Tiempo Previsto", "tiempoprevisto"));
            // The id column is what CellFormatting, getIdFaseSeleccionada, obtenerFilaPorIdDeFase
            // and MantenerFilaSeleccionada read to identify a phase.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "id", 50, false));

            gridFasesEstandar.Visible = true;
            gridFasesEstandar.BringToFront();
            gridFasesEstandar.añadirColumnas(columnas);
            // The grid stays hidden in the designer and is shown here once its columns exist.
            gridFasesEstandar.NombreColumnaPrincipal = "fase";
            gridFasesEstandar.AutoAdjustColumnsWidthToGridWidth = true;

            gridFasesEstandar.CellFormatting += (sender, e) =>
            {
                // Only the tiemporeal cell is rewritten: the row id is read from the id cell, and
                // the value comes from the cache and is passed through intToTime.
                if (e.ColumnIndex == gridFasesEstandar.Columns["tiemporeal"].Index)
                {
                    int idFase = Convert.ToInt32(gridFasesEstandar.Rows[e.RowIndex].Cells[gridFasesEstandar.Columns["id"].Index].Value);
                    e.Value = Modelo.Conversores.Fechas.intToTime(GetTiempoRealFase(idFase));
                }
            };

            gridFasesEstandar.DoubleClick += grid_DoubleClick;
            gridFasesEstandar.SelectionChanged += grid_SelectionChanged;
            rejillaInicializada = true;

            // Sizes the button area now that the grid exists; the Resize handler repeats the same
            // call.
            OpcionesVisualizacion();
        }
        #endregion

        private void OpcionesVisualizacion()
        {
            // With buttons off the whole right-hand strip is hidden, so the grid fills the width.
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
                return;
            }

            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// The dictionary is built once per table load, on the first formatted cell, and covers the
        /// whole case file; a supplied table adds the case files of its other phases as they are
        /// met. Ids not in it return 0.
        /// </summary>
        private int GetTiempoRealFase(int idSegfase)
        {
            if (cacheTiempoRealFases == null)
            {
                // When CargarDatos(DataTable, int) fills the panel, inumexp and iyear stay 0. The
                // case file is then taken from the first phase whose real time is formatted, and
                // it is reused for Altas.
                if (inumexp == 0 || iyear == 0)
                {
                    //Si el panel no recibe inumexp e iyear por parámetro es porque son ausentes
                    //en todo el programa pero siguen existiendo en la tabla y tiene como una única
                    //función la de informar cuál es el tiempo real de cada fase.
                    //Eliminar las columnas inumexp e iyear a mitad de la octava versión fue un error
                    //que daría más problemas en el futuro.
                    segfase fase = ServicioFases.buscarSegfase(instancia, numEmpresa, idSegfase);
                    // The case file is taken only when both parts are set; otherwise the service
                    // is asked with zeros.
                    if (fase != null && fase.iyear != null && fase.inumexp != null)
                    {
                        inumexp = (int)fase.inumexp;
                        iyear = (int)fase.iyear;
                    }
                }

                // Fetched once per load; later ids are looked up in memory, so a grid of many rows
                // makes one service call.
                cacheTiempoRealFases = ServicioFases.obtenerTiempoRealFasesExpediente(instancia, numEmpresa, inumexp, iyear, false);
            }

            // A supplied table may hold phases of other case files; their times are added on demand.
            if (fasesDeVariosExpedientes && !cacheTiempoRealFases.ContainsKey(idSegfase))
            {
                segfase faseOtra = ServicioFases.buscarSegfase(instancia, numEmpresa, idSegfase);
                if (faseOtra != null && faseOtra.iyear != null && faseOtra.inumexp != null)
                {
                    foreach (KeyValuePair<int, int> tiempo in ServicioFases.obtenerTiempoRealFasesExpediente(instancia, numEmpresa, (int)faseOtra.inumexp, (int)faseOtra.iyear, false))
                        cacheTiempoRealFases[tiempo.Key] = tiempo.Value;
                }
                // Stores 0 for a phase with no case file or no time, so the service is not asked
                // again for it during this load.
                if (!cacheTiempoRealFases.ContainsKey(idSegfase))
                    cacheTiempoRealFases[idSegfase] = 0;
            }

            // With a single case file, an id missing from the cache is not stored and yields 0.
            if (cacheTiempoRealFases.ContainsKey(idSegfase))
                return cacheTiempoRealFases[idSegfase];

            return 0;
        }
        #region CargarTabla()
        private void CargarTabla(bool forzarRecarga, bool mantenerSeleccionada = false)
        {
            // Returns early when a table exists and no reload is forced, leaving grid, filter and
            // selection unchanged.
            if (tabla != null && !forzarRecarga)
                return;

            // Stores the current id in the idFase field so MantenerFilaSeleccionada can reselect
            // it after rebinding.
            if (mantenerSeleccionada && hayFaseSeleccionada())
            {
                idFase = getIdFaseSeleccionada(); 
            }

            // Always loads the phases of the inumexp and iyear case file, whatever table was bound
            // before.
            tabla = ServicioFases.obtenerFasesExpediente(
                instancia, numEmpresa, inumexp, iyear, true, VerTimeReport);

            CargarTablaDesdeDataSource(tabla);
        }
        #endregion

        private void CargarTablaDesdeDataSource(DataTable fases)
        {
            // Clearing the cache makes the next formatted tiemporeal cell fetch fresh times for
            // the new table.
            cacheTiempoRealFases = null;
            tabla = fases;
            gridFasesEstandar.DataSource = tabla;
            // Applies the filter before reselecting, so a pending phase hidden by the filter has
            // no row to select.
            FiltrarTabla();

            MantenerFilaSeleccionada();
        }
        private void MantenerFilaSeleccionada()
        {
            // -1 means nothing is pending; the id is consumed once and then reset.
            if (idFase != -1)
            {
                Dictionary<string, object> seleccion = new Dictionary<string, object>();
                seleccion.Add("id", idFase);
                gridFasesEstandar.SeleccionarFila(seleccion);

                idFase = -1;
            }
        }

        /// <summary>
        /// Devuelve el Id de la fase que está seleccionada
        /// actualmente en el grid. -1 si ninguna está seleccionada.
        /// </summary>
        private int getIdFaseSeleccionada()
        { 
            // With MultiSelect off in the designer, one selected row is the normal case; none
            // gives -1.
            if (gridFasesEstandar.SelectedRows.Count != 1) return -1;
            
            // The direct cast requires the id cell to hold a boxed int.
            return (int)gridFasesEstandar.SelectedRows[0].Cells["id"].Value;
        }

        private bool hayFaseSeleccionada()
        {
            return gridFasesEstandar.SelectedRows.Count == 1;
        }

        #region Altas()
        internal void Altas()
        {
           

            // Opens the editor for a new phase in the current case file; on OK the new id is kept
            // so the reload selects it.
            frmModificarFase f = new frmModificarFase(contexto, inumexp, iyear);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                idFase = f.IdFase;
                // mantenerSeleccionada is false so the new id stored above is not overwritten by
                // the old selection.
                CargarTabla(true, false);
            }
        }
        #endregion
        #region Bajas()
        internal void Bajas()
        {
           

            if (!hayFaseSeleccionada()) return;

            if(MsgBoxBajaConCheck)
            {
                // Any answer other than confirm leaves the phase untouched.
                if (!ConfirmarBajaConCheck()) return;
            }
            else
            {
                if (MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            }

            // This local shadows the idFase field, so no reselection is queued and the reload
            // leaves no row chosen.
            int idFase = getIdFaseSeleccionada();
            ServicioFases.eliminarSegfase(instancia, numEmpresa, idFase);
            CargarTabla(true, false);
        }

        private void HacerPrincipal()
        {
            // Uses the first selected row; btnPrincipal_Click then reloads the table keeping that
            // row selected.
            if (gridFasesEstandar.SelectedRows.Count == 0) return;

            Modelo.Servicios.ServicioFases.ServicioFases.HacerFasePrincipal(instancia, numEmpresa, inumexp,
               iyear, Convert.ToInt32(gridFasesEstandar.SelectedRows[0].Cells["id"].Value));

            // Raised only after the service call returns.
            CambioPrincipal?.Invoke(this, EventArgs.Empty);
        }
        #endregion
        #region Modificar()

        internal void ModificarFase()
        {
            if (!hayFaseSeleccionada()) return;

            int idFase = getIdFaseSeleccionada();


            // Opens the editor on the existing phase; the same dialog type as Altas, with a
            // different constructor.
            frmModificarFase f = new frmModificarFase(contexto, idFase);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                
                // With a subscriber, the panel does not reload; the subscriber gets the id and
                // handles the refresh.
                if (EventoFaseModificada != null)
                {
                    EventoFaseModificada.Invoke(this, new EventoFaseModificadaArgs(idFase));
                } else
                {
                    // true keeps the edited phase selected after the reload.
                    CargarTabla(true, true);
                }
            }
        }
        #endregion

        private DataGridViewRow obtenerFilaPorIdDeFase(int idFase)
        {
            DataGridViewRow filaResult = null; 

            // Searches the grid rows, which reflect the current RowFilter, so a filtered-out phase
            // is not found.
            IEnumerable < DataGridViewRow > fila = gridFasesEstandar.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["id"].Value.Equals(idFase));

            if (fila.Count() > 0)
            {
                filaResult = fila.First();
            }

            return filaResult;

        }

        #region FiltrarTabla()
        private void FiltrarTabla()
        {
            // Before the first load there is no view to filter.
            if (tabla == null) return;

            tabla.DefaultView.RowFilter = FiltroSeleccionado;
        }
        #endregion
        #region InicializarFiltroConsultas()

       private void InicializarFiltros()
        {
            // Registry key shared by every instance of this panel for the saved filter.
            string clave = @"Comun\ListaFases\";

            // Free-text search over the phase name, type, user and client columns.
            List<Comun.Auxiliar.FiltroDataTable> filtrosBuscar = new List<Comun.Auxiliar.FiltroDataTable> {
                    new Comun.Auxiliar.FiltroDataTable("Fase", "fase"),
                    new Comun.Auxiliar.FiltroDataTable("Tipo Fase", "tipo"),
                    new Comun.Auxiliar.FiltroDataTable("Usuario", "usuario"),
                    new Comun.Auxiliar.FiltroDataTable("Cliente", "snombrecli")
                };

            this.pnlFiltro.Instancia = instancia;

            this.pnlFiltro.FiltrosBuscar = filtrosBuscar;
            List<string> estados = ServicioFases.obtenerListaEstadosFase(instancia);

            // Todas has an empty filter, which shows every state.
            List<Comun.Auxiliar.FiltroConsulta> filtrosConsulta = new List<Comun.Auxiliar.FiltroConsulta>
                {
                    new Comun.Auxiliar.FiltroConsulta("Todas", "", new string[]{})
                };

            // Single quotes are doubled as DataView expressions require: a state A'B becomes
            // estado like 'A''B'.
            filtrosConsulta.AddRange(estados.Select(item => new Comun.Auxiliar.FiltroConsulta(item,
                String.Format("estado like '{0}'", (item ?? "").Replace("'", "''")), new string[] { })));

            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosConsulta = filtrosConsulta;

            // The saved filter is read once per panel; later calls only refresh the lists of
            // searches and states.
            if (!filtroInicializado)
            {
                this.pnlFiltro.ClaveRegistro = clave;

                // The search text is not saved, so only the chosen options come back from the
                // registry.
                this.pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro { GuardarTextoBusqueda = false });
                filtroInicializado = true;
            }
        }
        #endregion
        /// <summary>
        /// Aplica el valor de la propiedad de habilitar edición.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            // Both panels are set, so the setting holds whichever button style is shown.
            pnlBotonesGrid.Enabled = _habilitarEdicion;
            pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }
        private bool ConfirmarBajaConCheck()
        {

            // Returns whether the user confirmed the deletion.
            return Comun.Auxiliar.MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este", "");

        }



        #endregion
        #region Métodos públicos
        /// <summary>
        /// Carga datos y muestra la pestaña con los datos de fases correspondiente a un expediente
        /// </summary>
        /// <param name="contexto">Context de usuario</param>
        /// <param name="inumexp">Número de expediente a mostrar</param>
        /// <param name="iyear">Año de creación del expediente a mostrar</param>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            // Computed before the fields are overwritten; on the first call this.contexto is null,
            // so the null company compares unequal and the load is forced.
            bool cambioExpediente = this.contexto?.numEmpresa != contexto?.numEmpresa || this.inumexp != inumexp || this.iyear != iyear;
            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;
            // Resets the mixed-table mode that the DataTable overload may have turned on.
            fasesDeVariosExpedientes = false;

            // Must be read before CrearRejillaFases, whose time column header depends on it on the
            // first build.
            VerTimeReport = ServicioHistorial.TimeReportVisible(operador, configuracion);
            // Set before the columns are built, since the grid keeps its column layout under this
            // key.
            gridFasesEstandar.ClaveRegistro = @"Comun\EditarExpediente\gridFases";
            CrearRejillaFases();
            InicializarFiltros();
            // With RecargarSiempre false, a later call for the same case file reuses the table
            // already loaded.
            CargarTabla(RecargarSiempre || cambioExpediente);
            // The edit setting is applied only in this overload.
            DeshabilitarEdicion();
        }
        /// <summary>
        /// Carga datos y muestra la pestaña con los datos de fases
        /// </summary>
        /// <param name="fases">Datatable de fases</param>
        /// <param name="numEmpresa">Número de empresa</param>
        public void CargarDatos(DataTable fases, int numEmpresa)
        {
            // Context comes from the application for the given company, not from the caller.
            this.contexto = Comun.AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            // Lets GetTiempoRealFase fetch times for each case file met in the supplied table.
            fasesDeVariosExpedientes = true;

            // Para que desde el Gestor de proyectos pueda actualizarse la posición de las columnas
            // y el ancho de las mismas, incluimos el nombre del control en la clave de registro.
            gridFasesEstandar.ClaveRegistro = @"Comun\gestorProyectos\"  +this.Name  +@"\gridFases";
            CrearRejillaFases();
            InicializarFiltros();
            // Binds the given table directly, bypassing the reuse check in CargarTabla; later
            // reloads from Altas, Bajas, editing or Principal go through CargarTabla and load the
            // inumexp and iyear case file.
            CargarTablaDesdeDataSource(fases);
        }
        /// <summary>
        /// Devuelve la fase seleccionada
        /// </summary>
        /// <returns>Fase seleccionada del grid</returns>
        public segfase GetFaseSeleccionada()
        {
            // -1 covers both no selection and more than one selected row.
            int idFase = getIdFaseSeleccionada();
            if (idFase == -1)
            {
                return null;
            }
            else
                return ServicioFases.buscarSegfase(instancia, numEmpresa, idFase);
        }
        /// <summary>
        /// Selecciona la fila en el grid que coincide con el id dado como parámetro
        /// </summary>
        /// <param name="idFase">Id de la fase que se quiere seleccionar</param>
        public void seleccionarFase(int idFase)
        {
            // An empty grid has nothing to search or scroll.
            if (gridFasesEstandar.Rows.Count > 0)
            {
                DataGridViewRow fila = obtenerFilaPorIdDeFase(idFase);

                if (fila != null)
                {
                    fila.Selected = true;
                    // No displayed cell means the grid has nothing on screen to compare against,
                    // so the row is selected without scrolling.
                    if (gridFasesEstandar.FirstDisplayedCell == null) return;

                    int numFilasVisibles = gridFasesEstandar.DisplayedRowCount(true);
                    int primeraFilaVisible = gridFasesEstandar.FirstDisplayedCell.RowIndex;
                    int ultimaFilaVisible = primeraFilaVisible + numFilasVisibles - 1;

                    // Scrolls only when the row is off screen: with rows 10 to 14 visible,
                    // selecting row 20 makes it the first displayed row.
                    if (fila.Index < primeraFilaVisible || fila.Index > ultimaFilaVisible)
                        gridFasesEstandar.FirstDisplayedScrollingRowIndex = fila.Index;
                }
            }
        }

        public bool ExisteFase(int idFase)
        {
            if (gridFasesEstandar.Rows.Count > 0)
            {
                DataGridViewRow fila = obtenerFilaPorIdDeFase(idFase);

                // Reflects the rows shown, so a phase hidden by the current filter counts as
                // absent.
                return (fila != null);

            }else
                return false;
        }

        /// <summary>
        /// Sets the view filter directly; the next FiltrarTabla, on a filter change or reload,
        /// replaces it with the filter panel's choice.
        /// </summary>
        public void aplicarFiltro(string filtro)
        {
            ((DataTable)gridFasesEstandar.DataSource).DefaultView.RowFilter = filtro;
        }
        #endregion
        #region Eventos delegados
        public event SeleccionFaseCambiadaHandler EventoSeleccionFaseCambiada;
        /// <summary>
        /// Raised by HacerPrincipal after a phase is made principal.
        /// </summary>
        private event EventHandler CambioPrincipal;
        #endregion

        #region Eventos de la interfaz

        /// <summary>
        /// Both the text button and the image button are wired to this handler in the designer; the
        /// same holds for Bajas and Modificar.
        /// </summary>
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
            ModificarFase();
        }

        private void grid_DoubleClick(object sender, EventArgs e)
        {

            // A subscriber replaces the default edit entirely; the panel then does nothing more on
            // double click.
            if (EventoDobleClick != null)
            {
                EventoDobleClick(sender,e);
            }
            else
            {
                // Without a double-click subscriber, a double click edits the phase only when the
                // grid buttons are shown and editing is enabled.
                if (!MostrarBotonesGrid || !_habilitarEdicion) return;
                ModificarFase();

            }


        
        }

        public class EventoSeleccionFaseCambiadaArgs : EventArgs
        {
            public int idFase { get; set; }

            public EventoSeleccionFaseCambiadaArgs(int idFase)
            {
                this.idFase = idFase;
            }
        }

        public class EventoFaseModificadaArgs : EventArgs
        {
            public int idFase { get; set; }

            public EventoFaseModificadaArgs(int idFase)
            {
                this.idFase = idFase;
            }
        }

        public event FaseModificadaHandler EventoFaseModificada;

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // Raised only when a row is selected, so clearing the selection is not reported.
            if (gridFasesEstandar.SelectedRows.Count > 0)
            {
                EventoSeleccionFaseCambiada?.Invoke(this,
                    new EventoSeleccionFaseCambiadaArgs(getIdFaseSeleccionada()));
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // The filter depends on panel visibility, so toggling it is followed by refiltering:
            // hiding shows all rows, showing reapplies the choice.
            pnlFiltros.Visible = !pnlFiltros.Visible;
            FiltrarTabla();
        }

        /// <summary>
        /// Each change in the filter panel refilters the loaded table at once, without going back
        /// to the service.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            FiltrarTabla();
        }

        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            HacerPrincipal();
            // Reloads keeping the current row selected so the new principal image shows on it.
            CargarTabla(true, true);
        }
        #endregion 
        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow in the filter panel moves focus into the grid.
            if (e.KeyCode == Keys.Down) this.ActiveControl = gridFasesEstandar;
        }

        private void pnlPestañaFases_Resize(object sender, EventArgs e)
        {

            // Reruns the button layout whenever the panel size changes, with the image panel's
            // width.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        public event EventoDobleClickHandler EventoDobleClick;
        /// <summary>
        /// How the filter panel is shown; used by the MostrarFiltros setter.
        /// </summary>
        public enum EMostrarFiltros
        {
            Siempre,
            Nunca,
            /// <summary>
            /// Filters stay hidden until the user toggles them with the search buttons.
            /// </summary>
            BotonFiltrar
        }
    }
}
