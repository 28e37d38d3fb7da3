/*
 * Shows a client's class actuations as a read-only list built on the inherited MNElementList grid,
 * with text, status and date filters. The public CargarDatos stores the context, client type and
 * client code, builds the columns, sets up the user and actuation-type filters and then forces a
 * first load; the protected CargarDatos override returns the DataTable fetched with those stored
 * values. Editing a row opens the actuation editor and, once it finishes, reloads the grid and
 * reselects the same id. Adding and deleting do nothing here. The public CargarDatos must run
 * first, because building the columns reads the stored context.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Contexto;
using Comun.Auxiliar;
using Comun.Properties;
using Modelo.Entidades;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlSegexpClientes : MNElementList
    {
        /// <summary>
        /// These names are shared by the grid columns and the filters, so each field name must
        /// match a column of the DataTable returned by the history service.
        /// </summary>
        private const string DESCRIPCION = "Descripción";
        private const string CAMPO_DESCRIP = "sactuacion";
        private const string FECHA_ACT = "Fecha Actuación";
        private const string CAMPO_FECHA = "dfechaact";
        private const string CAMPO_RZD = "acturealizada";

        /// <summary>
        /// Key column used to read the selected actuation and to reselect it after a reload.
        /// </summary>
        private const string campoClave = "id";


        /// <summary>
        /// All of these fields are set by the public CargarDatos and read on every reload.
        /// </summary>
        private ContextoUsu contexto;
        private int icodcli;
        private Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo;
        private List<int> filtroCentros;
        private List<int> filtroUsuarios;
        private string tipoActuacion;

        /// <summary>
        /// Sets up the inherited list so it shows rows and filters but offers no inline editing,
        /// grid buttons or associate buttons.
        /// </summary>
        public pnlSegexpClientes()
        {

            InitializeComponent();

            HabilitarEdicion = false;
            MostrarBotonesGrid = false;
            MostrarFiltros = EMostrarFiltros.Siempre;
            MostrarBotonesAsociar = false;
            _ignorarValidacionPKs = true;
        }

        /// <summary>
        /// The fields are assigned before CrearRejilla because the columns depend on tipo and on
        /// contexto.configuracion. The filters are set before CargarTabla because the fetch passes
        /// them to the service.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, int icodcli)
        {
            this.contexto = contexto;
            this.tipo = tipo;
            this.icodcli = icodcli;

            CrearRejilla();

            InicializarFiltros();

            CargarTabla(true);
        }

        private void CrearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid> {
                new ColumnaGridTexto("", campoClave, 10, false),
                new ColumnaGridFecha(FECHA_ACT, CAMPO_FECHA),
                new ColumnaGridTexto("Día de la semana", "diaSemana", 100),
                new ColumnaGridTexto(DESCRIPCION, CAMPO_DESCRIP, 250),
                new ColumnaGridHora("Hora Inicio", "horainiact", true),
                new ColumnaGridHora("Hora Fin", "horafinact", true),
                new ColumnaGridTexto("Aula", "aula", 190),
                new ColumnaGridTexto(EtiquetasIni.GetInstance(_instancia, false).cliUsuario, "usuario", 120),
                new ColumnaGridHora("Tiempo", "tiempofhora", true)
            };

            // Supplier clients get no Cobrada column.
            if (tipo != Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor)
            {
                columnas.Add(new ColumnaGridImagen("Cobrada", "cobrado", 60,
                        new Dictionary<object, Image>() { { true, Resources.Realizada } },
                        Resources.NoRealizada, true
                    ));
            }

            // Image keys are matched against boxed values. Here a short 1 is expected, while
            // Cobrada uses bool true, so a field holding an int 1 would not match either key.
            columnas.Add(
                new ColumnaGridImagen("Rzd.", CAMPO_RZD, 35, new Dictionary<object, Image>()
                    {
                        { (short)1, Resources.Realizada },
                    },
                Resources.NoRealizada, true)
            );

            columnas.AddRange(new List<IColumnaGrid> {
                new ColumnaGridFecha("Fecha Realización", "fecharealizacion")
            });
            // The plaza and occupancy columns appear only when class management is enabled in the
            // configuration.
            if (contexto.configuracion.bvergestionclases)
            {
                columnas.Add(new ColumnaGridTexto("Plazas Totales", "numPlazas", 80));
                columnas.Add(new ColumnaGridTexto("Ocupadas", "ocupacion", 80));
                columnas.Add(new ColumnaGridTexto("Disponibles", "disponible", 80));
            }
            columnas.Add(new ColumnaGridImagen("Completo", "cursoCompleto", 50, new Dictionary<object, Image>()
                    {
                        { (short)1, Resources.Realizada },
                    }, Resources.NoRealizada, true));
            columnas.Add(new ColumnaGridTexto("Participantes", "nomalumnos", 125, false));

            CrearRejilla(columnas, "Comun\\Historial\\pnlSegexpClientes", CAMPO_DESCRIP, true, DataGridViewAutoSizeColumnsMode.None);
        }

        private void InicializarFiltros()
        {
            // The centre filter stays null. Users come from the operator's history list, and the
            // actuation type is the default for classes.
            filtroCentros = null;
            filtroUsuarios = ServicioOperador.obtenerUsuariosHistorialOperador(contexto.instancia, contexto.operador.CodOpe, contexto.numEmpresa);
            tipoActuacion = ServicioHistorial.ObtenerTipoActuacionDefectoClases(contexto);
        }

        protected override System.Data.DataTable CargarDatos()
        {
            return ServicioHistorial.ObtenerActuacionesExpedienteDeClases(contexto, icodcli, tipo, filtroUsuarios, filtroCentros, tipoActuacion);
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // The id is read before the reload, since reloading replaces the rows it was taken
            // from.
            var idAnterior = IdTipoSeleccionado();

            try
            {
                // The finally block clears GridRefreshing even if loading throws, so the flag is
                // never left on.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            // Si mantenerSeleccion es true recorremos la tabla y seleccionamos la fila del tipo anterior
            if (mantenerSeleccion && idAnterior != -1)
                SetFilaSeleccionada(campoClave, idAnterior);
        }

        /// <summary>
        /// Obtener el id de la actuación seleccionada en la Grid
        /// </summary>
        /// <returns>El id de la actuación seleccionada, o -1 si no hay ninguna</returns>
        private int IdTipoSeleccionado()
        {
            // Returns -1 when no row is selected.
            return getElementoGrid(campoClave, -1);
        }


        /// <summary>
        /// Left empty, so adding does nothing from this panel.
        /// </summary>
        protected override void Altas()
        {
        }

        protected override void EliminarElemento()
        {
        }

        protected override void ModificarElemento()
        {
            var id = IdTipoSeleccionado();
            // This check skips the -1 value meaning no selection, as well as any non-positive id.
            if (id > 0)
            {
                var parametros = new Dictionary<string, object>();
                parametros.Add("idActuExp", id);

                // The callback forces a fresh fetch and keeps the edited actuation selected.
                AuxActuaciones.ModificarActuacion(contexto, parametros, null, (actuacion) =>
                {
                    CargarTabla(true, true);
                });
            }
        }

        protected override List<FiltroDataTable> Filtros()
        {
            var filtros = new List<FiltroDataTable>();

            filtros.Add(new FiltroDataTable(DESCRIPCION, CAMPO_DESCRIP));

            // The empty key is labelled Todas. The int keys 1 and 0 filter on CAMPO_RZD for
            // realized and pending rows.
            var opciones = new Dictionary<object, string>() { { "", "Todas" }, { 1, "Realizadas" }, { 0, "Pendientes" } };
            filtros.Add(new FiltroDataTable("Estado", CAMPO_RZD, opciones, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));

            return filtros;
        }

        protected override List<FiltroDataTable> FiltrosFecha()
        {

            var filtros = new List<FiltroDataTable>();

            // Only the actuation date can be filtered by range.
            filtros.Add(new FiltroDataTable(FECHA_ACT, CAMPO_FECHA));

            return filtros;

        }
    }
}
