/*
 * Manages saved user configurations for one instance and company: it lists, saves, clones,
 * deletes, assigns and restores local configurations, and fetches recommended ones from a remote
 * API. Writes go through OperacionGuardado, OperacionRestauracion and OperacionEliminacion, while
 * reads go through two lazily filled dictionaries keyed by configuration id. Methods that add,
 * delete or reassign local configurations set cacheConfiguracionesLocales to null so the next read
 * reloads it from ServicioElmeRel; saving a recommended one clears cacheElmeRel instead. A restore
 * first saves a backup whose description starts with CABECERA_COPIA_SEGURIDAD, and the static
 * restore uses a registry timestamp to apply only configurations scheduled since its last run.
 */
namespace Comun.ElmeRel
{
    using Comun.ElmeRel.Operaciones;
    using Modelo;
    using Modelo.Configuracion;
    using Modelo.Conversores;
    using Modelo.Entidades;
    using Modelo.Entidades.Generic;
    using static Modelo.Factorias.Servicios;
    using Modelo.Logs;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Comun;
    using Comun.Auxiliar;
    using Comun.ElmeRel.Clases.Auxiliar;
    using Comun.AppContext;
    using Controles.Auxiliar;

    public class GestorConfiguraciones
    {
        public string Instancia { get => this.instancia; }

        public int NumEmpresa { get => this.numEmpresa; }

        /// <summary>
        /// Prefix of every backup description; EsConfiguracionCopiaSeguridad recognises backups by
        /// finding this text anywhere in the description.
        /// </summary>
        public const string CABECERA_COPIA_SEGURIDAD = "Copia Previa a Restablecer";

        private const string ERROR_CARGA = "Se ha producido un error al cargar las configuraciones de usuario";
        /// <summary>
        /// Registry path under which the static RestaurarConfiguracion keeps
        /// FechaUltimaRestauracion, the moment of its previous run.
        /// </summary>
        private const string RUTA_REGISTRO = "ConfiguracionesDefecto";
        /// <summary>
        /// Section holding DateTime flags that mark a default configuration as already applied; the
        /// key follows IDENTIDAD_CONFIG_TEMPLATE with colectivo, version and the general flag, e.g.
        /// colectivo "C" and version "3" give "C_3_True" because a bool formats as True or False.
        /// </summary>
        private const string SECCION_CONFIG_ACTUALIZADOR = "MNActualizacion";
        private const string IDENTIDAD_CONFIG_TEMPLATE = "{0}_{1}_{2}";

        private Modelo.Contexto.ContextoUsu contexto;
        private string instancia;
        private int numEmpresa;

        /// <summary>
        /// Cache de configuraciones recomendadas: <IdUnico, configuracion>.
        /// </summary>
        private Dictionary<int, configuracionMNRecomendada> cacheElmeRel;
        /// <summary>
        /// Cache de configuraciones locales: <IdUnico, configuracion>.
        /// </summary>
        private Dictionary<int, configuracionMN> cacheConfiguracionesLocales;

        /// <summary>
        /// Copies the instance and company number out of the context; the context itself is kept
        /// for the save and restore operations.
        /// </summary>
        public GestorConfiguraciones(Modelo.Contexto.ContextoUsu contexto)
        {
            this.contexto = contexto;
            instancia = this.contexto.instancia;
            numEmpresa = contexto.numEmpresa;
        }

        public void Inicializar()
        {

        }

        /// <summary>
        /// Obtiene la lista actualizada de configuraciones existentes almacenadas en el servidor local.
        /// </summary>
        public List<configuracionMN> ObtenerListaConfiguraciones(bool generales)
        {
            // Reads through the local cache, so the result reflects the database as of the last
            // cache reset.
            List<configuracionMN> configuracionesLocales = ObtenerConfiguracionesLocales(generales);

            return configuracionesLocales;
        }

        /// <summary>
        /// Guarda una nueva configuración del usuario en una nueva entrada de la base de datos local.
        /// </summary>
        public void GuardarConfiguracion(configuracionOpciones opciones, string descripcion)
        {
            OperacionGuardado operacion = new OperacionGuardado(contexto, opciones);
            operacion.GuardarConfiguracion(descripcion);

            // Drops the local cache so the new row appears on the next read.
            cacheConfiguracionesLocales = null;
        }

        public configuracionMN ClonarConfiguracionRecomendada(configuracionMNRecomendada configuracion, List<int> usuarios = null)
        {
            string descripcion = $"Configuración Recomendada por SELBENOR (\"{configuracion.descripcion}\")";

            // Only one clone per scope is kept: the first local configuration flagged
            // esRecomendadaMN with the same general or personal scope is deleted before the new
            // clone is saved.
            configuracionMN configClonada = ObtenerConfiguracionesLocales(configuracion.esGeneral).FirstOrDefault(c => c.esRecomendadaMN);
            if (configClonada != null)
            {
                EliminarConfiguracion(new configuracionOpciones()
                {
                    IdConfiguracion = configClonada.id,
                });
            }

            // The list entry is replaced by a fresh fetch by id so its json is available; the
            // clone is stored from that json verbatim rather than from a snapshot of the current
            // settings.
            configuracion = APIHelper.BuscarConfiguracion(configuracion.id);

            // RecomendadaMN marks the clone so that the next clone finds and replaces it.
            OperacionGuardado operacion = new OperacionGuardado(contexto, new configuracionOpciones()
            {
                General = configuracion.esGeneral,
                RecomendadaMN = true,
                Usuarios = usuarios,
            });

            configuracionMN config = operacion.GuardarConfiguracion(descripcion, configuracion.json);

            cacheConfiguracionesLocales = null;

            return config;
        }

        /// <summary>
        /// Guarda una nueva configuración del usuario en las configuraciones recomendadas de SELBENOR.
        /// </summary>
        public void GuardarConfiguracionRecomendada(configuracionOpciones opciones, string descripcion)
        {
            OperacionGuardado operacion = new OperacionGuardado(contexto, opciones);
            operacion.GuardarConfiguracionRecomendada(descripcion, opciones.EsPorDefecto);

            // Only the recommended cache is dropped; local configurations are not changed by this
            // save.
            cacheElmeRel = null;
        }

        public bool EsConfiguracionCopiaSeguridad(configuracionMN configuracion)
        {
            // A null configuration or a null description yields false.
            return (configuracion?.descripcion ?? string.Empty).Contains(CABECERA_COPIA_SEGURIDAD);
        }

        /// <summary>
        /// Restaura una configuración desde la base de datos local.
        /// Este método realiza una copia de seguridad de las configuraciones actuales
        /// del usuario antes de restaurarlas.
        /// </summary>
        public void RestaurarConfiguracion(configuracionOpciones opciones)
        {
            // The backup comes first so the previous state can be recovered; it is saved with the
            // same opciones, so General, Usuarios, RecomendadaMN and RestablecerAhora also apply
            // to the backup. Failures in either step are logged and shown as ERROR_CARGA, not
            // rethrown.
            try
            {
                GuardarConfiguracion(opciones, $"{CABECERA_COPIA_SEGURIDAD} {DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss")}");

                OperacionRestauracion operacion = new OperacionRestauracion(contexto, opciones);
                operacion.RestaurarConfiguracion();
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                MessageBoxHelper.ShowInfo(ERROR_CARGA);
            }
        }

        /// <summary>
        /// Busca y restaura automáticamente aquellas configuraciones de usuario
        /// que estén programadas y que deberían restablecerse.
        /// </summary>
        public static void RestaurarConfiguracion(Modelo.Contexto.ContextoUsu contexto)
        {
            try
            {
                // The gestor is built from the company context found by number, while the restore
                // itself runs with the given contexto.
                string instancia = contexto.instancia;
                int numEmpresa = contexto.numEmpresa;
                int codUsu = contexto.Codusu;

                // The previous run time is read and the current time written before any
                // configuration is examined, so the stamp advances even when nothing is restored
                // or a later step throws.
                string strFechaUltimaRestauracion = Registro.leerClave(RUTA_REGISTRO, "FechaUltimaRestauracion");
                DateTime? fechaUltimaRestauracion = !string.IsNullOrEmpty(strFechaUltimaRestauracion) ? Convert.ToDateTime(strFechaUltimaRestauracion) : (DateTime?)null;
                Registro.modificarClave(RUTA_REGISTRO, "FechaUltimaRestauracion", DateTime.Now.ToString());

                GestorConfiguraciones gestorConfiguraciones = new GestorConfiguraciones(AppContext.AppContext.GetContextoEmpresa(numEmpresa));
                // Only personal configurations are candidates.
                List<configuracionMN> dtoConfigs = gestorConfiguraciones.ObtenerListaConfiguraciones(false);

                string departamento = null;
                // The department is looked up only when some configuration is assigned by
                // department; it comes from the client record linked to the sub-user and stays
                // null when there is no such link.
                if (dtoConfigs.Any(x => !string.IsNullOrWhiteSpace(x.departamentos)))
                {
                    int icodCliTrabajador = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, codUsu);
                    if (icodCliTrabajador > 0)
                    {
                        clientes dtoCliTrabajador = ServicioClientes.buscarCliente(instancia, numEmpresa, icodCliTrabajador, false);
                        departamento = dtoCliTrabajador?.dpto;
                    }
                }

                // A configuration matches when the user code is one of its comma-separated users
                // (exact text match, so 12 matches "3,12" but 1 does not) or the department is one
                // of its semicolon-separated departments, and its restore date is later than the
                // previous run; with no previous run every dated match qualifies.
                List<configuracionMN> candidatasRestablecer = dtoConfigs
                    .Where(c => (c.usuarios != null && c.usuarios.Split(',').ToList().Contains(codUsu.ToString())) ||
                               (!string.IsNullOrWhiteSpace(departamento) && c.departamentos != null && c.departamentos.Split(';').ToList().Contains(departamento)))
                    .Where(c =>
                        c.fechaRestauracion != null &&
                        (fechaUltimaRestauracion == null || fechaUltimaRestauracion < c.fechaRestauracion)
                    )
                    .ToList();

                if (candidatasRestablecer.Count > 0)
                {
                    List<int> lstCodUsu = new List<int>() { codUsu };

                    subusu usuario = ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, codUsu);

                    configuracionMN configuracionARestablecer = candidatasRestablecer[0];

                    // Keeps the latest restore date; ties keep the earlier entry because the
                    // comparison is strict. E.g. previous run 10:00, candidates dated 11:00 and
                    // 12:00: the 12:00 one is restored, and the 11:00 one will not qualify again
                    // because the stamp has already moved past it.
                    for (int i = 1; i < candidatasRestablecer.Count; i++)
                    {
                        if (candidatasRestablecer[i].fechaRestauracion > configuracionARestablecer.fechaRestauracion)
                            configuracionARestablecer = candidatasRestablecer[i];
                    }

                    // The backup holds the user's current personal settings and names the user in
                    // its description.
                    gestorConfiguraciones.GuardarConfiguracion(new configuracionOpciones() { General = false, Usuarios = lstCodUsu }, $"{CABECERA_COPIA_SEGURIDAD} [{usuario?.nombre}] {DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss")}");

                    configuracionOpciones cfgOpciones = new configuracionOpciones()
                    {
                        IdConfiguracion = configuracionARestablecer.id,
                        General = false,
                        Usuarios = lstCodUsu,

                    };

                    OperacionRestauracion operacionRestauracion = new OperacionRestauracion(contexto, cfgOpciones);
                    operacionRestauracion.RestaurarConfiguracion();
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                MessageBoxHelper.ShowInfo(ERROR_CARGA);
            }
        }

        /// <summary>
        /// Busca y descarga en cache las configuraciones recomendadas disponibles.
        /// </summary>
        public List<configuracionMNRecomendada> ObtenerElmeRel(bool generales, bool eliminarCache = false)
        {
            // eliminarCache forces a new download from the API even when the cache is already
            // filled.
            this.CargarCacheElmeRel(eliminarCache);
            
            return this.Seleccionar(cacheElmeRel, generales);
        }

        /// <summary>
        /// Clona las configuraciones recomendadas por defecto según la versión del programa si el usuario no dispone de ninguna.
        /// </summary>
        public void PrecargarConfiguracionRecomendada(bool general)
        {
            // Here version is the modalidad description, matched as text inside the description.
            // CargarCacheElmeRel uses the version number instead.
            string colectivo = ObtenerConfiguracion.versionPrograma.ToDescription();
            string version = ObtenerConfiguracion.modalidadPrograma.ToDescription();

            // Clones only the first recommended configuration whose colectivo equals the edition
            // description or appears in its description, and whose description contains the
            // modalidad text; with no match nothing is cloned.
            List<configuracionMNRecomendada> lstConfiguraciones = ObtenerElmeRel(general);
            foreach (configuracionMNRecomendada config in lstConfiguraciones)
            {
                string descripcionConfig = config.descripcion ?? string.Empty;
                if ((config.colectivo == colectivo || descripcionConfig.Contains(colectivo)) && descripcionConfig.Contains(version))
                {
                    List<int> usuarios = null;
                    // A personal clone is assigned to every user of the company; a general one
                    // gets no user list.
                    if (!general)
                    {
                        List<subusu> lstUsuarios = ServicioUsuarios.obtenerListaUsuarios(contexto.instancia, contexto.numEmpresa);
                        usuarios = lstUsuarios.Select(u => u.icodsubusu).ToList();
                    }

                    ClonarConfiguracionRecomendada(config, usuarios);
                    break;
                }
            }
        }

        /// <summary>
        /// Changes the given object in place and saves it: a non-empty user list replaces any
        /// departments, otherwise users are cleared and departments joined with ';', so
        /// departamentos must not be null then because string.Join throws on a null sequence. The
        /// separators match those the static restore splits on.
        /// </summary>
        public void ActualizarUsuariosConfiguracion(string instancia, int numEmpresa, configuracionMN configuracion, List<int> usuarios, List<string> departamentos, bool restablecerAhora)
        {
            if (usuarios != null && usuarios.Count > 0)
            {
                configuracion.usuarios = string.Join(",", usuarios);
                configuracion.departamentos = null;
            }
            else
            {
                configuracion.usuarios = null;
                configuracion.departamentos = string.Join(";", departamentos);
            }

            // A restore date of now is later than any earlier last-run stamp, so the static
            // restore picks the configuration up on each assigned user's next run.
            if (restablecerAhora)
                configuracion.fechaRestauracion = DateTime.Now;

            ServicioElmeRel.ActualizarConfiguracion(instancia, numEmpresa, configuracion);

            cacheConfiguracionesLocales = null;
        }

        #region METODOS AUXILIARES

        /// <summary>
        /// Fills the cache on first use with every local configuration, general and personal, then
        /// filters by scope on each call; a repeated id would make Dictionary.Add throw.
        /// </summary>
        private List<configuracionMN> ObtenerConfiguracionesLocales(bool generales)
        {
            if (cacheConfiguracionesLocales == null)
            {
                cacheConfiguracionesLocales = new Dictionary<int, configuracionMN>();

                DataTable dtConfiguraciones = ServicioElmeRel.ObtenerConfiguraciones(instancia, numEmpresa, false);

                foreach (DataRow dtoConfigRow in dtConfiguraciones.Rows)
                {
                    configuracionMN config = configuracionMN.FromDataRow(dtoConfigRow);
                    cacheConfiguracionesLocales.Add(config.id, config);
                }
            }

            return Seleccionar(cacheConfiguracionesLocales, generales);
        }

        /// <summary>
        /// Carga un diccionario con las configuraciones predefinidas.
        /// </summary>
        private void CargarCacheElmeRel(bool eliminarCache)
        {
            // Downloads only when the cache is empty or a reload is forced.
            if (cacheElmeRel != null && !eliminarCache) return;

            cacheElmeRel = new Dictionary<int, configuracionMNRecomendada>();

            string colectivo = ObtenerConfiguracion.versionPrograma.ToDescription();
            string version = ObtenerConfiguracion.NumeroVersionPrograma().ToString();

            List<configuracionMNRecomendada> configRecomendadas = APIHelper.ObtenerConfiguracionesRecomendadas(colectivo, version);

            // Dictionary.Add throws if the API returns the same id twice.
            foreach (configuracionMNRecomendada configMN in configRecomendadas)
                cacheElmeRel.Add(configMN.id, configMN);
        }

        /// <summary>
        /// Obtiene los datos escogidos de un diccionario proporcionado por argumento en función de los filtros provistos.
        /// </summary>
        private List<configuracionMN> Seleccionar (Dictionary<int, configuracionMN> diccionario, bool generales)
        {
            // Keeps the configurations whose esGeneral equals generales, in dictionary enumeration
            // order.
            return diccionario.Values.Select(c => c).Where(c => c.esGeneral == generales).ToList();
        }

        /// <summary>
        /// Obtiene los datos escogidos de un diccionario proporcionado por argumento en función de los filtros provistos.
        /// </summary>
        private List<configuracionMNRecomendada> Seleccionar (Dictionary<int, configuracionMNRecomendada> diccionario, bool generales)
        {
            return diccionario.Values.Select(c => c).Where(c => c.esGeneral == generales).ToList();
        }

        public void EliminarConfiguracion(configuracionOpciones opciones)
        {
            // Deletion uses only IdConfiguracion from opciones.
            OperacionEliminacion operacion = new OperacionEliminacion(instancia, numEmpresa, opciones);
            operacion.EliminarConfiguracion();

            cacheConfiguracionesLocales = null;
        }

        public void EstablecerFechaRestauracion(configuracionOpciones opciones)
        {
            // Only IdConfiguracion is used; this write does not reset the local cache.
            OperacionGuardado operacion = new OperacionGuardado(contexto, opciones);
            operacion.EstablecerFechaRestauracion();
        }

        #endregion

        #region RESTAURAR CONFIGURACIONES ANTERIORES

        /// <summary>
        /// Applies the default general and personal configurations for a colectivo and version once
        /// each: a default is applied only when no DateTime flag exists under its key. The general
        /// one is handled before the personal one.
        /// </summary>
        public void RestaurarConfiguracionPorDefecto(string colectivo, string version, int codUsu)
        {
            configuracionMNRecomendada configRecomendada = null;

            if (!ServicioComun.obtenerConfiguracion<DateTime?>(contexto.instancia, SECCION_CONFIG_ACTUALIZADOR, string.Format(IDENTIDAD_CONFIG_TEMPLATE, colectivo, version, true)).HasValue)
            {
                // A null result from the API skips the apply and leaves the flag unset, so the
                // next call asks again.
                configRecomendada = APIHelper.BuscarConfiguracionPredeterminada(colectivo, version, true);
                RestaurarConfiguracionPorDefecto(configRecomendada);
            }

            if (!ServicioComun.obtenerConfiguracion<DateTime?>(contexto.instancia, SECCION_CONFIG_ACTUALIZADOR, string.Format(IDENTIDAD_CONFIG_TEMPLATE, colectivo, version, false)).HasValue)
            {
                configRecomendada = APIHelper.BuscarConfiguracionPredeterminada(colectivo, version, false);
                RestaurarConfiguracionPorDefecto(configRecomendada, codUsu);
            }
        }

        /// <summary>
        /// Clones the recommended configuration, restores it with RestablecerAhora and
        /// RestaurarPredefinidas set, then writes the flag. For a personal default the clone is
        /// assigned to every company user, while the restore targets only codUsu.
        /// </summary>
        private void RestaurarConfiguracionPorDefecto(configuracionMNRecomendada configuracion, int? codUsu = null)
        {
            if (configuracion == null)
                return;

            List<int> usuarios = codUsu != null ? new List<int>() { (int)codUsu } : null;
            List<int> lstCodUsu = null;

            if (usuarios != null)
            {
                List<subusu> lstUsuarios = ServicioUsuarios.obtenerListaUsuarios(contexto.instancia, contexto.numEmpresa);
                lstCodUsu = lstUsuarios.Select(u => u.icodsubusu).ToList();
            }

            // An exception here propagates and no flag is written; failures inside
            // RestaurarConfiguracion are caught there, so the flag below is written even then.
            configuracionMN configRecomendada = ClonarConfiguracionRecomendada(configuracion, lstCodUsu);

            configuracionOpciones opciones = new configuracionOpciones();
            opciones.IdConfiguracion = configRecomendada.id;
            opciones.RecomendadaMN = true;
            opciones.RestablecerAhora = true;
            opciones.RestaurarPredefinidas = true;
            opciones.General = configuracion.esGeneral;
            opciones.Usuarios = usuarios;

            RestaurarConfiguracion(opciones);

            // The key is built from the configuration's own colectivo, version and scope, so it
            // matches the check in the public overload only when these equal the values passed
            // there.
            ServicioComun.guardarConfiguracion<DateTime?>(contexto.instancia, SECCION_CONFIG_ACTUALIZADOR, string.Format(IDENTIDAD_CONFIG_TEMPLATE, configuracion.colectivo, configuracion.version, configuracion.esGeneral), DateTime.Now, false);
        }

        #endregion
    }
}
