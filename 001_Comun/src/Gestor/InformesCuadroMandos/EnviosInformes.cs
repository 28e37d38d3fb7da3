/*
 * Sends scheduled dashboard reports for one instance and company, by email, as internal messages,
 * or by opening a mail composer for the user to finish. GetInstance keeps one object per
 * instance-name and company key. RealizarEnvios merges the new send intervals into the pending
 * list and takes those that are due for the company. For each one, ImprimirDocumento skips
 * intervals already recorded as sent, loads the operator and mail account, runs the dashboard
 * queries and builds an indicator workbook (plus merged dashboard images for Dashboards sends),
 * which is then mailed and recorded through MarcarEnvioComoEnviado. Per-send state lives in
 * instance fields (EnvioActual, the cached operator and user, the current query), so each step
 * reads what the previous step set. The query-manager and module-group caches are static and
 * shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using Comun.Auxiliar;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Gestor;
using Modelo.Gestor.InformesCuadroMandos;
using Modelo.MicrosoftGraph.Context;
using Modelo.Servicios.ServicioComun;
using Comun.AppContext;
using Modelo.Contexto;
using Modelo.Correo;
using Modelo.Documentos.Office;
using Modelo.Logs;
using Comun.Gestor;
using static Modelo.Auxiliar.ExportadorExcel;

namespace Comun.Gestor.InformesCuadroMandos
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Methods pass the current send through fields rather than parameters. EnvioActual,
    /// FechaEnvio, CuentaEnvioCorreo and the cached ids are overwritten on each send, so
    /// overlapping calls on the same instance would share them.
    /// </summary>
    public class EnviosInformes
    {
        /// <summary>
        /// Created in the constructor. Instance name, company, operator and configuration are all
        /// read through it, and CargarDatosEnvio switches its operator before each send.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Instanciados de Envios de informes
        /// </summary>
        private static readonly Dictionary<string, EnviosInformes> Instanciados = new Dictionary<string, EnviosInformes>();

        /// <summary>
        /// Lista de intervalos de envios de informes planificados.
        /// </summary>
        private List<IntervalosEnvio> _envios;
        /// <summary>
        /// Cutoff in days used by EliminarEnviosAntiguos. For example, a run that starts on day 10
        /// removes intervals dated before day 8.
        /// </summary>
        private const int DIASSINCRONZADOS = 2;
        private string _instancia => contexto.instancia;
        private int NumEmpresa => contexto.numEmpresa;
        private Operador operador => contexto.operador;
        private Modelo.Entidades.config configuracion => contexto.configuracion;

        /// <summary>
        /// Queried from ServicioComun on every read, unlike the private configuracion, which comes
        /// from contexto.
        /// </summary>
        public Modelo.Entidades.config Configuracion => Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(_instancia, NumEmpresa);


        #region CacheGestorConsulta
        /// <summary>
        /// Static, so shared by every instance. CacheConsulta is cleared on each GetInstance call,
        /// while CacheModuloGrupo is never cleared in this class and keeps one group per manager
        /// type for the process lifetime.
        /// </summary>
        private static readonly Dictionary<int, GestorContextoSinCache> CacheConsulta = new Dictionary<int, GestorContextoSinCache>();
        private static readonly Dictionary<int, int> CacheModuloGrupo = new Dictionary<int, int>();

        /// <summary>
        /// The user and operator are set by CargarDatosEnvio. The manager type and query are set by
        /// each loop over queries just before GestorActual or GrupoActual is read.
        /// </summary>
        private int _codusuCacheado = 0;
        private int _codOpeCacheado = 0;
        private consulta _consultaActual = null;
        private int _idTipoGestorCacheado = 0;
        private GestorContextoSinCache _gestorActual = null;
        private int _grupoActual = 0;

        /// <summary>
        /// Last operator and mail line loaded, so the mail account is only looked up again when
        /// they change. RealizarEnvios resets both to -1 so the first send of a run always loads.
        /// </summary>
        private int _codOpeAnterior = 0;
        private int _ilineaMailAnterior = 0;

        /// <summary>
        /// Keyed only by manager type. The entry is built with whatever _codusuCacheado is current
        /// the first time that type is seen, and later reads with another user reuse that same
        /// entry until GetInstance clears the cache.
        /// </summary>
        public GestorContextoSinCache GestorActual
        {
            get
            {
                if (CacheConsulta.ContainsKey(_idTipoGestorCacheado))
                    _gestorActual = CacheConsulta[_idTipoGestorCacheado];
                else
                    _gestorActual = CacheConsulta[_idTipoGestorCacheado] =
                        new GestorContextoSinCache(contexto, _idTipoGestorCacheado, _codusuCacheado);

                return _gestorActual;
            }
        }

        /// <summary>
        /// Uses the current query's own group when it is positive. Otherwise it falls back to the
        /// module's group, fetched once per manager type. For example, a query with idgrupo null or
        /// 0 gets the group of its module.
        /// </summary>
        private int GrupoActual
        {
            get
            {
                if (_consultaActual?.idgrupo != null && _consultaActual.idgrupo > 0)
                    _grupoActual = _consultaActual.idgrupo.Value;
                else
                {
                    if (!CacheModuloGrupo.ContainsKey(_idTipoGestorCacheado))
                        CacheModuloGrupo[_idTipoGestorCacheado] = ServicioGestorConsultas.BuscarGrupoDeModulo(_instancia, _idTipoGestorCacheado).idgrupo;
                    _grupoActual = CacheModuloGrupo[_idTipoGestorCacheado];
                }

                return _grupoActual;
            }
        }

        /// <summary>
        /// Indica si enviara de forma automatica el resultado de los informes programados.
        /// En caso de que sea de forma manual, se abre un correo para que el usuario modificque su contenido o servidores de correos.
        /// </summary>
        private bool EnviarAutomaticamente { get; set; } = true;

        #endregion
        /// <summary>
        /// Decides what to reload from the current interval. If an internal-message operator is
        /// set, it loads that operator's user and operator but no mail account. Otherwise it
        /// reloads user, operator and account when the mail operator changed, only the account when
        /// just the mail line changed, and nothing when both match the previous send.
        /// </summary>
        public void CargarDatosEnvio()
        {
            if (EnvioActual.IdcodopeMenInt != null)
            {
                // The sub-user code found here is what the query and dashboard calls later receive
                // as _codusuCacheado.
                _codusuCacheado = Modelo.Factorias.Servicios.ServicioOperador.GetCodSubusuOperador(_instancia,
                    Convert.ToInt32(EnvioActual.IdcodopeMenInt),
                    NumEmpresa);
                _codOpeAnterior =
                _codOpeCacheado = Convert.ToInt32(EnvioActual.IdcodopeMenInt);
                // Switches the context operator so later reads of operador and calls that take
                // contexto act as this operator.
                contexto.CambiarOperadorPorCodOpe(_codOpeCacheado);
                // Buscamos el operador
            }
            else if (EnvioActual.IcodopeMail != _codOpeAnterior)
            {
                _codusuCacheado = Modelo.Factorias.Servicios.ServicioOperador.GetCodSubusuOperador(_instancia,
                    Convert.ToInt32(EnvioActual.IcodopeMail),
                    NumEmpresa);

                _codOpeAnterior =
                _codOpeCacheado = Convert.ToInt32(EnvioActual.IcodopeMail);
                _ilineaMailAnterior = Convert.ToInt32(EnvioActual.IlineaMail);

                contexto.CambiarOperadorPorCodOpe(_codOpeCacheado);
                // Buscamos el operador

                CuentaEnvioCorreo =
                    Modelo.Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(_instancia, Convert.ToInt32(EnvioActual.IcodopeMail),
                    Convert.ToInt32(EnvioActual.IlineaMail));

            }
            else if (EnvioActual.IlineaMail != _ilineaMailAnterior)
            {
                _ilineaMailAnterior = Convert.ToInt32(EnvioActual.IlineaMail);

                CuentaEnvioCorreo =
                    Modelo.Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(_instancia, Convert.ToInt32(EnvioActual.IcodopeMail),
                    Convert.ToInt32(EnvioActual.IlineaMail));
            }
        }



        /// <summary>
        /// Realiza la carga de los datos de todas las consultas del cuadro de mandos específicado y devuelve un diccionario.
        /// La clave representa el id de la consulta y el valor el resultado de la consulta.
        /// </summary>
        /// <param name="consultas">Lista de consultas del cuadro de mandos</param>
        /// <returns>Diccionario con el resultado de las consultas</returns>
        private Dictionary<int, DataTable> CargarDatosConsultas(List<consulta> consultas)
        {
            // Keyed by idconsulta. Dictionary.Add throws on a repeated id, so the list must not
            // contain the same query twice.
            var resultadosConsultas = new Dictionary<int, DataTable>();
            foreach (var consulta in consultas)
            {
                // These two fields must be set before GestorActual and GrupoActual are read below,
                // since both are computed from them.
                _idTipoGestorCacheado = consulta.idtipogestor;
                _consultaActual = consulta;

                // A missing flag counts as false.
                var mantenerFecha = Convert.ToBoolean(consulta.mantenerFecha ?? false);
                DateTime fechadesde;
                DateTime fechahasta;
                // A missing period becomes value 0 and missing bounds become today. The helper
                // turns the period and bounds into the actual date range through the two out
                // parameters.
                GestorContextoSinCache.ObtenerFechasPeriodicidad((consulta.TipoPeriodo)(consulta.periodo ?? 0),
                    consulta.desde ?? DateTime.Today, consulta.hasta ?? DateTime.Today, out fechadesde,
                    out fechahasta);

                // GrupoActual is evaluated here, after _consultaActual was set, so it reflects
                // this query.
                var resultado = GestorActual.CargarDatos(consulta, GrupoActual, _codusuCacheado, fechadesde, fechahasta,
                    mantenerFecha);

                // A query that throws ends the whole loop; ImprimirDocumento catches that and
                // treats the send as failed.
                resultadosConsultas.Add(consulta.idconsulta, resultado);
            }
            return resultadosConsultas;
        }

        /// <summary>
        /// CuentaEnvioCorreo is set by CargarDatosEnvio, EnvioActual by ImprimirDocumento, and
        /// FechaEnvio by RealizarEnvios right after printing. The sending and recording methods all
        /// read these three.
        /// </summary>
        private cuencorreo CuentaEnvioCorreo { get; set; }
        private IntervalosEnvio EnvioActual { get; set; }
        private DateTime FechaEnvio { get; set; }

        private expedien _expedienteCM;

        /// <summary>
        /// Expediente de Cuadro de Mandos
        /// </summary>
        public expedien ExpedienteCM
        {
            get
            {
                // Loaded on first read and then kept. The setter can replace it.
                return _expedienteCM ?? (_expedienteCM = GestorCuadros.ObtenerExpedienteCuadroMandos(_instancia, NumEmpresa));
            }
            set
            {
                _expedienteCM = value;
            }
        }

        /// <summary>
        /// Constructor privado.
        /// </summary>
        private EnviosInformes(string instancia, int numEmpresa, List<Modelo.Gestor.InformesCuadroMandos.IntervalosEnvio> envios)
        {
            contexto = new Modelo.Contexto.ContextoUsu(instancia, numEmpresa);
            _envios = envios;
        }
        /// <summary>
        /// The key joins the instance name with the company number, and a null name counts as
        /// empty. The envios list is used only when the key is first created; later calls return
        /// the existing object with its own list and ignore the argument.
        /// </summary>
        public static EnviosInformes GetInstance(string instancia, int numEmpresa, List<Modelo.Gestor.InformesCuadroMandos.IntervalosEnvio> envios)
        {
            // Clearing the static cache here affects every instance, not only the one returned.
            CacheConsulta.Clear();
            if (instancia == null) instancia = "";
            String instanciaEquiv = String.Format("{0}{1}", instancia, numEmpresa);
            if (!Instanciados.ContainsKey(instanciaEquiv))
                Instanciados[instanciaEquiv] = new EnviosInformes(instancia, numEmpresa, envios);
            return Instanciados[instanciaEquiv];
        }

        /// <summary>
        /// Sincroniza, añade a la lista único intervalos de envios más recientes.
        /// </summary>
        /// <param name="nuevosEnvios"></param>
        private void SincronizarNuevosEnvios(List<IntervalosEnvio> nuevosEnvios)
        {
            // The new list holds all of nuevosEnvios first, then only the old intervals dated
            // before today. Old intervals for today or later are dropped in favour of the new
            // ones. No duplicate check is made between the two parts.
            var envios = new List<IntervalosEnvio>();
            envios.AddRange(nuevosEnvios);
            envios.AddRange(_envios.Where(item => item.FechaEnvio < DateTime.Today));
            _envios = envios;
        }

        /// <summary>
        /// Elimina de la lista los informes que datan de hace mas de DIASSINCRONZADOS días.
        /// </summary>
        /// <param name="dia">Día en el que se empieza la eliminación</param>
        private void EliminarEnviosAntiguos(DateTime dia)
        {
            // Removes everything dated before the given day minus DIASSINCRONZADOS days.
            _envios.RemoveAll(informes => informes.FechaEnvio < dia.AddDays(-DIASSINCRONZADOS));
        }

        /// <summary>
        /// Realiza los envios de los informes de cuadro de mandos.
        /// </summary>
        /// <param name="nuevosEnvios">Nuevos envios a considerar</param>
        public async Task<bool> RealizarEnvios(List<IntervalosEnvio> nuevosEnvios, bool enviarAutomaticamente = true, int nEjecucion = 0)
        {

            EnviarAutomaticamente = enviarAutomaticamente;
            bool envioCorrecto = true;
            // Forces CargarDatosEnvio to take its operator branch on the first interval of this
            // run.
            _codOpeAnterior = _ilineaMailAnterior = -1;

            // Captured before the loop so pruning uses the day the run started, even if the run
            // passes midnight.
            var fecha = DateTime.Today;
            SincronizarNuevosEnvios(nuevosEnvios);

            // Due means scheduled before this moment and belonging to this company. Intervals of
            // other companies stay in the list untouched.
            List<IntervalosEnvio> listaEnviadosActual = _envios.Where(item => item.FechaEnvio < DateTime.Now && item.NumEmpresa == NumEmpresa).ToList();
            foreach (IntervalosEnvio envio in listaEnviadosActual)
            {
                if (nEjecucion > 0) LogManager.RecordMessage($"CM {nEjecucion} Inicio Envío: {envio.IdInforme}", LogManager.MessageType.Debug);
                bool errores;
                string ruta;
                try
                {
                    // A false result means the interval was already sent or has no queries, and it
                    // is skipped. Query or document failures return true with errores set, so the
                    // send still goes ahead.
                    if (!ImprimirDocumento(envio, out ruta, false, out errores))
                    {
                        if (nEjecucion > 0) LogManager.RecordMessage($"CM {nEjecucion} Fin Envío: {envio.IdInforme} (!ImprimirDocumento, errores: {errores})", LogManager.MessageType.Debug);
                        continue;
                    }
                }
                catch (Exception e)
                {
                    ruta = "";
                    errores = true;
                    LogManager.RecordError($"Error al enviar el informe {envio.IdInforme}: {e}");
                }
                // Used as the message date and stored as fechaEnvioMensaje when the send is
                // recorded.
                FechaEnvio = DateTime.Now;
                if (EnviarAutomaticamente)
                {
                    if (envio.MedioEnvio == MedioEnvio.Correo)
                    {
                        // An id below 1 makes the whole run report false, but the loop goes on.
                        // GenerarCorreo also returns the id of a mail stored in the error folder
                        // after a failed send, and that id is recorded here too.
                        int idmail = await GenerarCorreo(ruta, errores).ConfigureAwait(false);

                        if (idmail < 1)
                            envioCorrecto = false;
                        else
                        {
                            this.MarcarEnvioComoEnviado(idmail);
                        }
                    }
                    else
                    {
                        // The result is ignored here and envioCorrecto is unaffected;
                        // GenerarMensajeInterno records each successful recipient itself.
                        await GenerarMensajeInterno(ruta, errores, NumEmpresa, envio.DestinatarioCorreo).ConfigureAwait(false);
                    }
                }
                else
                {
                    // Manual mode only opens the composer, and nothing is recorded as sent.
                    AbrirCorreo(ruta, EnvioActual.TipoDocumento);
                }
                if (nEjecucion > 0) LogManager.RecordMessage($"CM Fin Envío: {envio.IdInforme}", LogManager.MessageType.Debug);
            }
            EliminarEnviosAntiguos(fecha);
            return envioCorrecto;
        }

        /// <summary>
        /// Imprime y devuelve la ruta del documento generado.
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public bool ImprimirDocumento(IntervalosEnvio envio, out string rutaDocumento, bool ficheroRenombrado, out bool hayErrores)
        {
            rutaDocumento = "";
            // Must be set first, because the already-sent check and CargarDatosEnvio both read
            // EnvioActual.
            EnvioActual = envio;
            hayErrores = false;
            // Checks by report id and scheduled date, the same pair MarcarEnvioComoEnviado stores.
            if (EnvioActualEstaRealizado())
                return false;

            // Must run before the queries, which use the user it caches.
            CargarDatosEnvio();

            List<consulta> consultas;
            // Para que desde el ejecutable de AplWin se pueda enviar directamente un informe (sino coge los predefinidos del gestor)
            if (envio.Consultas != null && envio.Consultas.Count > 0)
                consultas = envio.Consultas;
            else
                consultas = GestorCuadros.ObtenerConsultasCuadroMandos(_instancia, EnvioActual.Idgestorcuadro);
            // Returns false so the caller skips the interval without sending.
            if (consultas.Count == 0)
                return false;

            Dictionary<int, DataTable> DatosConsultas = null;
            try
            {
                DatosConsultas = CargarDatosConsultas(consultas);
            }
            catch (Exception e)
            {
                hayErrores = true;
                LogManager.RecordError($"Error al cargar las consultas del informe => {EnvioActual.IdInforme}, {EnvioActual.Asunto}: {e}");
                // Returns true with an empty path and hayErrores set, so the caller still sends,
                // with the error flag.
                return true;
            }

            // Informe exports the indicator table straight to the requested document type.
            // Dashboards builds the indicator table as Excel plus a dashboard workbook, merges
            // them and then exports the result. Any other value throws, which RealizarEnvios
            // catches.
            switch (envio.TipoEnvio)
            {
                case TipoEnvio.Informe:

                    try
                    {
                        rutaDocumento = GenerarInformeCuadroMandos(DatosConsultas, consultas, EnvioActual.TipoDocumento);
                    }
                    catch (Exception e)
                    {
                        hayErrores = true;
                        LogManager.RecordError($"Error al generar el informe del cuadro de mandos {EnvioActual.IdInforme}, {EnvioActual.Asunto}: {e}");
                        return true;
                    }
                    break;
                case TipoEnvio.Dashboards:
                    var listaDocumentos = new List<string>();
                    try
                    {
                        // Forced to Excel so its sheets can be merged with the dashboard workbook
                        // below.
                        listaDocumentos.Add(GenerarInformeCuadroMandos(DatosConsultas, consultas, TipoEnvioDocumento.Excel, true));
                    }
                    catch (Exception e)
                    {
                        hayErrores = true;
                        LogManager.RecordError($"Error al generar informe del dashboard {EnvioActual.IdInforme}, {EnvioActual.Asunto}: {e}");
                        return true;
                    }
                    try
                    {
                        listaDocumentos.Add(GenerarInformes(DatosConsultas, consultas));
                    }
                    catch (Exception e)
                    {
                        hayErrores = true;
                        LogManager.RecordError($"Error al generar el dashboard del dashboard {EnvioActual.IdInforme}, {EnvioActual.Asunto}: {e}");
                        return true;
                    }
                    try
                    {
                        // UnificarInformes deletes both source files, so only the merged workbook
                        // remains before export.
                        rutaDocumento = UnificarInformes(listaDocumentos);
                        rutaDocumento = GestorCuadros.ExportarInforme(rutaDocumento, EnvioActual.TipoDocumento, envio.TipoEnvio, true);
                    }
                    catch (Exception e)
                    {
                        hayErrores = true;
                        LogManager.RecordError($"Error al unificar el informe y dashboard del {EnvioActual.IdInforme}, {EnvioActual.Asunto}: {e}");
                        return true;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // RealizarEnvios passes false, so scheduled sends keep the generated name; AbrirCorreo
            // renames on its own.
            if (ficheroRenombrado)
                rutaDocumento = RenombrarFichero(EnvioActual.TipoDocumento, rutaDocumento);

            return true;
        }

        /// <summary>
        /// Lanza las consulta y exporta los dashboard a formato imagen.
        /// </summary>
        /// <param name="DatosConsultas">Diccionario de datos de cada una de la consultas</param>
        /// <param name="consultasEnvio">Consultas a exportar</param>
        /// <returns>Devuelve la ruta del documento con los dashboard exportados</returns>
        private string GenerarInformes(Dictionary<int, DataTable> DatosConsultas, List<consulta> consultasEnvio)
        {
            // Keyed by a new GestorDashboard each time, so queries with the same name still get
            // separate entries.
            var DashConsultas = new Dictionary<GestorDashboard, string>();

            foreach (consulta consulta in consultasEnvio)
            {
                _idTipoGestorCacheado = consulta.idtipogestor;
                _consultaActual = consulta;
                // Throws if the query is missing from DatosConsultas. CargarDatosConsultas fills
                // one entry per query of the same list, so both lists must match.
                var datosConsulta = DatosConsultas[consulta.idconsulta];

                var gestorDash = new GestorDashboard();
                // Initialisation has to come before CargarDatos. The group is read after
                // _consultaActual was set above.
                gestorDash.InicializarDashboard(contexto, _idTipoGestorCacheado, GrupoActual, _codusuCacheado, consulta.idconsulta);

                // Feeds the already-loaded table, so the dashboard does not query again.
                gestorDash.CargarDatos(datosConsulta, null, false, false);

                DashConsultas.Add(gestorDash, consulta.nombre);
            }

            return GestorDashboard.ImprimirDashboardUnificado(DashConsultas);
        }

        /// <summary>
        /// Crea un informe si se le pasan parametros específicos para el informe de cuadro de mandos.
        /// </summary>
        /// <param name="DatosConsultas">Diccionario de resultados de las consultas</param>
        /// <param name="consultas">Consultas del informe</param>
        /// <param name="tipoDocumento">Tipo de exportación del documento</param>
        /// <returns>Devuelve la ruta de guardado del informe generado</returns>
        private string GenerarInformeCuadroMandos(Dictionary<int, DataTable> DatosConsultas, List<consulta> consultas, TipoEnvioDocumento tipoDocumento, bool esInformeUnificado = false)
        {
            // Fills indicator values directly on each consulta object and flags it. Those values
            // then appear as columns when the list is turned into a table below.
            foreach (var consulta in consultas)
            {
                _idTipoGestorCacheado = consulta.idtipogestor;
                _consultaActual = consulta;

                var datosConsulta = DatosConsultas[consulta.idconsulta];

                GestorCuadros.CargarValoresIndicadores(_instancia, NumEmpresa, _codusuCacheado, operador, GrupoActual, consulta, datosConsulta);
                consulta.IndicadoresCargados = true;
            }

            string ruta;
            // Failure becomes an exception, which ImprimirDocumento catches and logs.
            if (!ExportadorExcel.Exportar(consultas.ToDataTable(), GetColumnasExportacion(consultas), out ruta, true))
                throw new Exception("No se ha podido generar el Excel");

            // Converts the Excel file into the requested document type and returns the new path.
            var archivoInformeCM = GestorCuadros.ExportarInforme(ruta, tipoDocumento, TipoEnvio.Informe, esInformeUnificado);

            return archivoInformeCM;
        }

        /// <summary>
        /// Unifica todos los documentos de una lista en uno.
        /// </summary>
        /// <param name="listaDocumentos"></param>
        /// <returns></returns>
        private string UnificarInformes(List<string> listaDocumentos)
        {
            // The target path is the temp file name with .tmp replaced by .xlsx.
            // MergeDocumentsSheets writes the combined sheets there.
            string destfile = Path.GetTempFileName();

            destfile = destfile.Replace(".tmp", ".xlsx");

            ExcelAux.MergeDocumentsSheets(destfile, listaDocumentos);

            // The source documents are deleted after merging, so callers must not use their paths
            // afterwards.
            foreach (var doc in listaDocumentos)
            {
                if (File.Exists(doc))
                    File.Delete(doc);
            }

            return destfile;
        }

        /// <summary>
        /// Obtiene las columnas de exportación a Excel del informe de cuadros de manros.
        /// </summary>
        /// <returns></returns>
        private List<Columna> GetColumnasExportacion(List<consulta> consultas)
        {
            // Layout: the name column, then one column per indicator from 1 to
            // NUM_INDICADORES_MODULO, then the period. For example, with 3 indicators there would
            // be 5 columns. IndexOf returns -1 for a column the table lacks.
            var columnas = new List<Columna>();

            // Built from the same list with the same conversion as the exported table, so the
            // column indices line up with it.
            var tablaConsultas = consultas.ToDataTable();

            columnas.Add(new Columna { indice = tablaConsultas.Columns.IndexOf("nombre"), ancho = AnchoColumnaPorDefecto, cabecera = "Nombre Indicador de  Empresa (OKR)" });

            for (int i = 1; i <= GestorCuadros.NUM_INDICADORES_MODULO; i++)
                columnas.Add(new Columna { indice = tablaConsultas.Columns.IndexOf($"ValorTextoIndicador{i}"), ancho = AnchoColumnaPorDefecto, cabecera = $"Indicador {i}" });

            columnas.Add(new Columna { indice = tablaConsultas.Columns.IndexOf("Periodicidad"), ancho = AnchoColumnaPorDefecto, cabecera = "Periodo" });

            return columnas;
        }

        /// <summary>
        /// Genera un correo con los parametros correspondientes.
        /// </summary>
        /// <param name="rutaArchivo">Ruta del archivo a enviar</param>
        /// <param name="error"></param>
        /// <returns></returns>
        private async Task<int> GenerarCorreo(string rutaArchivo, bool error)
        {

            // Sends through the account loaded by CargarDatosEnvio, which loads one only in its
            // mail-operator branches.
            var envio = new EnvioCorreos(CuentaEnvioCorreo);
            Modelo.Entidades.mail mail = new Modelo.Entidades.mail
            {
                remitente = CuentaEnvioCorreo.CuentaMail,
                asunto = EnvioActual.Asunto,
                destinatario = Comun.Auxiliar.AuxCorreos.ReemplazarGrupoPorCorreo(EnvioActual.DestinatarioCorreo, _instancia, CuentaEnvioCorreo.iCodOpe),
                fecha = FechaEnvio,
                html = 1,
                Node = MailNodes.ENVIADOS,
                operador = EnvioActual.IcodopeMail,
                fechadescarga = FechaEnvio,
                tipo = (int)Modelo.Servicios.ServicioComun.Constantes.BuzonCorreoPorDefecto.Mensajes_Propios,
                origen = 0,
                texto = "",
                leido = -1
            };

            // When the document is not an attachment, its contents become the HTML body.
            if (!EnvioActual.EsAdjunto && File.Exists(rutaArchivo))
                mail.texto = File.ReadAllText(rutaArchivo);

            List<adjuntoCorreo> lista;
            // Reads the document into memory as the only visible attachment. adjuntos is a 0/1
            // flag here.
            if (EnvioActual.EsAdjunto && File.Exists(rutaArchivo))
            {
                lista = CargarAdjuntosCorreo(rutaArchivo);
                mail.adjuntos = lista.Count > 0 ? 1 : 0;
            }
            else
                lista = new List<adjuntoCorreo>();

            List<string> imagenes = new List<string>();
            // Pulls embedded images out of the body into the list. They are added as hidden inline
            // attachments, each with a fresh ContentID.
            mail.texto = Html.ExtraerImagenes(mail.texto, imagenes);
            if (imagenes.Count > 0)
                lista.AddRange(imagenes.Select(x => new adjuntoCorreo() { nombre = x, oculto = true, ContentID = Guid.NewGuid().ToString() }));

            // Creates a completed action on the dashboard expedient and links the mail to it. On
            // failure it returns null and the mail is sent unlinked.
            var actuacion = CrearActuacionCorreo();
            if (actuacion != null)
            {
                mail.dcto = actuacion.inumexp;
                mail.ano = actuacion.iyear;
                mail.fechaseg = actuacion.dfechaact;
                mail.lineaseg = actuacion.linea;
            }
            // Both flags are evaluated (non-short-circuit &). On a failed report this prefixes the
            // subject and adds a blind copy.
            if (ObtenerConfiguracion.WelleToCRM & error)
            {
                mail.asunto = $"[ERROR] {EnvioActual.Asunto}";
                mail.cco = "alerta@soporte.example";
            }
            int mailEnviado;

            try
            {
                //Nos aseguramos que todos los ficheros que enviamos estan en local antes de mandarlos.
                var listaForzarLocal = lista.Select(x => new adjuntoCorreo() { nombre = "LOCAL::" + x.nombre, oculto = x.oculto, ContentID = x.ContentID }).ToList();
                await envio.enviarCorreo(mail,listaForzarLocal).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // A failed send is stored unread in the error folder and its id returned, skipping
                // the link to the action.
                mail.Node = MailNodes.ERRORES;
                mail.leido = 0;
                LogManager.RecordWarning($"Error al enviar el correo, se guarda para enviar: {e}");
                mailEnviado = await Modelo.Factorias.Servicios.ServicioCorreo.crearMensaje(_instancia, mail, lista, AppContext.AppContext.GraphContext).ConfigureAwait(false);
                return mailEnviado;
            }

            // Stored in the sent folder after a successful send. It is linked to the action only
            // when both the id and the action exist.
            mailEnviado = await Modelo.Factorias.Servicios.ServicioCorreo.crearMensaje(_instancia, mail, lista, AppContext.AppContext.GraphContext).ConfigureAwait(false);

            if (mailEnviado > 0 && actuacion != null)
                Modelo.Factorias.Servicios.ServicioCorreo.asociarMensajeAActuacion(_instancia, NumEmpresa, mailEnviado, (short)Tablas.TABLA_DOCUMENTOS, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea);
            return mailEnviado;
        }

        /// <summary>
        /// Genera un mensaje interno con los parametros correspondientes
        /// </summary>
        /// <param name="rutaArchivo">Ruta del archivo a enviar</param>
        /// <param name="error"></param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="destinatarios"></param>
        /// <returns></returns>
        private async Task<int> GenerarMensajeInterno(string rutaArchivo, bool error, int numEmpresa, string destinatarios)
        {
            // Sends one copy to each recipient and returns the result for the last one. A -1 or an
            // exception means stored for later sending.
            int mailEnviado = 0;
            var servOpe = new Modelo.Servicios.ServicioOperador.ServicioOperador();
            var usuarios = new List<int>();

            // Recipients are split on ';' with empty entries kept. For example, "3;7" gives two
            // sends.
            string[] partes = destinatarios.Split(new char[] { ';' });

            // The sender is the internal-message operator of the interval, not the mail operator.
            Operador ope = servOpe.buscarOperador(_instancia, Convert.ToInt32(EnvioActual.IdcodopeMenInt));
            Modelo.Entidades.mail mail = new Modelo.Entidades.mail
            {
                id = -1,
                asunto = EnvioActual.Asunto,
                remitente = ope.Operador1,
                destinatario = destinatarios,
                fecha = FechaEnvio,
                html = 1,
                Node = MailNodes.ENVIADOS,
                operador = EnvioActual.IdcodopeMenInt,
                fechadescarga = FechaEnvio,
                tipo = (int)Modelo.Servicios.ServicioComun.Constantes.BuzonCorreoPorDefecto.Mensajes_Propios,
                origen = (int)Modelo.Entradas_Salidas.TipoCorreo.Mensaje_Interno,
                texto = "",
                leido = -1
            };

            if (!EnvioActual.EsAdjunto && File.Exists(rutaArchivo))
                mail.texto = File.ReadAllText(rutaArchivo);

            List<adjuntoCorreo> lista = null;
            if (EnvioActual.EsAdjunto && File.Exists(rutaArchivo))
            {
                lista = CargarAdjuntosCorreo(rutaArchivo);
                mail.adjuntos = lista.Count;
            }

            // Stores the sender's copy in the sent folder first; id -1 makes guardarEmail create
            // it. The error prefix below is applied afterwards, so only recipients' copies carry
            // it.
            await guardarEmail(mail, MailNodes.ENVIADOS, lista, false);

            if (ObtenerConfiguracion.WelleToCRM & error)
            {
                mail.asunto = $"[ERROR] {EnvioActual.Asunto}";
            }
            try
            {
                for (int i = 0; i < partes.Length; i++)
                {
                    // Reset for each recipient so each one gets a new unread message in the new
                    // folder.
                    mail.id = -1;
                    mail.leido = 0;
                    mail.Node = MailNodes.NUEVOS;
                    mailEnviado = await EnvioCorreos.EnviarCorreoInterno(_instancia, numEmpresa, mail, lista, partes[i], Configuracion, Convert.ToInt32(EnvioActual.IdcodopeMenInt), AppContext.AppContext.GraphContext);
                    // A -1 result stores that copy in the error folder. Every other result is
                    // recorded as sent, so one interval can leave one record per recipient.
                    if (mailEnviado == -1)
                    {
                        mail.Node = MailNodes.ERRORES;
                        mail.leido = 0;
                        LogManager.RecordWarning($"Error al enviar el mensaje interno, se guarda para enviar");
                        mailEnviado = await Modelo.Factorias.Servicios.ServicioCorreo.crearMensaje(_instancia, mail, lista);
                    }
                    else
                    {
                        this.MarcarEnvioComoEnviado(mailEnviado);
                    }
                }
            }
            catch (Exception e)
            {
                mail.Node = MailNodes.ERRORES;
                mail.leido = 0;
                LogManager.RecordWarning($"Error al enviar el mensaje interno, se guarda para enviar: {e}");
                mailEnviado = await Modelo.Factorias.Servicios.ServicioCorreo.crearMensaje(_instancia, mail, lista);
                return mailEnviado;
            }

            return mailEnviado;
        }

        /// <summary>
        /// Crea los archivos adjuntos para el correo.
        /// </summary>
        /// <param name="rutaArchivo">Ruta del documento a adjuntar</param>
        /// <returns></returns>
        private List<adjuntoCorreo> CargarAdjuntosCorreo(string rutaArchivo)
        {
            // Only Excel documents get .xlsx. Every other type is named .pdf. The file name is the
            // subject plus that extension.
            var extensionesPosibles = ".pdf";
            if (EnvioActual.TipoDocumento == TipoEnvioDocumento.Excel)
                extensionesPosibles = ".xlsx";

            var lista = new List<adjuntoCorreo>
            {
                new adjuntoCorreo {contenido = FileToByteArray(rutaArchivo), nombre = EnvioActual.Asunto + extensionesPosibles, oculto = false}
            };
            return lista;
        }

        /// <summary>
        /// Convierte un archivo a un array de bytes.
        /// </summary>
        /// <param name="fileName">Ruta del archivo que se quiere convertir</param>
        private byte[] FileToByteArray(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var br = new BinaryReader(fs))
            {
                // The whole file is read into memory, with its length cast to int.
                var numBytes = new FileInfo(fileName).Length;
                var bytes = br.ReadBytes((int)numBytes);
                return bytes;
            }
        }

        /// <summary>
        /// Busca la aplicación para abrir el correo, con el documento para modificarlo si es necesario y enviarlo.
        /// </summary>
        /// <param name="rutaArchivo">Ruta del archivo a enviar</param>
        /// <param name="tipo">Extensión del archivo</param>
        private void AbrirCorreo(string rutaArchivo, TipoEnvioDocumento tipo)
        {
            // Renames the file to the subject first so the composer shows a readable name. HTML
            // uses an overload taking the company from AppContext; other types pass this
            // instance's company and the file as a list.
            if (rutaArchivo != null)
            {
                var ruta = RenombrarFichero(tipo, rutaArchivo);

                if (tipo == TipoEnvioDocumento.Html)
                    EnviarDatos.EnviarCorreo(AppContext.AppContext.numEmpresa, AppContext.AppContext.operador, ExpedienteCM.inumexp, ExpedienteCM.iyear, -1, "", EnvioActual.Asunto, "", -1, null, -1, -1, -1, ruta, -1, null);
                else
                    EnviarDatos.EnviarCorreo(NumEmpresa, AppContext.AppContext.operador, ExpedienteCM.inumexp, ExpedienteCM.iyear, "", EnvioActual.Asunto, new List<string> { ruta }, -1, null, -1, -1);
            }
        }

        /// <summary>
        /// Renombra un fichero para ser usado en el envio.
        /// </summary>
        /// <param name="tipo">Tipo de documento</param>
        /// <param name="rutaArchivo">Ruta del archivo que se quiere renombrar</param>
        private string RenombrarFichero(TipoEnvioDocumento tipo, string rutaArchivo)
        {
            // Keeps the directory and builds subject plus extension for the type.
            // CalcularNombreFicheroLibre picks another name if that one is taken, then the file is
            // moved.
            var directorio = Path.GetDirectoryName(rutaArchivo);
            var extension = tipo == TipoEnvioDocumento.Html ? ".html" : tipo == TipoEnvioDocumento.Excel ? ".xlsx" : ".pdf";
            var nombre = EnvioActual.Asunto + extension;
            string rutaPath = Ficheros.PathCombine(directorio, nombre, true);
            rutaPath = Ficheros.CalcularNombreFicheroLibre(rutaPath);
            Ficheros.renombrarFichero(rutaArchivo, rutaPath);
            return rutaPath;
        }

        private async Task<mail> guardarEmail(mail mensaje, int Node, List<adjuntoCorreo> lista, bool comprobarTamañoAdjuntos)
        {
            // Overwrites date and origin. The message is created only when its id is -1, and the
            // new id is written back into it.
            mensaje.fecha = DateTime.Now;
            mensaje.origen = (int)Modelo.Entradas_Salidas.TipoCorreo.Mensaje_Interno;
            int id = -1;

            if (mensaje.id == -1)
            {
                var servCorreos = new Modelo.Servicios.ServicioCorreo.ServicioCorreo();
                id = await servCorreos.crearMensaje(_instancia, mensaje, lista);
                mensaje.id = id;
            }
            return mensaje;
        }

        /// <summary>
        /// Al enviar correctamente el envio, se guarda para que no se vuelva enviar.
        /// </summary>
        private void MarcarEnvioComoEnviado(int idMail)
        {
            // Stores the report id with its scheduled date, which is exactly what
            // EnvioActualEstaRealizado checks, so the interval is not sent again.
            Modelo.Entidades.Generic.gestorcuadroinformesEnvios informe = new Modelo.Entidades.Generic.gestorcuadroinformesEnvios
            {
                fechaEnvioProgramado = EnvioActual.FechaEnvio,
                fechaEnvioMensaje = FechaEnvio,
                idmail = idMail,
                idInforme = EnvioActual.IdInforme
            };
            ServicioGestorConsultas.CrearGestorcuadroinformesenvios(_instancia, informe);
        }

        /// <summary>
        /// Comprueba si el informe que se quiere enviar ya se ha realizado.
        /// </summary>
        /// <returns>True si fue realizado, false en caso contrario</returns>
        private bool EnvioActualEstaRealizado()
        {
            return ServicioGestorConsultas.HayEnviosEnFecha(_instancia, EnvioActual.IdInforme, EnvioActual.FechaEnvio);
        }

        /// <summary>
        /// Crea una actuación para el expediente nuevo cuadro de mandos
        /// </summary>
        /// <returns></returns>
        private segexp CrearActuacionCorreo()
        {
            // The action goes on the dashboard expedient dated today, marked done, with type and
            // subject prefix taken from configuration and assigned to the mail operator's user.
            config cfg = Configuracion;
            int codsubu = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuOperador(_instancia, Convert.ToInt32(EnvioActual.IcodopeMail),
                NumEmpresa);
            segexp actuacion = new segexp();
            string tipoenviados = cfg.tipoenviados;
            string sprefenviados = cfg.prefijoenviados;

            actuacion.inumexp = ExpedienteCM.inumexp;
            actuacion.iyear = ExpedienteCM.iyear;
            actuacion.dfechaact = DateTime.Today;
            actuacion.dfechanotificacion = DateTime.Today;

            actuacion.tipoactu = tipoenviados;
            actuacion.sactuacion = $"{sprefenviados}{EnvioActual.Asunto}";
            actuacion.subusu = codsubu;
            actuacion.acturealizada = 1;
            actuacion.fecharealizacion = DateTime.Today;
            try
            {
                // The service assigns the action line. Any failure is logged and reported as null,
                // so the mail is still sent.
                actuacion.linea = ServicioHistorial.crearActuacionExpediente(_instancia, NumEmpresa, actuacion);
            }
            catch (Exception e)
            {
                LogManager.RecordError($"No se pudo crear la actuación del expediente de Cuadro de mandos{e.ToString()}");
                return null;
            }

            return actuacion;
        }
    }
}
