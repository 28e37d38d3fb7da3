using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Facturacion;
using static Modelo.Facturacion.Auxiliar;
using Modelo.Gestor.Auxiliar;
using Modelo.Logs;
using Modelo.Visibilidad;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using static Modelo.Factorias.Servicios;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using static Modelo.Servicios.ServicioComun.ServicioComun;
using static Modelo.Servicios.ServicioPerfil.ServicioPerfil;
using static Modelo.Servicios.ServicioPerso.ServicioPerso;
using static Modelo.Visibilidad.VisibilidadClientes;

namespace Modelo.Gestor
{
    /// <summary>
    /// Esta clase encapsula la carga y ejecución de consultas para los gestores que no aceptan cache.
    /// </summary>
    public partial class GestorContextoSinCache
    {

        #region Constantes
        public const string FOLDER_SCRIPTS = "Scripts";
        public const string FOLDER_SCRIPTS_SUG = "Scripts Sugerencias";
        public const string FOLDER_SCRIPTS_CUADRO_MANDOS = "Scripts Cuadro Mandos";
        public static string dirSugGestor { get { return Path.Combine(FOLDER_SCRIPTS_SUG, "_comun"); } }
        public static string dirSugGeneral { get { return Path.Combine(FOLDER_SCRIPTS_SUG, $"{Configuracion.ObtenerConfiguracion.versionPrograma}"); } }
        public const int IDGRUPO_TIEMPO = 73;
        public const int IDGRUPO_GASTO = 76;
        public const int IDGRUPO_CONTROL_HORARIO = 87;
        public const int IDGRUPO_INFORME_CONTROL_HORARIO = 88;
        public const int IDGRUPO_INFORME_TAREAS_ABIERTAS = 89;
        public const int IDGRUPO_INFORME_TAREAS_CERRADAS = 90;
        public const int IDGRUPO_INFORME_HOJA_TIEMPOS = 91;
        public const int IDGRUPO_INFORME_HORAS_DE_TAREAS = 92;
        public const int IDGRUPO_BOLSA_DE_TAREAS = 93;
        #endregion

        #region Propiedades
        private string instancia;
        /// <summary>
        /// CodOpe que se utilizará para obtener las columnas predeterminadas y guardar el perfil.
        /// En el caso de los gestores administrativos es -1. En los gestores del cliente es el del operador logado.
        /// </summary>
        private int Codusu;
        private int numEmpresa;
        private int IdTipoGestor;
        private int CodOpe = -1;
        private tipogestor objTipoGestor = null;
        private SubtipoModulosControl subtipoGestor;
        private Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas servicio;

        private config _configuracion = null;

        private config configuracion
        {
            get
            {
                // Loaded once for this instance and company and reused afterwards.
                if (_configuracion == null)
                    _configuracion = servComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                return _configuracion;
            }
        }

        private Operador _operador = null;
        public Operador operador
        {
            get
            {
                // Looked up once on first read; with CodOpe -1 it stays null unless set
                // explicitly.
                if (_operador == null && CodOpe != -1)
                    _operador = Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(instancia, CodOpe);
                return _operador;
            }
            set
            {
                _operador = value;
            }
        }

        private const string TABLA_PRINCIPAL = "tipogestor";
        /// <summary>
        /// Seguimiento de si se han comprobado o no las consultas del gestor. 
        /// Clases no "thread-safe" solo puede ser usadas en un único hilo. 
        /// </summary>
        private bool consultasConfigComprobadas;
        private const int ID_BASE_PIVOT = 100000;

        /// <summary>
        /// Para cargar la tab en blanco por defecto, para el operador que quiera ver todas las tabs.
        /// </summary>
        public const string DESCRIPCION_TAB_TODOS = "Todos";
        #endregion

        #region Propiedades de dashboards
        /// <summary>
        /// Columnas actualmente cargadas en el consultor, procesadas con case
        /// Cache self-populating donde su valor se determina solo la primera vez
        /// que se pide. Se resetea en limpiarColumnasCache();
        /// Valor null indica que aun no se han cargado. Cuando se carga se sustituye
        /// el valor por la lista de ids
        /// </summary>
        private List<string> indicadoresEconomicos;
        /// <summary>
        /// Columnas actualmente cargadas en el consultor, procesadas con case
        /// </summary>
        private List<string> indicadoresHistorial;
        /// <summary>
        /// Columnas actualmente cargadas en el consultor, procesadas con case
        /// </summary>
        private List<string> indicadoresTimeReport;
        /// <summary>
        /// Columnas actualmente cargadas en el consultor, procesadas con case
        /// </summary>
        private List<string> columnasOcultasOperador;
        #endregion

        public GestorContextoSinCache(string pInstancia, int pIdTipoGestor, int pCodusu, int pNumEmpresa, int pCodOpe,  SubtipoModulosControl subtipoGestor = SubtipoModulosControl.Datos)
        {
            instancia = pInstancia;
            numEmpresa = pNumEmpresa;
            Codusu = pCodusu;
            IdTipoGestor = pIdTipoGestor;
            this.subtipoGestor = subtipoGestor;
            // -1 means no operator, so the operator property stays null and no lookup is
            // attempted.
            if (pCodOpe != -1)
                CodOpe = pCodOpe;
            servicio = new Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas();
            cargarCamposIndicadoresOcultables(pCodOpe);
        }
        public GestorContextoSinCache(Modelo.Contexto.ContextoUsu contexto, int pIdTipoGestor, int pCodusu, SubtipoModulosControl subtipoGestor = SubtipoModulosControl.Datos)
            : this(contexto.instancia, pIdTipoGestor, pCodusu, contexto.numEmpresa, contexto.Codusu, subtipoGestor)
        {
        }

        const string ULTIMA_ACTUALIZACION_SUGERENCIAS = "UltimaActualizacionSuges";
        const string CUADROS_DEFECTO = "CuadrosDefecto";

        public DataTable CargarDatos(consulta objconsulta, int idGrupo, int codusu, DateTime desde, DateTime hasta, bool desestimarAnnos, List<string> camposObligatorios = null)
        {
            var consultaplantilla = ConstruirConsultaBase(objconsulta, idGrupo, codusu, desde, hasta, desestimarAnnos, Modelo.Entidades.NivelFiltro.Normal, camposObligatorios);
            var datosLectura = CargarDatos(consultaplantilla);
            return datosLectura;
        }
        #region CargarDatos

        public DataTable CargarDatos(String consultasql)
        {
            // An empty query returns an empty table instead of calling the database.
            if (string.IsNullOrEmpty(consultasql))
                return new DataTable();
            return Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerDatos(instancia, numEmpresa, consultasql);
        }



        public DataTable CargarDatosRentabilidad(consulta objconsulta, int idGrupo, int codusu, DateTime desde, DateTime hasta, DateTime desde2, DateTime hasta2, List<String> camposObligatorios)
        {
            gestorcache cache = null;
            // The cache is loaded or rebuilt first, because the query built next reads the cached
            // rows through [idgestorcache].
            cache = CargarDatosCache(objconsulta.idconsulta, idGrupo, desde, hasta, desde2, hasta2);
            var consultaplantilla = ConstruirConsultaBase(objconsulta, idGrupo, codusu, desde, hasta, false, Modelo.Entidades.NivelFiltro.Normal, camposObligatorios);
            consultaplantilla = consultaplantilla.Replace("[idgestorcache]", cache.id.ToString());
            var datosLectura = CargarDatos(consultaplantilla);
            // The cache creation time is exposed as "fecha"; DateTime.Now is used only when the
            // cache carries no creation time.
            datosLectura.ExtendedProperties.Add("fecha", cache.fechaConsulta ?? DateTime.Now);
            return datosLectura;
        }

        public gestorcache CargarDatosCache(int idConsulta, int idGrupo, DateTime desde, DateTime hasta, DateTime desde2, DateTime hasta2)
        {
            gestorcache cache = Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarCache(instancia, idConsulta);
            // The cache is reused only when it belongs to this company and all four dates match by
            // calendar day; times of day are ignored because every stored date is truncated with
            // .Date.
            if (cache == null || cache.numEmpresa != numEmpresa || cache.desde != desde.Date || cache.hasta != hasta.Date
                || cache.desde2 != desde2.Date || cache.hasta2 != hasta2.Date)
            {
                // An existing cache for another company or range is deleted before a new one is
                // created, so at most one cache row per consulta is kept by this path.
                if (cache != null)
                    Modelo.Factorias.Servicios.ServicioGestorConsultas.borrarCache(instancia, idConsulta);
                cache = new gestorcache();
                cache.idconsulta = idConsulta;
                cache.numEmpresa = numEmpresa;
                cache.fechaConsulta = DateTime.Now;
                cache.desde = desde.Date;
                cache.hasta = hasta.Date;
                cache.desde2 = desde2.Date;
                cache.hasta2 = hasta2.Date;
                // The cache row is created before the data is filled, so its id can be substituted
                // into [idgestorcache] in the fill query; if filling throws, the catch below
                // deletes the row and rethrows, so no half-filled cache survives.
                cache.id = Modelo.Factorias.Servicios.ServicioGestorConsultas.crearCache(instancia, cache);
                try
                {
                    var filtros = ListarFiltrosPorTipo(idConsulta, idGrupo, Modelo.Entidades.TipoFiltro.Boton, Modelo.Entidades.NivelFiltro.Secundario);
                    var consultaplantilla = construirConsultaCache(idConsulta, idGrupo);
                    // Actuaciones use the first date range and cuentas the second, e.g.
                    // desde..hasta for activity and desde2..hasta2 for accounts.
                    consultaplantilla = consultaplantilla.Replace("[DESDEACTUACIONES]", ConsultaFecha.obtenerFechaDesde(desde))
                        .Replace("[HASTAACTUACIONES]", ConsultaFecha.obtenerFechaHasta(hasta))
                        .Replace("[DESDECUENTAS]", ConsultaFecha.obtenerFechaDesde(desde2))
                        .Replace("[HASTACUENTAS]", ConsultaFecha.obtenerFechaHasta(hasta2))
                        .Replace("[idgestorcache]", cache.id.ToString());
                    // Gestor type 9 additionally gets its account placeholders replaced.
                    if (IdTipoGestor == 9)
                        consultaplantilla = reemplazarCuentas(consultaplantilla);
                    foreach (var filtro in filtros)
                    {
                        // Inactive filters, filters without a campo and BaseDatos button filters
                        // contribute nothing to the cache query.
                        if (!filtro.activado || filtro.campo == null || filtro.SubTipoBoton == TipoBoton.BaseDatos)
                            continue;
                        String consultaFiltro = ConstruirConsultaVacios(filtro.consultaSql, filtro.campo, filtro.incluirVacios);
                        if (!string.IsNullOrEmpty(consultaFiltro))
                            consultaplantilla = consultaplantilla.Replace("[FILTRO2" + filtro.campo + "]", " AND (" + consultaFiltro + ")");
                    }
                    // Reemplazo los valores de filtros que hayan quedado sin reemplazar por un valor vacio
                    consultaplantilla = Regex.Replace(consultaplantilla, @"\[FILTRO2\w+\]", "", RegexOptions.IgnoreCase);
                    Modelo.Factorias.Servicios.ServicioGestorConsultas.modificarDatos(instancia, numEmpresa, consultaplantilla);
                }
                catch
                {
                    Modelo.Factorias.Servicios.ServicioGestorConsultas.borrarCache(instancia, idConsulta);
                    throw;
                }
            }
            return cache;
        }
        #endregion

        /// <summary>
        /// Gestor ids 9, 10 and 11 work from the profitability cache, so ConstruirConsultaBase does
        /// not apply the date filter to them.
        /// </summary>
        public static bool esGestorConCache(int idGestor)
        {
            return idGestor >= 9 && idGestor <= 11;
        }
        #region Perfiles
        #region Perfiles de mi empresa
        /// <summary>
        /// Recuperamos el valor de la variable de configuracion VerPerfilControlHistorial del App.Config. Determina si se visualizan o 
        /// no los perfiles en el Control Historial.
        /// </summary>
        public static bool VerPerfilControlHistorial => ConfigurationManager.AppSettings["VerPerfilControlHistorial"] != "0";

        /// <summary>
        /// Computed once on first read and kept for the lifetime of this instance; later
        /// configuration changes are not seen.
        /// </summary>
        public bool PerfilDisponible
        {
            get
            {
                if (!perfilDisponible.HasValue)
                    perfilDisponible = ComprobarDisponibilidadPerfil();
                return perfilDisponible.Value;
            }
            private set
            {
                perfilDisponible = value;
            }
        }
        private bool? perfilDisponible = default(bool?);
        /// <summary>
        /// DIsponibilidad del perfil ignorando todo lo relativo a la visibilidad
        /// </summary>
        /// <returns></returns>
        private bool ComprobarDisponibilidadPerfil()
        {
            // Gestor ids are one higher than the ModulosControl values, e.g. gestor 5 maps to
            // module value 4.
            ModulosControl mod = (ModulosControl)IdTipoGestor - 1;
            // Historial hides profiles entirely when the VerPerfilControlHistorial setting is "0";
            // a missing setting counts as enabled.
            if (mod == ModulosControl.Historial && !VerPerfilControlHistorial) return false;
            List<tipoCliente> tipos = new List<tipoCliente>();
            switch (mod)
            {
                case ModulosControl.Proyectos:
                case ModulosControl.Facturas:
                case ModulosControl.Proformas:
                case ModulosControl.Albaranes:
                case ModulosControl.Pedidos:
                case ModulosControl.Presupuestos:
                case ModulosControl.ControlClientes:
                case ModulosControl.Compañias:
                case ModulosControl.Valoraciones:
                    // These modules only look at client profiles, gated solely by the company's
                    // profile flag.
                    if (configuracion.bverperfilcli)
                        tipos.Add(tipoCliente.Cliente);
                    break;
                case ModulosControl.Terceros:
                    if (configuracion.bverperfilterc)
                        tipos.Add(tipoCliente.Tercero);
                    break;
                case ModulosControl.ControlPacientes:
                    if (configuracion.bverperfilpac)
                        tipos.Add(tipoCliente.Paciente);
                    break;
                case ModulosControl.ControlAlumnos:
                    if (configuracion.bverperfilalumno)
                        tipos.Add(tipoCliente.Alumno);
                    break;
                case ModulosControl.ControlPotenciales:
                    if (configuracion.bverperfilclipot)
                        tipos.Add(tipoCliente.Potencial);
                    break;
                case ModulosControl.Oportunidades:
                case ModulosControl.PrevisionCobros:
                case ModulosControl.Ventas:
                case ModulosControl.AtencionCliente:
                case ModulosControl.Compras:
                    // In mixed modules a client type is considered only when both its profile flag
                    // and its general visibility flag are on.
                    if (configuracion.bverperfilcli && configuracion.bVerBaseDatosClientes)
                        tipos.Add(tipoCliente.Cliente);
                    if (configuracion.bverperfilclipot && configuracion.bverpotenciales)
                        tipos.Add(tipoCliente.Potencial);
                    if (configuracion.bverperfilterc && configuracion.bverTerceros)
                        tipos.Add(tipoCliente.Tercero);
                    break;
                case ModulosControl.Historial:
                    if (configuracion.bverperfilcli && configuracion.bVerBaseDatosClientes)
                        tipos.Add(tipoCliente.Cliente);
                    if (configuracion.bverperfilterc && configuracion.bverTerceros)
                        tipos.Add(tipoCliente.Tercero);
                    if (configuracion.bverperfilpac && configuracion.bverpaciente == 1)
                        tipos.Add(tipoCliente.Paciente);
                    if (configuracion.bverperfilalumno && configuracion.bveralumno == 1)
                        tipos.Add(tipoCliente.Alumno);
                    if (configuracion.bverperfilclipot && configuracion.bverpotenciales)
                        tipos.Add(tipoCliente.Potencial);
                    break;
                case ModulosControl.TimeReport:
                    if (configuracion.bverperfilcli && configuracion.bVerBaseDatosClientes)
                        tipos.Add(tipoCliente.Cliente);
                    if (configuracion.bverperfilclipot && configuracion.bverpotenciales)
                        tipos.Add(tipoCliente.Potencial);
                    if (configuracion.bverperfilterc && configuracion.bverTerceros)
                        tipos.Add(tipoCliente.Tercero);
                    break;
            }

            //compruebo cada una de las visibilidades que ya de por si modifican el comportamiento en otras opciones del sistema
            //basta con que una visibilidad sea true
            foreach (tipoCliente tipo in tipos)
            {
                tipoficherocli tfc = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, (int)tipo);
                visibilidadcli vis = Visibilidad.VisibilidadClientes.ObtenerVisibilidad(instancia, tipo, configuracion, operador, tfc);
                if (vis.verPerfil)
                    return true;
            }
            return false;
        }
        #endregion
        #endregion


        private string construirConsultaCache(int idconsulta, int idgrupo)
        {
            List<gestorbasedatos> bases = ObtenerBasesDatosPorConsulta(idconsulta, idgrupo);
            // A dedicated cache query is used only when the consulta has exactly one database and
            // that database defines one; otherwise the group's query is used.
            if (bases.Count == 1 && !string.IsNullOrEmpty(bases[0].consultaCache))
                return bases[0].consultaCache;
            grupogestor grupo = BuscarGrupo(idgrupo);
            return grupo.consultasql;
        }

        #region Cálculo de datos: Resumenes y gráficos
        #region predefinidos
        private static Dictionary<Modelo.Entidades.gestorresumen, object> CargarPredefinidos(string instancia, int numEmpresa, int idGestor, int idGrupo, int codusu, System.Data.DataTable datos)
        {
            Dictionary<Modelo.Entidades.gestorresumen, object> valorPanelResumen = new Dictionary<Modelo.Entidades.gestorresumen, object>();
            var resumenes = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerListaResumenes(instancia, idGestor, idGrupo, codusu, 0);
            foreach (var resumen in resumenes)
            {
                try
                {
                    // The table's current view filter and the summary's own WHERE are combined
                    // with AND, skipping whichever is empty.
                    var fn = string.Join(" AND ", (new string[] { datos.DefaultView.RowFilter, resumen.FiltroWhereFormateado }).Where(x => !string.IsNullOrEmpty(x)).ToArray());
                    var valor = datos.Compute(resumen.expresion, fn);
                    double valorNumerico = 0;
                    // A null or DBNull result, e.g. a sum over zero rows, is stored as 0.
                    if (valor != null && valor != System.DBNull.Value)
                        valorNumerico = Convert.ToDouble(valor);
                    valorPanelResumen.Add(resumen, valorNumerico);
                }
                catch (Exception)
                {
                    // Este continue está aquí por un motivo. Estamos cargando los campos predefinidos
                    // y hemos decidido que no se salga de la carga y éste simplemente se ignore hasta el siguiente
                    // campo a cargar.
                    continue;
                }
            }
            return valorPanelResumen;
        }
        #endregion

        #region resumen
        /// <summary>
        /// Cargamos los valores de los campos predefinidos y calculados de tipo global
        /// Los campos calculados necesitan de los campos predefinidos. Por ello,
        /// los calculados son volcados al diccionario con los recien creados 
        /// campos predefinidos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idGestor"></param>
        /// <param name="idGrupo"></param>
        /// <param name="codusu"></param>
        /// <param name="datos"></param>
        /// <returns></returns>
        public static Dictionary<string, object> CargarResumenes(string instancia, int numEmpresa, int idGestor, int idGrupo, int codusu, System.Data.DataTable datos, Operador operador = null, int? idObligatorio = null, bool soloVisiblesPanel = true)
        {
            // Predefined summaries are computed first because the calculated ones below refer to
            // them by text through the evaluator's hash.
            var valoresPredefinidos = CargarPredefinidos(instancia, numEmpresa, idGestor, idGrupo, codusu, datos);
            // Cargo los calculados de tipo global

            var conjunto = new Dictionary<string, object>();
            List<DatosIndicadores> temporal = new List<DatosIndicadores>();
            var evaluador = new EvaluadorExpresiones(instancia, numEmpresa, idGestor, idGrupo, codusu);
            evaluador.HashValores.Clear();
            // Lookups by summary text ignore case, and a repeated text makes Add throw, so that
            // summary is skipped by the catch.
            Hashtable hash = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            foreach (var key in valoresPredefinidos.Keys)
            {
                try
                {
                    // A predefined value is shown when it is the required id, when panel filtering
                    // is off, or when it is visible on the panel and for the operator; it is still
                    // registered in the hash either way so calculated summaries can use it.
                    if (!((!idObligatorio.HasValue || idObligatorio.Value != key.id) && soloVisiblesPanel && !(key.visiblePanel==1 && ObtenerVisibilidad(instancia, numEmpresa, operador, key.campoVisualizacion, codusu))))
                        temporal.Add(new Modelo.Gestor.Auxiliar.DatosIndicadores(key.ordenForm, key.texto, Modelo.Auxiliar.Metadatos.formatearValor(valoresPredefinidos[key], key.Tipo)));
                    key.DatoEvaluado = valoresPredefinidos[key];
                    hash.Add(key.texto, key);

                }
                catch
                {
                    continue;
                    // Pasamos al siguiente calculo sin haber rellenado el diccionario resumen
                    // el cual será pintado en el modal.
                }
            }
            evaluador.HashValores = hash;
            var campos = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerListaResumenes(instancia, idGestor, idGrupo, 
                codusu, 1);
            object valor;
            //recorremos los campos
            foreach (var resumen in campos)
            {
                //si está activada la opción de soloVisiblesPanel y el campo no es visible en el panel pasamos al siguiente
                if (soloVisiblesPanel && resumen.visiblePanel != 1)
                    continue;
                //inicializamos el valor y evaluamos la expresión que lo contiene
                valor = null;
                try
                {
                    //obtenemos el valor de la expresión
                    valor = evaluador.CalcularExpresion(resumen.expresion, true);
                }
                catch (Exception ex)
                {
                    // Si da error el calculo del valor de la expresión, no añadimos el campo y continuamos con el resto
                    LogManager.RecordWarning($"Error al calcular el valor de la expresión gestorResumen {resumen.id} {resumen.nombre} : {ex}");
                }
                //si el valor es distinto de null lo formateamos y lo añadimos al listado de datos a mostrar
                if (valor != null)
                    temporal.Add(new Modelo.Gestor.Auxiliar.DatosIndicadores(resumen.ordenForm, resumen.texto, Modelo.Auxiliar.Metadatos.formatearValor(valor, resumen.Tipo)));
            }
            // Summaries are ordered by ordenForm before building the result, so on a repeated
            // label the one with the lowest order wins.
            temporal = temporal.OrderBy(k => k.orden).ToList();
            foreach (var t in temporal)
            {
                if (!conjunto.ContainsKey(t.etiqueta))
                    conjunto.Add(t.etiqueta, t.valor);
            }
            return conjunto;
        }
        #endregion


        #region StaticMethods
        /// <summary>
        /// Same off-by-one mapping as in ComprobarDisponibilidadPerfil: gestor id minus one is the
        /// module value.
        /// </summary>
        public static bool esGestorHistorial(int idGestor) { return (idGestor - 1) == (int)ModulosControl.Historial; }
        public static List<int> obtenerIdsPorCadena(string cadena)
        {
            List<int> ids = new List<int>();
            if (string.IsNullOrEmpty(cadena))
                return ids;
            // Empty segments are dropped, so "|3||7|" gives [3, 7]; a non-numeric segment makes
            // int.Parse throw.
            string[] buffer = cadena.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var b in buffer)
                ids.Add(int.Parse(b));
            return ids;
        }



        /// <summary>
        /// The fiscal year is looked up once per instance and company and then reused from
        /// cacheEjercicios.
        /// </summary>
        public static string ReemplazarInstanciaEmpresa(String consulta, string instancia, int numEmpresa)
        {
            if (string.IsNullOrEmpty(consulta))
                return consulta;
            var resultado = consulta;
            if (resultado.Contains("[ejercicio]"))
            {
                var ins = instancia + "-" + numEmpresa;
                if (!cacheEjercicios.ContainsKey(ins))
                    cacheEjercicios.Add(ins, Modelo.Facturacion.Auxiliar.obtenerEjercicio(instancia, numEmpresa));
                resultado = resultado.Replace("[ejercicio]", cacheEjercicios[ins].ToString());
            }
            // [empresa] and [instancia] are always replaced, even when [ejercicio] is absent.
            return resultado.Replace("[empresa]", numEmpresa.ToString()).Replace("[instancia]", instancia);
        }
        #endregion



        #endregion

        #region Otras consultas

        #region Campos fecha
        #region IDs
        /// <summary>
        /// Fecha de realización de actividad
        /// </summary>
        private const int IDFILTRO_FECHA_REALIZACION = 2213;
        /// <summary>
        /// Fecha de actuación de actividad
        /// </summary>
        private const int IDFILTRO_FECHA_ACTUACION = 2214;
        /// <summary>
        /// Fecha de alta (factura / hora/ nota / etc.)
        /// </summary>
        private const int IDFILTRO_FECHA_ALTA = 2232;
        /// <summary>
        /// Fecha de una tarea: Fecha Tarea
        /// </summary>
        private const int IDFILTRO_FECHA_TAREA = 3703;
        /// <summary>
        /// Fecha de Cierre de tarea: tareafin
        /// </summary>
        private const int IDFILTRO_FECHA_CIERRE = 4007;
        /// <summary>
        /// Fecha de préximo seguimiento de actividad
        /// </summary>
        private const int IDFILTRO_FECHA_INICIO_PREVISTA = 4073;

        private const int IDFILTRO_FECHA_FIN_PREVISTA = 4074;
        /// <summary>
        /// Fecha de actividad realizada hoy
        /// </summary>
        private const int IDFILTRO_FECHA_SEGUIMIENTO = 4101;
        /// <summary>
        /// Fecha de actividad realizada hoy
        /// </summary>
        private const int IDFILTRO_FECHA_CREACION = 4102;
        #endregion
        #endregion
        #endregion

        const string MARCA_CAMPOS_PERFIL = "--[camposperfil]";
        const string MARCA_JOIN_PERFIL = "--[leftjoinperfil]";
        const String MARCA_CONTROL_USUARIOS = "--[controlhorario]";

        public string FiltroAdicional = "";
        private Dictionary<string, filtro> listaFiltrosPerfil = new Dictionary<string, filtro>();
        /// <summary>
        /// Filtros y su plantilla html se recalculan partiendo de los filtros por defecto.
        /// Recuperamos que la plantilla del html del perfil va a ser en todo momento la misma.
        /// Guardamos un listado con los filtros de cada operador para que no tengamos que calcularlos una y otra vez.
        /// </summary>
        private Dictionary<int, Dictionary<string, filtro>> diccionarioListaFiltroPerfil = new Dictionary<int, Dictionary<string, filtro>>();
        /// <summary>
        /// Cache de los grupos
        /// </summary>
        private Dictionary<int, grupogestor> CacheGrupos = new Dictionary<int, grupogestor>();

        Dictionary<int, List<gestorbasedatos>> CacheBaseDatosPorGrupo = new Dictionary<int, List<gestorbasedatos>>();


        Servicios.ServicioComun.ServicioComun servComun = Modelo.Factorias.Servicios.ServicioComun;
        private Servicios.ServicioPerfil.ServicioPerfil servPerfil = Modelo.Factorias.Servicios.ServicioPerfil;
        private Servicios.ServicioPerso.ServicioPerso servPerso = Modelo.Factorias.Servicios.ServicioPerso;

        public string ConstruirConsultaBase(Modelo.Entidades.consulta objConsulta, int idgrupo, int codusu, DateTime desde, DateTime hasta, bool desestimarAnnos, Modelo.Entidades.NivelFiltro nivelFiltro, List<string> camposObligatorios = null)
        {
            if (objConsulta == null)
                return "";
            var filtrosSalvados = ListarFiltrosPorTipo(objConsulta.idconsulta, idgrupo, Modelo.Entidades.TipoFiltro.Boton, nivelFiltro);
            var campoFecha = objConsulta.campoFecha;
            ConsultaFecha consFecha = new ConsultaFecha();
            var par = new object[] { desde, hasta, desestimarAnnos };
            // With mantenerFecha set, the saved consulta's own dates and year flag override the
            // ones passed in; a missing saved date keeps the caller's value.
            if (objConsulta.mantenerFecha == 1)
            {
                if (objConsulta.desde.HasValue)
                    par[0] = objConsulta.desde.Value;
                if (objConsulta.hasta.HasValue)
                    par[1] = objConsulta.hasta.Value;
                par[2] = objConsulta.desestimarAnno == 1;
            }
            string filtroFecha = "";
            // Cached gestores get no date filter here, since their dates were already applied when
            // the cache was filled.
            if (!esGestorConCache(IdTipoGestor) && !string.IsNullOrEmpty(campoFecha))
                filtroFecha = consFecha.ObtenerConsulta(par, campoFecha);
            if (camposObligatorios == null)
                camposObligatorios = new List<string>();
            // The date field is forced into the required columns so the date filter can refer to
            // it even if hidden; the caller's list is modified in place.
            if (!string.IsNullOrEmpty(campoFecha) && !camposObligatorios.Contains(campoFecha))
                camposObligatorios.Add(campoFecha);
            return ConstruirConsultaBase(objConsulta.idconsulta, idgrupo, codusu, filtroFecha,
                objConsulta.operacion, filtrosSalvados, camposObligatorios);
        }

        public string ConstruirConsultaBase(int idconsulta, int idgrupo, int codusu, string filtroFecha,
            int operacionConsulta, List<Modelo.Entidades.filtro> filtrosSalvados, List<string> camposObligatorios = null)
        {
            List<gestorbasedatos> basesDatosTodo = ObtenerBasesDatosPorConsulta(idconsulta, idgrupo);
            var resumenes = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerListaResumenes(instancia, IdTipoGestor, idgrupo, null, 0);
            List<gestorcolumna> colsFiltradas = ListarColumnas(idconsulta, idgrupo, codusu);
            gestordashboard dashb = Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarDashboard(instancia, idconsulta, idgrupo);
            var idsColumnasFijas = obtenerIdsPorCadena(dashb?.columnas);
            List<gestorcolumna> columnas = new List<gestorcolumna>();
            foreach (var col in colsFiltradas)
            {
                // A column is used only if its SQL fragment is longer than three characters and it
                // is visible, used by an active filter, required, or fixed in the dashboard.
                if (!string.IsNullOrEmpty(col.parteSql) && col.parteSql.Length > 3
                    && (col.visible || filtrosSalvados.Any(x => x.activado && string.Equals(x.campo, col.campo, StringComparison.CurrentCultureIgnoreCase)) || camposObligatorios?.Contains(col.campo) == true
                    || idsColumnasFijas.Contains(col.idcolumna)))
                {
                    columnas.Add(col);
                }
            }
            List<int> empresas = new List<int>();
            var objConsulta = BuscarConsulta(idconsulta);
            // Companies are stored as a pipe-separated list, e.g. "1|4" queries companies 1 and 4;
            // without a list only the current company is queried, and a non-numeric entry makes
            // Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(objConsulta.empresas))
            {
                String[] emp = objConsulta.empresas.Split(new char[] { '|' });
                foreach (String e in emp)
                    empresas.Add(Convert.ToInt32(e));
            }
            else
                empresas.Add(numEmpresa);
            var operacion = ObtenerOperacion(operacionConsulta);
            var ret = ConstruirConsultaBase(empresas, colsFiltradas, filtrosSalvados, basesDatosTodo, idgrupo, codusu, filtroFecha, operacion, resumenes, columnas, idsColumnasFijas, camposObligatorios);
            return ret;
        }
    }
}
