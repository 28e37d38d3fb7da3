/*
 * Lets the user view and change which people or entities of one chosen kind are linked to a fixed
 * set of expedientes, given as ids, and add or remove such a link in all of them at once. On Load
 * it builds the list of kinds the operator may see and turns each id into its keys under a
 * progress dialog. On Shown, and on every change of kind, it fills the right-hand grid by querying
 * every expediente and merging the rows by code into a count and an expediente list. Each kind's
 * table is cached until an add or remove drops it and rebuilds it. Long tasks run as DoWork
 * handlers of a ProgressForm through EjecucionProceso; these handlers read the selected kind and
 * code from fields, so the fields must be set before the call.
 */
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Forms
{
    public partial class frmGestionImplicados : LorreVik
    {
        #region Constantes
        /// <summary>
        /// Column names shared by the DataTables built here and the grid columns bound to them.
        /// CODIGO and NOMBRE also serve as source column names for several kinds in
        /// ObtenerNombresImplicados, so renaming them changes those lookups as well.
        /// </summary>
        private const String CODIGO = "codigo";
        private const String DESCRIPCION = "descripcion";
        private const String NOMBRE = "nombre";
        private const String RELACIONES = "numRelaciones";
        private const String EXPEDIENTES = "expedientes";
        #endregion

        #region Enumerados
        /// <summary>
        /// Chooses which handler EjecucionProceso attaches to the progress dialog's DoWork event.
        /// </summary>
        private enum ProcesoLargo
        {
            CargaDatosExpedientes,
            CargaImplicadosDeTipo,
            BajaImplicado
        }

        /// <summary>
        /// The numeric value of each member is stored, cast to byte, as the key of tipos and in the
        /// CODIGO column of the types grid, and is turned back into the enum when a row is
        /// selected. The values run from 0 to 26, so they fit in a byte. An unset field of this
        /// type is 0, so tipoSeleccionado starts as Cliente.
        /// </summary>
        private enum TipoImplicado
        {
            Cliente,
            AbogadoPropio,
            ProcuradorPropio,
            Contrario,
            Juzgado,
            AbogadoContrario,
            ProcuradorContrario,
            Tercero,
            Potenciales,
            Trabajadores,
            Proveedores,
            Contactos,
            Colitigantes,
            Colaboradores,
            Peritos,
            Companias,
            Organismos,
            Pacientes,
            Alumnos,
            Bancos,
            Voluntarios,
            Financiadores,
            Mascotas,
            FicheroLibre1,
            FicheroLibre2,
            FicheroLibre3,
            Talleres
        }
        #endregion

        #region Estructuras
        /// <summary>
        /// Keys of one expediente. inumexp and iyear come from parseIdExpediente and are what every
        /// service call here takes. expediente is the number read from the record and is used only
        /// to build the text of the Expedientes column.
        /// </summary>
        private struct clavesExp
        {
            public int inumexp;
            public int iyear;
            public int expediente;
        }

        /// <summary>
        /// Aggregated entry for one implicado code across all the expedientes. Because this is a
        /// struct, a copy read from clavesImplicados must be written back after numRelaciones
        /// changes, as ActualizarListaImplicados does.
        /// </summary>
        private struct clavesImplicado
        {
            public int codigo;
            public String nombre;
            public int numRelaciones;
            public List<String> expedientes;
        }
        #endregion

        #region Campos
        /// <summary>
        /// Set once the types grid has its columns. gridTipos_SelectionChanged ignores selection
        /// events until then, and CrearRejillaTiposImplicados uses it so the columns are added only
        /// once.
        /// </summary>
        private Boolean rejillaTiposIniciada;

        /// <summary>
        /// Guards CrearRejillaImplicados so the implicados grid gets its columns only the first
        /// time data is shown.
        /// </summary>
        private Boolean rejillaImplicadosIniciada;

        /// <summary>
        /// False while frmGestionImplicados_Load runs. During that time a selection change only
        /// records the kind and does not start a load before clavesExpedientes exists. The first
        /// implicados load comes from the Shown handler.
        /// </summary>
        private Boolean loadTerminado;

        /// <summary>
        /// Kinds the operator may see, keyed by the byte value of TipoImplicado.
        /// ObtenerTiposImplicadosHabilitados fills it, and btnBajaImplicado_Click reads it to word
        /// the confirmation.
        /// </summary>
        private Dictionary<byte, String> tipos;

        /// <summary>
        /// Kind whose implicados are shown. It is the cache key and selects the branch in the load,
        /// add and remove switches.
        /// </summary>
        private TipoImplicado tipoSeleccionado;

        /// <summary>
        /// Code of the implicado to remove. btnBajaImplicado_Click sets it before BajaImplicado
        /// runs, because that handler receives no parameter for it.
        /// </summary>
        private int codigoSeleccionado;

        /// <summary>
        /// Ids passed to the constructor. CargarDatosExpedientes splits each one into keys.
        /// </summary>
        private List<long> idsExpedientes;

        /// <summary>
        /// One entry per id, in the same order, built during Load. Every add, remove and read loops
        /// over this list, so everything it affects covers all the selected expedientes together.
        /// </summary>
        private List<clavesExp> clavesExpedientes;

        /// <summary>
        /// Working dictionary keyed by implicado code. It is cleared and refilled each time a kind
        /// is loaded, then turned into a DataTable by CubrirTablaImplicados.
        /// </summary>
        private Dictionary<int, clavesImplicado> clavesImplicados;

        /// <summary>
        /// The table currently bound to the implicados grid. It is the same instance stored in
        /// cacheImplicados under tipoSeleccionado.
        /// </summary>
        private DataTable tablaImplicados;

        /// <summary>
        /// One built table per kind already loaded. It is created in ConfiguracionInicial, so Load
        /// must run before anything reads it.
        /// </summary>
        private Dictionary<TipoImplicado, DataTable> cacheImplicados;

        /// <summary>
        /// User context read when the form is created. The properties below read instancia,
        /// empresa, operator and configuration from it on each access.
        /// </summary>
        private ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        #endregion

        #region Propiedades
        // Propiedades principales
        private String instancia
        {
            get { return contexto.instancia; }
        }
        private Int32 numEmpresa
        {
            get { return contexto.numEmpresa; }

        }
        private Modelo.Entidades.Operador operador
        {
            get { return contexto.operador; }
        }
        private Modelo.Entidades.config configuracion
        {
            get { return contexto.configuracion; }
        }
        #endregion

        #region Constructor
        // Constructor del formulario
        public frmGestionImplicados(List<long> idsExpedientes)
        {
            // The controls must exist before the icon is set. The ids are only stored here;
            // nothing is loaded until the Load event.
            InitializeComponent();
            this.Icon = Comun.Properties.Resources.ico_expedientes;
            this.idsExpedientes = idsExpedientes;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Prepares the per-kind cache and, when the application is set up that way, moves the
        /// buttons. Load calls it first.
        /// </summary>
        private void ConfiguracionInicial()
        {
            // Created here rather than at declaration, so each Load starts with an empty cache.
            cacheImplicados = new Dictionary<TipoImplicado, DataTable>();
            // Formato visual en caso de que se usen botones horizontales
            if (AppContext.AppContext.BotoneraArriba)
            {
                // When the application puts its buttons at the top, AuxMNStyle moves the three
                // buttons into the upper panel; it also receives pnlInferior. The close button is
                // then placed at a fixed vertical offset of 6.
                AuxMNStyle.CrearBotoneraSuperior(pnlDentroSuperior, new Control[] { btnAltaImplicado, btnBajaImplicado, btnCerrar }, null, false, flowSuperior, new Panel[] { pnlInferior });
                btnCerrar.Location = new System.Drawing.Point(btnCerrar.Location.X, 6);
            }
        }

        /// <summary>
        /// Fills the left grid with one row per visible kind: the enum value in the code column and
        /// its label in the description. Both columns are typed String, so the byte codes are
        /// stored as text and converted back with Convert.ToInt32 when a row is selected.
        /// </summary>
        private void CargarTiposImplicados()
        {
            // Crear cabecera del grid
            CrearRejillaTiposImplicados();

            // Crear las columnas y añadirlas a la tabla
            Type tipo = typeof(String);
            DataTable datos = new DataTable();
            datos.Columns.Add(CODIGO, tipo);
            datos.Columns.Add(DESCRIPCION, tipo);

            // Crear filas
            Dictionary<byte, string> tipos = ObtenerTiposImplicadosHabilitados();
            // The local tipos refers to the same dictionary that ObtenerTiposImplicadosHabilitados
            // stored in the field, so the field holds exactly the kinds listed in this grid.
            foreach (byte codigo in tipos.Keys)
            {
                DataRow filaTipo = datos.NewRow();
                filaTipo[CODIGO] = codigo;
                filaTipo[DESCRIPCION] = tipos[codigo];
                datos.Rows.Add(filaTipo);
            }

            // Cargar tipos en el grid
            gridTipos.DataSource = datos;
        }

        /// <summary>
        /// DoWork handler for the load step. It turns each id into a clavesExp and asks the
        /// expedientes service for the record's expediente field to get the displayed number. It
        /// runs once, from Load, and every later step depends on clavesExpedientes being complete.
        /// </summary>
        private void CargarDatosExpedientes(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Obtenemos las claves descompuestas de los expedientes seleccionados y las guardamos en memoria
            clavesExpedientes = new List<clavesExp>();

            // Inicializamos la barra de estado del ProgressForm que acompaña al proceso
            sender.SetProgress(0, false);
            // The message is formatted in two steps: the first Format keeps a literal {0} for the
            // counter. For a label L and 5 ids this gives "Cargando L {0} de 5", and the loop
            // later turns it into "Cargando L 2 de 5" when i is 2.
            String mensaje = String.Format("Cargando {0} {1} de {2}", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false), "{0}", idsExpedientes.Count);

            // One service call per id, made on the progress dialog's worker. The list is rebuilt
            // from scratch each time, so clavesExpedientes matches idsExpedientes in count and
            // order.
            for (int i = 0; i < idsExpedientes.Count; i++)
            {
                long idExp = idsExpedientes[i];
                int reggproc, year;
                // Splits the long id into the register number and the year, which every other
                // service call here uses as keys.
                Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente(idExp, out reggproc, out year);

                int numExpediente = 0;
                object expedienteRecogido = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, reggproc, year, "expediente");
                // A value that does not parse as Int32, including a null that Convert.ToString
                // turns into an empty string, leaves numExpediente at 0. That expediente then
                // appears as 0 in the Expedientes text.
                Int32.TryParse(Convert.ToString(expedienteRecogido), out numExpediente);

                clavesExp nuevoElem = new clavesExp();
                nuevoElem.inumexp = reggproc;
                nuevoElem.iyear = year;
                nuevoElem.expediente = numExpediente;
                clavesExpedientes.Add(nuevoElem);
                // The percentage uses the index before the item counts as done. With 3 ids the bar
                // receives 0, 33 and 67. The decimal cast keeps the division exact, and
                // Convert.ToInt32 then rounds the result.
                sender.SetProgress(Convert.ToInt32((i * 100) / ((decimal)idsExpedientes.Count)), String.Format(mensaje, i), false);
            }
        }

        /// <summary>
        /// Builds the visible kinds from the operator's visibility flags, one flag per kind. Most
        /// labels come from the configured label sets; only the own and opposing lawyer and
        /// procurador kinds use fixed text. The result is also stored in the tipos field.
        /// </summary>
        private Dictionary<byte, String> ObtenerTiposImplicadosHabilitados()
        {
            Modelo.Visibilidad.visibilidadExp vis = Modelo.Visibilidad.VisibilidadExpedientes.ObtenerVisibilidad(instancia, configuracion, operador, Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor);

            // A new dictionary on each call. Each kind is tested once, so Add never meets a
            // duplicate key.
            tipos = new Dictionary<Byte, String>();
            if (vis.verClientes) tipos.Add((byte)TipoImplicado.Cliente, AppContext.AppContext.EtiquetasIni.EtiqClientes(false));
            if (vis.verAboPropio) tipos.Add((byte)TipoImplicado.AbogadoPropio, "Abogado Propio");
            if (vis.verProcuPropio) tipos.Add((byte)TipoImplicado.ProcuradorPropio, "Procurador Propio");
            // The Contrario kind takes its label from the PROPIETARIOS file type, the same type
            // btnAltaImplicado_Click uses to add contrarios.
            if (vis.verContrarios) tipos.Add((byte)TipoImplicado.Contrario, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.PROPIETARIOS, false));
            if (vis.verJuzgados) tipos.Add((byte)TipoImplicado.Juzgado, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados, false));
            if (vis.verAboContrario) tipos.Add((byte)TipoImplicado.AbogadoContrario, "Abogado Contrario");
            if (vis.verProcuContrario) tipos.Add((byte)TipoImplicado.ProcuradorContrario, "Procurador Contrario");
            if (vis.verTerceros) tipos.Add((byte)TipoImplicado.Tercero, AppContext.AppContext.EtiquetasIni.EtiqTerceros(false));
            if (vis.verPotenciales) tipos.Add((byte)TipoImplicado.Potenciales, AppContext.AppContext.EtiquetasIni.EtiqPotenciales(false));
            if (vis.verTrabajadores) tipos.Add((byte)TipoImplicado.Trabajadores, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Trabajador, false));
            if (vis.verProveedores) tipos.Add((byte)TipoImplicado.Proveedores, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Proveedor, false));
            if (vis.verContactos) tipos.Add((byte)TipoImplicado.Contactos, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contactos, false));
            if (vis.verColitigantes) tipos.Add((byte)TipoImplicado.Colitigantes, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes, false));
            if (vis.verColaboradores) tipos.Add((byte)TipoImplicado.Colaboradores, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores, false));
            if (vis.verPeritos) tipos.Add((byte)TipoImplicado.Peritos, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos, false));
            if (vis.verCompañias) tipos.Add((byte)TipoImplicado.Companias, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Compañía, false));
            if (vis.verOrganismos) tipos.Add((byte)TipoImplicado.Organismos, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo, false));
            if (vis.verPacientes) tipos.Add((byte)TipoImplicado.Pacientes, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Paciente, false));
            if (vis.verAlumnos) tipos.Add((byte)TipoImplicado.Alumnos, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Alumno, false));
            if (vis.verBancos) tipos.Add((byte)TipoImplicado.Bancos, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Bancos, false));
            if (vis.verVoluntarios) tipos.Add((byte)TipoImplicado.Voluntarios, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Voluntario, false));
            if (vis.verFinanciadores) tipos.Add((byte)TipoImplicado.Financiadores, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Financiador, false));
            if (vis.verMascotas) tipos.Add((byte)TipoImplicado.Mascotas, AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.MascotaTutor, false));
            if (vis.verPerso1) tipos.Add((byte)TipoImplicado.FicheroLibre1, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre1, false));
            if (vis.verPerso2) tipos.Add((byte)TipoImplicado.FicheroLibre2, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre2, false));
            if (vis.verPerso3) tipos.Add((byte)TipoImplicado.FicheroLibre3, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre3, false));
            if (vis.verTalleres) tipos.Add((byte)TipoImplicado.Talleres, Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres, false));

            return tipos;
        }

        /// <summary>
        /// Adds the two columns only once. The code column gets width 0, and the description column
        /// becomes the grid's main column with widths adjusted to the grid.
        /// </summary>
        private void CrearRejillaTiposImplicados()
        {
            if (rejillaTiposIniciada) return;

            gridTipos.ReadOnly = false;
            // Columnas
            List<IColumnaGrid> columns = new List<IColumnaGrid>();
            columns.Add(new ColumnaGridTexto("", CODIGO, 0, false));
            columns.Add(new ColumnaGridTexto("Tipo", DESCRIPCION, 200));
            gridTipos.añadirColumnas(columns);

            gridTipos.NombreColumnaPrincipal = DESCRIPCION;
            gridTipos.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaTiposIniciada = true;
        }

        /// <summary>
        /// Shared entry point for the Shown handler and for changes of kind: the columns first,
        /// then the data for tipoSeleccionado.
        /// </summary>
        private void CargarDatosImplicados()
        {
            CrearRejillaImplicados();
            CargarImplicadosPorTipo();
        }

        /// <summary>
        /// Columns of the aggregated table: the name, the number of expedientes that link the
        /// implicado, and their comma-separated list. CODIGO has no column here but remains in the
        /// DataTable, and btnBajaImplicado_Click reads it from the bound row.
        /// </summary>
        private void CrearRejillaImplicados()
        {
            if (rejillaImplicadosIniciada) return;

            // Columnas
            List<IColumnaGrid> columns = new List<IColumnaGrid>();
            columns.Add(new ColumnaGridTexto("Nombre", NOMBRE, 150));
            columns.Add(new ColumnaGridTexto("Relaciones", RELACIONES, 75));
            columns.Add(new ColumnaGridTexto("Expedientes", EXPEDIENTES, 175));
            gridImplicados.añadirColumnas(columns);

            gridImplicados.NombreColumnaPrincipal = NOMBRE;
            gridImplicados.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaImplicadosIniciada = true;
        }

        /// <summary>
        /// Drops the cached table for the current kind so the next load queries every expediente
        /// again. It is called after adds and removes, because both change the stored links.
        /// </summary>
        private void RecargarTablaImplicados()
        {
            cacheImplicados.Remove(tipoSeleccionado);
            CargarImplicadosPorTipo();
        }

        /// <summary>
        /// Loads through the progress dialog only on a cache miss. The second check is needed
        /// because the task can end with an error and leave no entry. In that case the grid is
        /// cleared rather than left showing another kind's table.
        /// </summary>
        private void CargarImplicadosPorTipo()
        {
            // En caso de no estar cacheado, se carga mediante el proceso
            if (!cacheImplicados.ContainsKey(tipoSeleccionado)) EjecucionProceso(ProcesoLargo.CargaImplicadosDeTipo);

            // Carga de la tabla cacheada
            if (cacheImplicados.ContainsKey(tipoSeleccionado))
            {
                tablaImplicados = cacheImplicados[tipoSeleccionado];
                gridImplicados.FiltrarYAsignarDataSource(tablaImplicados);
            }
            else gridImplicados.FiltrarYAsignarDataSource(null);
        }

        /// <summary>
        /// DoWork handler that queries each expediente for the current kind, merges the results by
        /// code in clavesImplicados and caches the final table. Dictionary.Add throws if the kind
        /// is already cached, so it must run only after a cache miss. CargarImplicadosPorTipo and
        /// RecargarTablaImplicados make sure of that.
        /// </summary>
        private void CargarTablaImplicados(ProgressForm sender, EventArgs e)
        {
            // Cargamos los implicados
            if (clavesImplicados == null) clavesImplicados = new Dictionary<int, clavesImplicado>();
            else clavesImplicados.Clear();

            // Inicializamos la barra de estado del ProgressForm que acompaña al proceso
            sender.SetProgress(0, false);
            // The same two-step message as in CargarDatosExpedientes. The total uses
            // idsExpedientes.Count, which equals clavesExpedientes.Count because one key is built
            // per id.
            String mensaje = String.Format("Cargando Implicados del {0} {1} de {2}", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false), "{0}", idsExpedientes.Count);

            for (int i = 0; i < clavesExpedientes.Count; i++)
            {
                clavesExp tupla = clavesExpedientes[i];
                Dictionary<int, String> nombres = ObtenerNombresImplicados(tupla);
                ActualizarListaImplicados(tupla, nombres);
                // The same index-based percentage as during load. With four expedientes it reports
                // 0, 25, 50 and 75.
                sender.SetProgress(Convert.ToInt32((i * 100) / ((decimal)clavesExpedientes.Count)), String.Format(mensaje, i), false);
            }

            DataTable datosImplicados = CubrirTablaImplicados();
            // Stored under the kind that was current when the task ran. The caller reads it back
            // with the same key once the dialog returns.
            cacheImplicados.Add(tipoSeleccionado, datosImplicados);
        }

        /// <summary>
        /// Returns a code-to-name map for one expediente and the current kind. Each branch picks a
        /// service query and the names of its code and name columns, because the source tables
        /// differ by kind. The client-like kinds share obtenerClientesExpediente with a tipoCliente
        /// and read the icodcli and snombrecli columns.
        /// </summary>
        private Dictionary<int, String> ObtenerNombresImplicados(clavesExp clave)
        {
            Dictionary<int, String> afectados = new Dictionary<int, string>();
            DataTable tabla = null;
            String nombreCodigo = null;
            String nombreNombre = null;

            // Obtenemos la tabla afectada
            switch (tipoSeleccionado)
            {
                case TipoImplicado.Cliente:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Cliente);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.AbogadoPropio:
                    tabla = Modelo.Factorias.Servicios.ServicioAbogados.obtenerAbogadosPropiosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "icodpro";
                    nombreNombre = "snombreabo";
                    break;
                case TipoImplicado.ProcuradorPropio:
                    tabla = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "icodabo";
                    nombreNombre = "snombrepro";
                    break;
                case TipoImplicado.Contrario:
                    tabla = Modelo.Factorias.Servicios.ServicioContrarios.obtenerContrariosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "icodclicon";
                    nombreNombre = "snombreclicon";
                    break;
                case TipoImplicado.Juzgado:
                    tabla = Modelo.Factorias.Servicios.ServicioJuzgados.obtenerJuzgadosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "codjuzga";
                    nombreNombre = "juzgado";
                    break;
                case TipoImplicado.AbogadoContrario:
                    tabla = Modelo.Factorias.Servicios.ServicioAbogados.obtenerAbogadosContrariosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "icodabo";
                    nombreNombre = "snombreabo";
                    break;
                case TipoImplicado.ProcuradorContrario:
                    tabla = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "icodpro";
                    nombreNombre = "snombrepro";
                    break;
                case TipoImplicado.Tercero:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Tercero);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Potenciales:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Potencial);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Trabajadores:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Trabajador);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Proveedores:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Proveedor);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Contactos:
                    tabla = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "codcontacto";
                    nombreNombre = NOMBRE;
                    break;
                case TipoImplicado.Colitigantes:
                    tabla = Modelo.Factorias.Servicios.ServicioColitigantes.obtenerColitigantesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "codcolit";
                    nombreNombre = "snombrecol";
                    break;
                case TipoImplicado.Colaboradores:
                    tabla = Modelo.Factorias.Servicios.ServicioColaboradores.obtenerColaboradoresExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "codcolab";
                    nombreNombre = "snombrecol";
                    break;
                case TipoImplicado.Peritos:
                    tabla = Modelo.Factorias.Servicios.ServicioFicherosPersonales.obtenerListaPeritosCorreo(instancia, numEmpresa, clave.inumexp, clave.iyear, false);
                    nombreCodigo = CODIGO;
                    nombreNombre = NOMBRE;
                    break;
                case TipoImplicado.Companias:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Compañía);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Organismos:
                    tabla = Modelo.Factorias.Servicios.ServicioOrganismos.obtenerOrganismosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "codorgan";
                    nombreNombre = NOMBRE;
                    break;
                case TipoImplicado.Pacientes:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Paciente);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Alumnos:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Alumno);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Bancos:
                    tabla = Modelo.Factorias.Servicios.ServicioBancos.obtenerBancosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "id";
                    nombreNombre = "banco";
                    break;
                case TipoImplicado.Voluntarios:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Voluntario);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Financiadores:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.Financiador);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.Mascotas:
                    tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, ServicioClientes.tipoCliente.MascotaTutor);
                    nombreCodigo = "icodcli";
                    nombreNombre = "snombrecli";
                    break;
                case TipoImplicado.FicheroLibre1:
                    // The three free files differ only in the number passed to the service: 8, 9
                    // and 10. The add and remove paths pass the same numbers, so all three places
                    // must agree.
                    tabla = Modelo.Factorias.Servicios.ServicioFicherosPersonales.obtenerListaFicheroPersonalCorreo(instancia, numEmpresa, 8, clave.inumexp, clave.iyear, false);
                    nombreCodigo = "id";
                    nombreNombre = NOMBRE;
                    break;
                case TipoImplicado.FicheroLibre2:
                    tabla = Modelo.Factorias.Servicios.ServicioFicherosPersonales.obtenerListaFicheroPersonalCorreo(instancia, numEmpresa, 9, clave.inumexp, clave.iyear, false);
                    nombreCodigo = "id";
                    nombreNombre = NOMBRE;
                    break;
                case TipoImplicado.FicheroLibre3:
                    tabla = Modelo.Factorias.Servicios.ServicioFicherosPersonales.obtenerListaFicheroPersonalCorreo(instancia, numEmpresa, 10, clave.inumexp, clave.iyear, false);
                    nombreCodigo = "id";
                    nombreNombre = NOMBRE;
                    break;
                case TipoImplicado.Talleres:
                    tabla = Modelo.Factorias.Servicios.ServicioFicherosPersonales.obtenerTalleresDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                    nombreCodigo = "codtar";
                    nombreNombre = NOMBRE;
                    break;
                default:
                    break;
            }

            // Cargar la lista de implicados
            foreach (DataRow fila in tabla.Rows)
            {
                // Rows with an empty name are skipped. When one expediente returns the same code
                // more than once, only the first name is kept, so an implicado counts once per
                // expediente however many rows link it. Convert.ToInt32 throws if the code cell is
                // DBNull.
                int id = Convert.ToInt32(fila[nombreCodigo]);
                String nombre = Convert.ToString(fila[nombreNombre]);
                if (Cadenas.strVacio(nombre)) continue;
                if (afectados.ContainsKey(id)) continue;
                else afectados.Add(id, nombre);
            }

            return afectados;
        }

        /// <summary>
        /// Merges one expediente's result into clavesImplicados. A code seen for the first time
        /// gets a new entry with this expediente's name; later hits keep that name and add to the
        /// count and the list. Example: code 7 found first in expediente 12 and then in 15 of the
        /// same year ends with numRelaciones 2 and two list entries.
        /// </summary>
        private void ActualizarListaImplicados(clavesExp clave, Dictionary<int, String> nombres)
        {
            // Display text in the form number/year. It is built from the record number, not from
            // the internal register number.
            String expediente = String.Format("{0}/{1}", clave.expediente, clave.iyear);
            foreach (int id in nombres.Keys)
            {
                clavesImplicado implicadoCargado;
                if (clavesImplicados.ContainsKey(id))
                {
                    implicadoCargado = clavesImplicados[id];
                }
                else
                {
                    implicadoCargado = new clavesImplicado();
                    implicadoCargado.codigo = id;
                    implicadoCargado.nombre = nombres[id];
                    implicadoCargado.expedientes = new List<string>();
                    clavesImplicados.Add(id, implicadoCargado);
                }
                implicadoCargado.numRelaciones++;
                implicadoCargado.expedientes.Add(expediente);
                // The write-back is needed because implicadoCargado is a copy of the struct.
                // Without it the incremented numRelaciones would be lost, even though the list,
                // shared by reference, would still grow.
                clavesImplicados[id] = implicadoCargado;
            }
        }

        /// <summary>
        /// All four columns are String, so the code and the count are stored as text.
        /// btnBajaImplicado_Click converts the code back with Convert.ToInt32.
        /// </summary>
        private DataTable GenerarDataTableImplicados()
        {
            // Crear las columnas y añadirlas a la tabla
            Type tipo = typeof(String);
            DataTable datos = new DataTable();
            datos.Columns.Add(CODIGO, tipo);
            datos.Columns.Add(NOMBRE, tipo);
            datos.Columns.Add(RELACIONES, tipo);
            datos.Columns.Add(EXPEDIENTES, tipo);
            return datos;
        }

        /// <summary>
        /// Produces one row per code in clavesImplicados. The expediente list is joined with a
        /// plain comma, so the example above shows "12/year,15/year" with the real year in place of
        /// "year".
        /// </summary>
        private DataTable CubrirTablaImplicados()
        {
            // Generar la estructura de la tabla de implicados
            DataTable datos = GenerarDataTableImplicados();

            foreach (int id in clavesImplicados.Keys)
            {
                clavesImplicado implicado = clavesImplicados[id];
                DataRow fila = datos.NewRow();
                fila[CODIGO] = implicado.codigo;
                fila[NOMBRE] = implicado.nombre;
                fila[RELACIONES] = implicado.numRelaciones;
                fila[EXPEDIENTES] = String.Join(",", implicado.expedientes);
                datos.Rows.Add(fila);
            }

            return datos;
        }

        /// <summary>
        /// Runs one of the three long tasks inside a modal ProgressForm by attaching the matching
        /// DoWork handler. The results OK and Cancel close the dialog; any other result shows the
        /// form's error message. The caller resumes after ShowDialog returns and must check the
        /// outcome itself, as CargarImplicadosPorTipo does through the cache.
        /// </summary>
        private void EjecucionProceso(ProcesoLargo tipo, Object parametro = null)
        {
            // Crear el proceso largo que mostrará la barra de progreso en la ejecución
            ProgressForm progress = new ProgressForm();
            progress.Style = ProgressBarStyle.Blocks;
            // Exactly one handler is attached to each dialog, chosen by tipo, and every call
            // creates a fresh ProgressForm.
            if (tipo == ProcesoLargo.CargaDatosExpedientes) progress.DoWork += new ProgressForm.DoWorkEventHandler(CargarDatosExpedientes);
            else if (tipo == ProcesoLargo.CargaImplicadosDeTipo) progress.DoWork += new ProgressForm.DoWorkEventHandler(CargarTablaImplicados);
            else if (tipo == ProcesoLargo.BajaImplicado) progress.DoWork += new ProgressForm.DoWorkEventHandler(BajaImplicado);

            // Abrir el proceso pasándole como parámetro el método genérico o específico que se quiera ejecutar
            DialogResult dr = progress.ShowDialog();

            // Si el proceso ha terminado correctamente, cerrarlo y terminar el proceso
            if (dr == DialogResult.OK || dr == DialogResult.Cancel) progress.Close();

            // Si el proceso ha terminado con error, ejecutar la función para mostrar el error y no cerrar el form
            else progress.ShowErrorMessage();
        }

        #region Altas
        /// <summary>
        /// Opens the record picker for the given client kind and links every selected code to every
        /// expediente, so 3 codes and 4 expedientes make 12 service calls. It returns true when
        /// anything was selected, and the caller then rebuilds the table.
        /// </summary>
        private Boolean AltaTipoCliente(ServicioClientes.tipoCliente tipoCliente)
        {
            Boolean seAdjuntaronClientes = false;
            using (frmSeleccionarFicha formSeleccion = new frmSeleccionarFicha(contexto, tipoCliente))
            {
                formSeleccion.MostrarCambioVista = true;
                if (formSeleccion.ShowDialog() == DialogResult.OK)
                {
                    foreach (int codCli in formSeleccion.clientesSeleccionados)
                    {
                        foreach (clavesExp clave in clavesExpedientes)
                        {
                            switch (tipoCliente)
                            {
                                case ServicioClientes.tipoCliente.Cliente:
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.Tercero:
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirTerceroAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.Potencial:
                                    // The potential, patient and student kinds pass an entity with
                                    // the keys set through the IExclipro interface, plus the
                                    // configuration, instead of separate key arguments.
                                    var nuevaRelacion = new Modelo.Entidades.exclipro();
                                    ((Modelo.Entidades.IExclipro)nuevaRelacion).inumexp = clave.inumexp;
                                    ((Modelo.Entidades.IExclipro)nuevaRelacion).iyear = clave.iyear;
                                    ((Modelo.Entidades.IExclipro)nuevaRelacion).icodcli = codCli;
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirClientePotencialAExpediente(instancia, numEmpresa, nuevaRelacion, configuracion);
                                    break;
                                case ServicioClientes.tipoCliente.Trabajador:
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirTrabajadorAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.Proveedor:
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirProveedorAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.Compañía:
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirCompaniaAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.Paciente:
                                    var nuevoPaciente = new Modelo.Entidades.exppacientes();
                                    ((Modelo.Entidades.IExclipro)nuevoPaciente).inumexp = clave.inumexp;
                                    ((Modelo.Entidades.IExclipro)nuevoPaciente).iyear = clave.iyear;
                                    ((Modelo.Entidades.IExclipro)nuevoPaciente).icodcli = codCli;
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirPacienteAExpediente(instancia, numEmpresa, nuevoPaciente, configuracion);
                                    break;
                                case ServicioClientes.tipoCliente.Alumno:
                                    var nuevoAlumno = new Modelo.Entidades.expalumnos();
                                    ((Modelo.Entidades.IExclipro)nuevoAlumno).inumexp = clave.inumexp;
                                    ((Modelo.Entidades.IExclipro)nuevoAlumno).iyear = clave.iyear;
                                    ((Modelo.Entidades.IExclipro)nuevoAlumno).icodcli = codCli;
                                    Modelo.Factorias.Servicios.ServicioExpedientes.anhadirAlumnoAExpediente(instancia, numEmpresa, nuevoAlumno, configuracion);
                                    break;
                                case ServicioClientes.tipoCliente.Voluntario:
                                    // For the volunteer, funder and pet kinds the link is added
                                    // only when expedienteContieneCliente reports it absent. The
                                    // other kinds call their add service directly.
                                    if (!Modelo.Factorias.Servicios.ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli, ServicioClientes.tipoCliente.Voluntario))
                                        Modelo.Factorias.Servicios.ServicioExpedientes.anhadirVoluntarioAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.Financiador:
                                    if (!Modelo.Factorias.Servicios.ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli, ServicioClientes.tipoCliente.Financiador))
                                        Modelo.Factorias.Servicios.ServicioExpedientes.anhadirFinanciadorAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                                case ServicioClientes.tipoCliente.MascotaTutor:
                                    if (!Modelo.Factorias.Servicios.ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli, ServicioClientes.tipoCliente.MascotaTutor))
                                        Modelo.Factorias.Servicios.ServicioExpedientes.anhadirMascotaAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codCli);
                                    break;
                            }
                        }
                    }
                    // True for any non-empty selection, not only when a link was actually created.
                    seAdjuntaronClientes = formSeleccion.clientesSeleccionados.Count > 0;
                }
            }
            return seAdjuntaronClientes;
        }

        /// <summary>
        /// The same picker-and-loop pattern for the file-based kinds. propio matters only for
        /// lawyers and procuradores, where it chooses the own or the opposing add call; the other
        /// file types ignore it.
        /// </summary>
        private Boolean AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipoFichero, Boolean propio = true)
        {
            Boolean seAdjuntaron = false;
            using (Comun.Seleccion.frmSeleccionarFichero formSeleccion = new Seleccion.frmSeleccionarFichero(contexto, tipoFichero))
            {
                formSeleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridAbogados", true);
                if (formSeleccion.ShowDialog() == DialogResult.OK)
                {
                    foreach (int codigo in formSeleccion.listaSeleccionados)
                    {
                        foreach (clavesExp clave in clavesExpedientes)
                        {
                            switch (tipoFichero)
                            {
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                                    if (propio) Modelo.Factorias.Servicios.ServicioAbogados.anhadirAbogadoPropioAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    else Modelo.Factorias.Servicios.ServicioAbogados.anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                                    if (propio) Modelo.Factorias.Servicios.ServicioProcuradores.anhadirProcuradorPropioAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    else Modelo.Factorias.Servicios.ServicioProcuradores.anhadirProcuradorContrarioAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.PROPIETARIOS:
                                    Modelo.Factorias.Servicios.ServicioContrarios.anhadirContrarioAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados:
                                    Modelo.Factorias.Servicios.ServicioJuzgados.anhadirJuzgadoAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contactos:
                                    Modelo.Factorias.Servicios.ServicioContactos.anhadirContactoAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes:
                                    Modelo.Factorias.Servicios.ServicioColitigantes.anhadirColitiganteAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores:
                                    Modelo.Factorias.Servicios.ServicioColaboradores.anhadirColaboradorAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos:
                                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirPeritoAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo:
                                    Modelo.Factorias.Servicios.ServicioOrganismos.anhadirOrganismoAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres:
                                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirTallerAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre1:
                                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo, 8);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre2:
                                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo, 9);
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre3:
                                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo, 10);
                                    break;
                                // These file types have branches that do nothing, so choosing them
                                // adds no link while the method still returns true for a non-empty
                                // selection.
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Clientes:
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Alumnos:
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.CompaniaSeguros:
                                    break;
                                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.PACIENTES:
                                    break;
                            }
                        }
                    }
                    seAdjuntaron = formSeleccion.listaSeleccionados.Count > 0;
                }
            }
            return seAdjuntaron;
        }

        /// <summary>
        /// The bank picker returns a single code. A value of 0 or less means nothing is linked and
        /// the method returns false.
        /// </summary>
        private Boolean AltaBanco()
        {
            Boolean seAdjuntaron = false;
            using (Comun.Seleccion.frmSeleccionBancos formSeleccion = new Seleccion.frmSeleccionBancos(contexto))
            {
                if (formSeleccion.ShowDialog() == DialogResult.OK)
                {
                    int codigo = formSeleccion.CodBanco;
                    if (codigo > 0)
                    {
                        foreach (clavesExp clave in clavesExpedientes)
                        {
                            Modelo.Factorias.Servicios.ServicioBancos.anhadirBancoAExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                        }
                        seAdjuntaron =  true;
                    }
                }
            }
            return seAdjuntaron;
        }
        #endregion


        /// <summary>
        /// DoWork handler that removes codigoSeleccionado, copied to a local at the start, from
        /// every expediente for the current kind. Most kinds first read the expediente's rows and
        /// remove each row whose code matches, identified by its linea. Contacts, colitigants,
        /// peritos, the free files and talleres are removed by code directly.
        /// </summary>
        private void BajaImplicado(ProgressForm sender, EventArgs e)
        {
            int codigo = codigoSeleccionado;

            // Inicializamos la barra de estado del ProgressForm que acompaña al proceso
            sender.SetProgress(0, false);
            String mensaje = String.Format("Borrando de {0}...", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true));

            for (int i = 0; i < clavesExpedientes.Count; i++)
            {
                clavesExp clave = clavesExpedientes[i];
                switch (tipoSeleccionado)
                {
                    case TipoImplicado.Cliente:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Cliente);
                        break;
                    case TipoImplicado.Tercero:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Tercero);
                        break;
                    case TipoImplicado.Potenciales:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Potencial);
                        break;
                    case TipoImplicado.Trabajadores:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Trabajador);
                        break;
                    case TipoImplicado.Companias:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Compañía);
                        break;
                    case TipoImplicado.Pacientes:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Paciente);
                        break;
                    case TipoImplicado.Alumnos:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Alumno);
                        break;
                    case TipoImplicado.Voluntarios:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Voluntario);
                        break;
                    case TipoImplicado.Financiadores:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.Financiador);
                        break;
                    case TipoImplicado.Mascotas:
                        BajaImplicadoTipoCliente(clave, codigo, ServicioClientes.tipoCliente.MascotaTutor);
                        break;
                    case TipoImplicado.AbogadoPropio:
                        DataTable tablaAboPro = Modelo.Factorias.Servicios.ServicioAbogados.obtenerAbogadosPropiosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaAboPro.Rows)
                        {
                            // Every matching row is removed, so a code linked several times in one
                            // expediente loses all those links. The linea tells the service which
                            // row to delete.
                            int afectado = Convert.ToInt32(fila["icodpro"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioAbogados.borrarAbogadoPropioDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.ProcuradorPropio:
                        DataTable tablaProPro = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaProPro.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["icodabo"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioProcuradores.borrarProcuradorPropioDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.Contrario:
                        DataTable tablaContra = Modelo.Factorias.Servicios.ServicioContrarios.obtenerContrariosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaContra.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["icodclicon"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioContrarios.borrarContrarioDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.Juzgado:
                        DataTable tablaJuzg = Modelo.Factorias.Servicios.ServicioJuzgados.obtenerJuzgadosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaJuzg.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["codjuzga"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioJuzgados.borrarJuzgadoDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.AbogadoContrario:
                        DataTable tablaAboCon = Modelo.Factorias.Servicios.ServicioAbogados.obtenerAbogadosContrariosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaAboCon.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["icodabo"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioAbogados.borrarAbogadoContrarioDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.ProcuradorContrario:
                        DataTable tablaProCon = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaProCon.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["icodpro"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioProcuradores.borrarProcuradorContrarioDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.Contactos:
                        Modelo.Factorias.Servicios.ServicioContactos.eliminarContactoDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                        break;
                    case TipoImplicado.Colitigantes:
                        Modelo.Factorias.Servicios.ServicioColitigantes.borrarColitiganteDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                        break;
                    case TipoImplicado.Colaboradores:
                        DataTable tablaColab = Modelo.Factorias.Servicios.ServicioColaboradores.obtenerColaboradoresExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaColab.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["codcolab"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioColaboradores.borrarColaboradorDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.Peritos:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarPeritoExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                        break;
                    case TipoImplicado.Organismos:
                        DataTable tablaOrgan = Modelo.Factorias.Servicios.ServicioOrganismos.obtenerOrganismosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaOrgan.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["codorgan"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            Modelo.Factorias.Servicios.ServicioOrganismos.borrarOrganismoDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo);
                        }
                        break;
                    case TipoImplicado.Bancos:
                        DataTable tablaBancos = Modelo.Factorias.Servicios.ServicioBancos.obtenerBancosExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear);
                        foreach (DataRow fila in tablaBancos.Rows)
                        {
                            int afectado = Convert.ToInt32(fila["id"]);
                            if (afectado != codigo) continue;
                            int linea = Convert.ToInt32(fila["linea"]);
                            // Banks are removed by linea alone; the code only selects which rows
                            // are removed.
                            Modelo.Factorias.Servicios.ServicioBancos.borrarBancoDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea);
                        }
                        break;
                    case TipoImplicado.FicheroLibre1:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarExpedientesFicheroPersonalPorCodigo(instancia, numEmpresa, 8, clave.inumexp, clave.iyear, codigo);
                        break;
                    case TipoImplicado.FicheroLibre2:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarExpedientesFicheroPersonalPorCodigo(instancia, numEmpresa, 9, clave.inumexp, clave.iyear, codigo);
                        break;
                    case TipoImplicado.FicheroLibre3:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarExpedientesFicheroPersonalPorCodigo(instancia, numEmpresa, 10, clave.inumexp, clave.iyear, codigo);
                        break;
                    case TipoImplicado.Talleres:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarTallerExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, codigo);
                        break;
                    default:
                        break;
                }

                sender.SetProgress(Convert.ToInt32((i * 100) / ((decimal)clavesExpedientes.Count)), mensaje, false);
            }
        }

        /// <summary>
        /// Removes the first row in this expediente whose icodcli matches, identified by its linea,
        /// and then stops scanning. A second row with the same code in the same expediente remains.
        /// </summary>
        private void BajaImplicadoTipoCliente(clavesExp clave, int codigo, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            DataTable tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, tipoCliente);
            foreach (DataRow fila in tabla.Rows)
            {
                int afectado = Convert.ToInt32(fila["icodcli"]);
                if (afectado != codigo) continue;
                int linea = Convert.ToInt32(fila["linea"]);
                Modelo.Factorias.Servicios.ServicioExpedientes.borrarClienteDeExpediente(instancia, numEmpresa, clave.inumexp, clave.iyear, linea, codigo, tipoCliente);
                break;
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// The order matters. The cache must exist before anything loads implicados, the types grid
        /// must be filled before its selection is read, and the expediente keys must be loaded
        /// before the Shown handler asks for implicados. loadTerminado brackets these steps so
        /// selection events raised in the meantime do not load data early.
        /// </summary>
        private void frmGestionImplicados_Load(object sender, EventArgs e)
        {
            loadTerminado = false;
            ConfiguracionInicial();
            CargarTiposImplicados();

            EjecucionProceso(ProcesoLargo.CargaDatosExpedientes);
            loadTerminado = true;
        }

        // Al cambiar el tipo de implicado, cargar los datos que contiene
        private void gridTipos_SelectionChanged(object sender, EventArgs e)
        {
            // Events that arrive before the columns exist, or with no row selected, are ignored.
            if (!rejillaTiposIniciada) return;
            if (gridTipos.SelectedRows.Count < 1) return;
            DataRow filaSeleccionada = ((DataRowView)gridTipos.SelectedRows[0].DataBoundItem).Row;
            // The code cell holds text, so it goes through Convert.ToInt32 before the enum cast.
            // The kind is recorded even during load, so the Shown handler loads the row that ends
            // up selected.
            tipoSeleccionado = (TipoImplicado)Convert.ToInt32(filaSeleccionada[CODIGO]);
            if (!loadTerminado) return;
            CargarDatosImplicados();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmGestionImplicados_Shown(object sender, EventArgs e)
        {
            // First fill of the implicados grid. It runs after Load has finished, when
            // clavesExpedientes is complete.
            CargarDatosImplicados();
        }

        /// <summary>
        /// Dispatches the add by kind: client-like kinds go to AltaTipoCliente, banks to AltaBanco,
        /// and the rest to AltaFicheroJuridico with the file type and the own/opposing flag. The
        /// cache entry is dropped and the table rebuilt only when something was selected.
        /// </summary>
        private void btnAltaImplicado_Click(object sender, EventArgs e)
        {
            Boolean seAdjuntaron = false;
            switch (tipoSeleccionado)
            {
                case TipoImplicado.Cliente:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                    break;
                case TipoImplicado.AbogadoPropio:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados, true);
                    break;
                case TipoImplicado.ProcuradorPropio:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores, true);
                    break;
                case TipoImplicado.Contrario:
                    // Contrarios are added from the PROPIETARIOS file type; the true flag has no
                    // effect for that type.
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.PROPIETARIOS, true);
                    break;
                case TipoImplicado.Juzgado:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados, true);
                    break;
                case TipoImplicado.AbogadoContrario:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados, false);
                    break;
                case TipoImplicado.ProcuradorContrario:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores, false);
                    break;
                case TipoImplicado.Tercero:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero);
                    break;
                case TipoImplicado.Potenciales:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial);
                    break;
                case TipoImplicado.Trabajadores:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                    break;
                case TipoImplicado.Proveedores:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor);
                    break;
                case TipoImplicado.Contactos:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contactos, true);
                    break;
                case TipoImplicado.Colitigantes:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes, true);
                    break;
                case TipoImplicado.Colaboradores:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores, true);
                    break;
                case TipoImplicado.Peritos:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos, true);
                    break;
                case TipoImplicado.Companias:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía);
                    break;
                case TipoImplicado.Organismos:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo, true);
                    break;
                case TipoImplicado.Pacientes:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
                    break;
                case TipoImplicado.Alumnos:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
                    break;
                case TipoImplicado.Bancos:
                    seAdjuntaron = AltaBanco();
                    break;
                case TipoImplicado.Voluntarios:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario);
                    break;
                case TipoImplicado.Financiadores:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador);
                    break;
                case TipoImplicado.Mascotas:
                    seAdjuntaron = AltaTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor);
                    break;
                case TipoImplicado.FicheroLibre1:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre1, true);
                    break;
                case TipoImplicado.FicheroLibre2:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre2, true);
                    break;
                case TipoImplicado.FicheroLibre3:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre3, true);
                    break;
                case TipoImplicado.Talleres:
                    seAdjuntaron = AltaFicheroJuridico(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres, true);
                    break;
                default:
                    break;
            }

            if (seAdjuntaron) RecargarTablaImplicados();
        }

        private void btnBajaImplicado_Click(object sender, EventArgs e)
        {
            // Without a selected implicado row the button does nothing.
            if (gridImplicados.SelectedRows.Count < 1) return;
            DataRow filaSeleccionada = ((DataRowView)gridImplicados.SelectedRows[0].DataBoundItem).Row;
            // Kept in the field because BajaImplicado reads it from there.
            codigoSeleccionado = Convert.ToInt32(filaSeleccionada[CODIGO]);
            String nombreRegistro = Convert.ToString(filaSeleccionada[NOMBRE]);
            // The kind's label for the confirmation comes from the tipos field filled during Load.
            String nombreTipo = tipos[(byte)tipoSeleccionado];
            if (!Comun.Auxiliar.MessageBoxHelper.Confirm(String.Format("¿Deseas quitar al {0} {1} de los expedientes seleccionados?", nombreTipo, nombreRegistro))) return;
            // The removal runs under the progress dialog. The table is then rebuilt whatever the
            // dialog's result, so the grid shows the links that remain.
            EjecucionProceso(ProcesoLargo.BajaImplicado);
            RecargarTablaImplicados();
        }

        #endregion

    }
}
