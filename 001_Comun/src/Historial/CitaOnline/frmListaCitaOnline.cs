/*
 * Lists online bookings in a grid and lets the user add, edit, delete, export and bulk-edit them,
 * working against either customer history entries or tasks depending on the configured origin.
 * Almost every member reads the configuration through GestorCitas, so origin, company number,
 * context and instance are looked up again on each access. On load the form restores the saved
 * view mode, builds the columns once, then wires the filter panel, whose changes feed Filtrar.
 * Every action branches on the origin to choose the history service or the tasks service and the
 * matching edit or bulk form.
 */
using static Comun.Auxiliar.Disenho;
using Comun.Depuracion;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using static Modelo.Auxiliar.ExcelExport;
using Modelo.Cita_Online;
using ModeloCloudClienteServidor.CitaOnline;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios.ServicioComun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.Seleccion;
using Modelo.Servicios.ServicioOportunidades;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;


namespace Comun.Historial.CitaOnline
{
    public partial class frmListaCitaOnline : Form
    {
        // Servicios de aplicación
        private Modelo.Servicios.ServicioComun.ServicioComun SvcComun { get { return Modelo.Factorias.Servicios.ServicioComun; } }
        /// <summary>
        /// History service, used to find and delete entries when the origin is Actuacion.
        /// </summary>
        private Modelo.Servicios.ServicioHistorial.ServicioHistorial SvcHistorial { get { return Modelo.Factorias.Servicios.ServicioHistorial; } }
        /// <summary>
        /// Tasks service, used to delete tasks when the origin is not Actuacion.
        /// </summary>
        private Modelo.Servicios.ServicioOportunidades.ServicioOportunidades SvcTareas { get { return Modelo.Factorias.Servicios.ServicioOportunidades; } }

        // Entidades de aplicación
        private ConfigCitaOnline.OrigenCita _origen
        {
            get
            {
                // Read from the configuration on each access, never cached, so every branch on the
                // origin sees the current setting.
                return GestorCitas.GetConfig().Origen;
            }
        }

        private int _numEmpresa
        {
            get
            {
                // Company whose context and instance every service call in this form uses.
                return GestorCitas.GetConfig().EmpresaCitaOnline;
            }
        }

        private ContextoUsu contexto
        {
            get
            {
                // Resolved on each access from the booking company, not from the user's current
                // company.
                return AppContext.AppContext.GetContextoEmpresa(_numEmpresa);
            }
        }

        private string _instancia
        {
            get
            {
                // Instance name passed as the first argument to every service call below.
                return contexto.instancia;
            }
        }

        /// <summary>
        /// Assigned by the constructor; any later read goes through GestorCitas.
        /// </summary>
        private ICitaOnline _gestorCitas = null;
        private ICitaOnline GestorCitas
        {
            get
            {
                // Lazy creation reads _instancia, which resolves through contexto and _numEmpresa
                // back to this property, so the field has to be assigned before any of those
                // properties is read.
                if (_gestorCitas == null)
                    _gestorCitas = FactoriaCitaOnline.getInstance(_instancia, 0, true, -1);
                return _gestorCitas;
            }
        }

        /// <summary>
        /// Guard so CrearRejilla runs its setup only once, although it is called from both the
        /// constructor and Load.
        /// </summary>
        private bool _rejillaInicializada = false;
        /// <summary>
        /// Guard so the filter panel is configured and its event subscribed only once.
        /// </summary>
        private bool _filtrosInicializados = false;

        /// <summary>
        /// Table handed to the grid by Filtrar, which filters it with the panel's current
        /// expression.
        /// </summary>
        private DataTable _tabla = null;
        private List<IColumnaGrid> _columnas = null;
        /// <summary>
        /// Starts as SoloRejilla, so AjustarVistaSeleccion does nothing on load when the saved mode
        /// is also SoloRejilla.
        /// </summary>
        private ETipoVista TipoVista = ETipoVista.SoloRejilla;

        const string CLAVEREGISTROBASE = @"Comun\Historial\CitaOnline";
        /// <summary>
        /// Per-origin registry key, for example Comun\Historial\CitaOnline\Grid followed by the
        /// origin's description, so each origin keeps its own column layout.
        /// </summary>
        private string CLAVEREGISTROGRID { get { return string.Format(@"{0}\Grid{1}", CLAVEREGISTROBASE, GestorCitas.GetConfig().Origen.ToDescription()); } }
        /// <summary>
        /// Same pattern with Filtros, so saved filters are kept separately for each origin.
        /// </summary>
        private string CLAVEREGISTROFILTRO { get { return string.Format(@"{0}\Filtros{1}", CLAVEREGISTROBASE, GestorCitas.GetConfig().Origen.ToDescription()); } }

        [Obsolete]
        public frmListaCitaOnline(ICitaOnline _gestor)
        {
            InitializeComponent();
            // Set before CrearRejilla, because building the columns reads _origen, which goes
            // through GestorCitas.
            _gestorCitas = _gestor;

            // Columns are built here; the second call from Load returns at once because of
            // _rejillaInicializada.
            CrearRejilla();
        }

        private void frmListaCitaOnline_Load(object sender, EventArgs e)
        {
            // Icons are set at load time instead of in the designer.
            btnSoloRejilla.Image = Comun.Properties.Resources.vista_rejilla_verde;
            btnSeleccionMultiple.Image = Comun.Properties.Resources.vista_checks;
            btnActualizar.Image = Comun.Properties.Resources.refrescar;

            // Restores the last view mode saved under the base key, which is shared by both
            // origins.
            AjustarVistaSeleccion(Comun.Auxiliar.Disenho.CargarTipoVista(CLAVEREGISTROBASE));

            // When the application shows buttons at the top, the bottom panel's buttons are passed
            // to the helper that builds the upper button bar.
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, pnlInferior.Controls.Cast<Control>().ToArray(), null, true, null, pnlInferior);



            CrearRejilla();
            CargarDatos();

            // Filters are set up last, after the columns and data calls, so restoring saved
            // filters happens against the built grid.
            InicializarFiltros();
        }

        private void AjustarVistaSeleccion(ETipoVista tipo)
        {
            // A repeated click on the current mode returns here, so nothing is saved or redrawn.
            if (TipoVista == tipo)
                return;

            TipoVista = tipo;

            // Highlights the button for the new mode, then saves it under the base key so the next
            // opening restores it.
            Comun.Auxiliar.Disenho.SetBotonSeleccionadoPestañas(TipoVista, btnSoloRejilla, btnSoloRejilla, btnSeleccionMultiple);
            Comun.Auxiliar.Disenho.GuardarTipoVista(CLAVEREGISTROBASE, TipoVista);
            // Switches the grid between check-box multi-selection and single-row selection to
            // match TipoVista.
            GestionarSeleccionMultiple();
        }

        private void GestionarSeleccionMultiple()
        {
            if (TipoVista == ETipoVista.SeleccionMultiple)
                gridCitas.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Multiple);
            else
                gridCitas.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Simple);
        }

        private bool _seleccionMultiple = false;
        /// <summary>
        /// Setting this property also updates the grid's selection type; reading it only returns
        /// the flag.
        /// </summary>
        private bool SeleccionMultiple
        {
            get
            {
                return _seleccionMultiple;
            }
            set
            {
                _seleccionMultiple = value;
                gridCitas.TipoSeleccion = _seleccionMultiple ? GarraNix.ETipoSeleccion.Multiple : GarraNix.ETipoSeleccion.Simple;
            }
        }

        private void CrearRejilla()
        {
            if (_rejillaInicializada)
                return;

            // The key must be set before the columns are added so the grid stores its layout under
            // the per-origin key.
            gridCitas.ClaveRegistro = CLAVEREGISTROGRID;
            gridCitas.ReadOnly = false;

            _columnas = new List<IColumnaGrid>();
            // Untitled zero-width column holding the record ID; GetId reads it by field name, so
            // it must stay in the column list even though it is not shown.
            _columnas.Add(new ColumnaGridNumero("", ServicioCitaOnline.CampoID(_origen), 0, false));
            _columnas.Add(new ColumnaGridTexto("Descripción", ServicioCitaOnline.CampoDesc(_origen), 200));
            _columnas.Add(new ColumnaGridTexto("Usuario", "usuario", 120));
            _columnas.Add(new ColumnaGridFecha("Fecha Actuación", ServicioCitaOnline.CampoFecha(_origen)));
            _columnas.Add(new ColumnaGridHora("Hora Inicio", ServicioCitaOnline.CampoHora(_origen)));
            // Header is "Tiempo Previsto" for tasks, and "Tiempo " followed by an empty string
            // otherwise.
            _columnas.Add(new ColumnaGridTiempo("Tiempo " + (_origen == ConfigCitaOnline.OrigenCita.Tarea ? "Previsto" : ""), ServicioCitaOnline.CampoTiempo(_origen)));

            gridCitas.AutoAdjustColumnsWidthToGridWidth = true;
            gridCitas.AutoGenerateColumns = false;
            gridCitas.TipoSeleccion = SeleccionMultiple ? GarraNix.ETipoSeleccion.Multiple : GarraNix.ETipoSeleccion.Simple;
            gridCitas.añadirColumnas(_columnas);

            _rejillaInicializada = true;
        }

        private void InicializarFiltros()
        {
            if (_filtrosInicializados == true)
                return;

            // Flag is set before configuring, so this block runs only once per form.
            _filtrosInicializados = true;
            // Free-text search runs over the description and user fields only.
            var filtrosBuscar = new List<FiltroDataTable>() {
                new FiltroDataTable("Descripción", ServicioCitaOnline.CampoDesc(_origen)),
                new FiltroDataTable("Usuario", "usuario"),
            };

            var opcionesColumnas = new OpcionesGuardarRegistro()
            {
                GuardarTextoBusqueda = false,
                GuardarFiltroPrincipalPorComboBox = false,
            };
            
            pnlFiltroMultiple.FiltrosBuscar = filtrosBuscar;
            pnlFiltroMultiple.FiltroFechaCampo = ServicioCitaOnline.CampoFecha(_origen);
            pnlFiltroMultiple.MostrarTodosFiltroFechas = true;            
            // The handler is attached before CargarFiltroRegistro, so any FiltroCambiado raised
            // while restoring the saved filter already reaches Filtrar.
            pnlFiltroMultiple.FiltroCambiado += pnlFiltroMultiple_FiltroCambiado;
            // Saved filter state is kept under the per-origin filter key.
            pnlFiltroMultiple.ClaveRegistro = CLAVEREGISTROFILTRO;
            pnlFiltroMultiple.PersonalizarModoFiltro = true;
            
            pnlFiltroMultiple.CargarFiltroRegistro(opcionesColumnas);
        }


        private void CargarDatos()
        {
        }

        private void Filtrar()
        {
            // With the panel hidden the expression stays empty, so the grid gets the table with no
            // filter applied.
            string text = "";
            if (pnlFiltroMultiple.Visible)
                text = pnlFiltroMultiple.FiltroSeleccionado;

            // The last argument is true only in the multi-selection view, which the grid uses when
            // assigning the filtered data source.
            gridCitas.FiltrarYAsignarDataSource(_tabla, text, TipoVista == ETipoVista.SeleccionMultiple);
        }

        private List<int> GetSeleccion()
        {
            // Returns the indexes of the selected rows, or null when none are selected, so callers
            // test Count with the null-conditional operator.
            if (gridCitas.SelectedRows.Count > 0)
                return gridCitas.SelectedRows.Cast<DataGridViewBand>().Select(x => x.Index).ToList();
            else
                return null;
        }

        private int GetId(int idx)
        {
            // A null cell value becomes a null string, which Convert.ToInt32 turns into 0, so an
            // empty ID cell yields 0.
            return Convert.ToInt32(gridCitas.Rows[idx].Cells[ServicioCitaOnline.CampoID(_origen)].Value?.ToString());
        }

        private void AltaCita()
        {
            // Without a configured customer there is nothing to attach a new booking to, so the
            // action stops silently.
            if (GestorCitas.GetConfig().Cliente == null)
                return;

            Form frmEditarAlta = null;
            if (_origen == ConfigCitaOnline.OrigenCita.Actuacion) // HISTORIAL
            {
                // History entry for the configured customer, dated today, with start and end both
                // set to the current time and a zero duration.
                frmEditarAlta = frmEditarActuacion.CrearFrmEditarActuacion(this, contexto, "Reserva Online", AppContext.AppContext.Codusu, DateTime.Today, string.Empty, false, true, false, -1, -1, GestorCitas.GetConfig().Cliente.icodcli, DateTime.Now.ToString("HH:mm:ss"), DateTime.Now.ToString("HH:mm:ss"), "00:00:00", false, null, null, false);
            }
            else // TAREAS
            {
                // Task creation for the configured customer, with the current fiscal year and
                // sub-user.
                frmEditarAlta = frmEditarOportunidad.CrearFormAltaOportunidad(
                    contexto,
                    AppContext.AppContext.ejercicio,
                    GestorCitas.GetConfig().Cliente.icodcli,
                    false,
                    AppContext.AppContext.CodSubUsuario,
                    ServicioOportunidades.TipoOportunidad.Tarea,
                    ServicioOportunidades.TipoOrigenOportunidad.Local,
                    -1,
                    -1,
                    false,
                    null,
                    "Reserva Online");
            }

            // Follow-up runs only when the dialog is accepted.
            if (frmEditarAlta.ShowDialog() == DialogResult.OK)
                CargarDatos();
        }

        /// <summary>
        /// An idx of -1 means use the grid selection; a row index from a double-click skips the
        /// selection check.
        /// </summary>
        private void ModificarCita(int idx = -1)
        {
            int id = -1;
            if (idx == -1)
            {
                // Both null (no selection) and more than one selected row give a Count other than
                // 1, so either case shows the message.
                if (GetSeleccion()?.Count != 1)
                {
                    MessageBoxHelper.ShowInfo("Debe seleccionar una única cita");
                    return;
                }
                id = GetId(GetSeleccion()[0]);
            }
            else
            {
                id = GetId(idx);
            }

            Form frmEditarMod;
            if (_origen == ConfigCitaOnline.OrigenCita.Actuacion)
            {
                // History entries are loaded by ID because the edit form is keyed by customer,
                // line and date, not by ID.
                var actuacion = SvcHistorial.buscarActuacionCliente(_instancia, _numEmpresa, id, true);
                if (actuacion != null)
                {
                    Dictionary<string, object> parametros = new Dictionary<string, object>()
                    {
                        { nameof(actuacion.icodcli), actuacion.icodcli },
                        { nameof(IActuacion.linea), ((IActuacion)actuacion).linea },
                        { nameof(IActuacion.dfechaact), ((IActuacion)actuacion).dfechaact }
                    };
                    frmEditarMod = Comun.Auxiliar.AuxActuaciones.CrearFormEditarActu(AppContext.AppContext.GetContextoEmpresa(_numEmpresa), parametros);
                }
                else
                {
                    // A null result, for example when the ID read from the row is 0, ends the
                    // action with this message.
                    MessageBoxHelper.ShowError("No se ha podido encontrar la cita seleccionada");
                    return;
                }
            }
            else
            {
                // Tasks open directly by ID without a prior lookup.
                frmEditarMod = frmEditarOportunidad.CrearFormEditarOportunidad(
                    contexto,
                    AppContext.AppContext.ejercicio,
                    id,
                    false,
                    ServicioOportunidades.TipoOportunidad.Tarea,
                    ServicioOportunidades.TipoOrigenOportunidad.Local,
                    false,
                    "Reserva Online",
                    false);
            }

            if (frmEditarMod.ShowDialog() == DialogResult.OK)
                CargarDatos();
        }

        private void BajaCitas()
        {
            // Null and empty selections both count as zero and return without asking.
            if ((GetSeleccion()?.Count ?? 0) == 0)
                return;

            // For example, with 3 rows selected the prompt reads "Se eliminarán 3 citas¿Deseas
            // continuar?".
            var msg = (GetSeleccion().Count > 1 ? $"Se eliminarán {GetSeleccion().Count} citas" : "Se eliminará la cita seleccionada ") + "¿Deseas continuar?";
            if (!MessageBoxHelper.Confirm(msg))
                return;

            // The selection is read once when the loop starts, and each row's ID is taken from the
            // grid before deletion.
            foreach (var item in GetSeleccion())
            {
                var id = GetId(item);
                BorrarCita(id);
            }
        }

        private void BorrarCita(int id)
        {
            if (_origen == ConfigCitaOnline.OrigenCita.Actuacion)
            {
                // The entry is looked up first because deletion needs its customer, date and line;
                // if it is not found, nothing is deleted and no message is shown.
                var actuacion = SvcHistorial.buscarActuacionCliente(_instancia, _numEmpresa, id, true);
                if (actuacion != null)
                {
                    SvcHistorial.borrarActuacionCliente(_instancia, _numEmpresa, actuacion.icodcli, ((IActuacion)actuacion).dfechaact, ((IActuacion)actuacion).linea, false, false);
                }
            }
            else
            {
                // Tasks are deleted by ID alone.
                SvcTareas.eliminarOportunidad(_instancia, _numEmpresa, id);
            }
            // Called after each single deletion, so a multi-row delete calls it once per row.
            CargarDatos();
        }

        private void ExportarExcel()
        {
            ConfigCitaOnline.OrigenCita Origen = GestorCitas.GetConfig().Origen;
            var ColumnasRejilla = frmExcelplantillas.ObtenerColumnasRejilla(gridCitas);
            // Exports are tagged as the tasks module for tasks and as the history module for
            // everything else.
            ModulosControl moduloorigen = GestorCitas.GetConfig().Origen == ConfigCitaOnline.OrigenCita.Tarea ? ModulosControl.ControlTareas : ModulosControl.ControlHistorial;

            // Hands the grid's current DataSource, cast to DataTable, to the template form
            // together with the grid's columns and cell formatting.
            using (Comun.Auxiliar.frmExcelplantillas frm = Comun.Auxiliar.frmExcelplantillas.CrearFormularioExcelPlantillas((System.Data.DataTable)gridCitas.DataSource, moduloorigen, contexto, TipoExportacion.Datos, ColumnasRejilla, frmExcelplantillas.ObtenerColumnasCellFormatting(gridCitas), false, OrigenListado.Ninguno))
            {
                // The factory can return null, in which case no dialog is shown.
                if (frm != null)
                    frm.ShowDialog();
            }
        }

        private System.Data.DataView ObtenerSeleccionDatos()
        {
            System.Data.DataTable datos;
            // In the multi-selection view only the checked rows are taken; otherwise the whole
            // grid source is used.
            if (TipoVista == ETipoVista.SeleccionMultiple)
                datos = Controles.AuxGrids.FiltrarDatosPorSeleccion(gridCitas, false);
            else
                datos = (System.Data.DataTable)gridCitas.DataSource;

            // Returns the default view, which the bulk-edit forms receive as the selected data.
            return datos.DefaultView;
        }

        private void CambiarCampoBloque()
        {
            frmDepurarCampo.TablaDepuracion tabla;
            ModulosControl analiticaComercial;
            string claveArchivo;
            // The origin chooses the table, the module and the file key; history maps to SegCli
            // and sactuacion, tasks to Tareas and oportunidad.
            if (GestorCitas.GetConfig().Origen == ConfigCitaOnline.OrigenCita.Actuacion)
            {
                tabla = frmDepurarCampo.TablaDepuracion.SegCli;
                analiticaComercial = ModulosControl.ControlHistorial;
                claveArchivo = "sactuacion";
            }
            else
            {
                tabla = frmDepurarCampo.TablaDepuracion.Tareas;
                analiticaComercial = ModulosControl.ControlOportunidades;
                claveArchivo = "oportunidad";
            }

            Modelo.Entidades.config configEmpresa = SvcComun.obtenerConfiguracionEmpresa(_instancia, _numEmpresa);
            DataView datosSeleccionados = ObtenerSeleccionDatos();
            // The file key is mapped to the label "Descripción de Cita" shown in the form.
            var frm = new frmDepurarCampo(_instancia, _numEmpresa, configEmpresa, tabla, datosSeleccionados, analiticaComercial, 0, new Dictionary<string, string> { { claveArchivo, "Descripción de Cita" } });
            try
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Pending window messages are processed after the dialog closes, before
                    // CargarDatos runs.
                    Application.DoEvents();
                    CargarDatos();
                }
            }
            finally
            {
                // Disposed in finally so the form is released even if ShowDialog or CargarDatos
                // throws.
                if (frm != null) { frm.Dispose(); }
            }
        }

        /// <summary>
        /// The change type (for example Usuario from the menu) is passed through unchanged to the
        /// bulk change form.
        /// </summary>
        private void CambiarValorBloque(FactoriaCambioBloque.TipoCambio tipo)
        {
            FactoriaCambioBloque.TablaDepuracion tabla;
            ModulosControl analiticaComercial;
            // History uses the Historial table; tasks use Tareas with the opportunities module,
            // unlike the export, which uses the tasks module.
            if (GestorCitas.GetConfig().Origen == ConfigCitaOnline.OrigenCita.Actuacion)
            {
                tabla = FactoriaCambioBloque.TablaDepuracion.Historial;
                analiticaComercial = ModulosControl.ControlHistorial;
            }
            else
            {
                tabla = FactoriaCambioBloque.TablaDepuracion.Tareas;
                analiticaComercial = ModulosControl.ControlOportunidades;
            }

            Modelo.Entidades.config configEmpresa = SvcComun.obtenerConfiguracionEmpresa(_instancia, _numEmpresa);
            DataView datosSeleccionados = ObtenerSeleccionDatos();
            // The using block disposes the form after the dialog, whatever its result.
            using (var frm = new frmCambiarValorBloque(_instancia, _numEmpresa, tabla, tipo, datosSeleccionados, analiticaComercial, configEmpresa, true))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    CargarDatos();
                }
            }
        }

        public void pnlFiltroMultiple_FiltroCambiado(object sender, FiltroEventArgs e)
        {
            Filtrar();
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            AltaCita();
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            BajaCitas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            ModificarCita();
        }

        private void gridCitas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row; returning here also keeps it from being read by
            // ModificarCita as "use the selection".
            if (e.RowIndex == -1)
                return;

            ModificarCita(e.RowIndex);
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {

            ExportarExcel();
        }
         
        private void btnSeleccionMultiple_Click(object sender, EventArgs e)
        {
            // Switches to check-box selection and saves that mode for the next opening.
            AjustarVistaSeleccion(ETipoVista.SeleccionMultiple);
        }

        private void btnSoloRejilla_Click(object sender, EventArgs e)
        {
            // Switches back to single selection and saves that mode.
            AjustarVistaSeleccion(ETipoVista.SoloRejilla);
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            CargarDatos();            
        }

        private void mnuActualizarUsu_Click(object sender, EventArgs e)
        {            
            // Bulk change of the user field on the selected rows, or on all rows outside
            // multi-selection.
            CambiarValorBloque(FactoriaCambioBloque.TipoCambio.Usuario);            
        }
        
        private void mnuActualizarDesc_Click(object sender, EventArgs e)
        {
            // Bulk change of a field chosen in frmDepurarCampo on the same set of rows.
            CambiarCampoBloque();
        }

        
    }
}
