/*
 * Base for a timer-driven synchronizer that runs IniciarEjecucion at a fixed interval, with
 * retries, a status state machine and a rotating activity log. GetInstance keeps a single shared
 * instance, and Iniciar arms the timer. Each tick calls Sincronizar, which sets Status to
 * EnEjecucion, runs a retry loop over Ejecucion and sets Status to Esperando; Parar disarms the
 * timer. Every Status assignment passes through OnStatusChanged, which appends a log entry, writes
 * the log list to a JSON file and raises StatusChanged. Interval, retry count and log size are
 * read lazily from the Iniciar options, the database configuration section or AppSettings, and are
 * cached after the first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using Modelo.Configuracion;
using Modelo.Logs;
using Newtonsoft.Json;

namespace Modelo.Documentos.Sincronizacion
{
    public abstract class SincronizacionDocumentos
    {
        private const string MSG_DIRECTORIO_NO_EXISTE = "El directorio local de One Drive no existe. No se sincronizarán datos.";
        /// <summary>
        /// Fallback interval in seconds when neither the options nor the stored setting supply a
        /// usable value.
        /// </summary>
        public static int TIMEOUT_DEFECTO_AUTOSYNC_S = 40;
        public const string FICHERO_LOGS = "logs.json";

        /// <summary>
        /// Section used for every configuration read and write here. CONFIG_AUTOSYNC is a key
        /// inside this section, while SETTINGS_LOGS and SETTINGS_REINTENTOS are AppSettings keys.
        /// </summary>
        public static string ConfigSeccion = "SyncDocs";
        public const string CONFIG_AUTOSYNC = "TimeOutAutoSync";
        public const string SETTINGS_LOGS = "MaxLogsSyncDocs";
        public const string SETTINGS_CADUCIDAD = "CaducidadFicherosSyncDocs";
        public const string SETTINGS_REINTENTOS = "ReintentosSyncDocs";

        public const int TIMEOUT_SEC = 5;
        public const int REINTENTOS = 2;

        /// <summary>
        /// Número de líneas de log a conservar por defecto.
        /// </summary>
        const int LOG_MAX_LINEAS = 600;

        protected string _instancia;
        protected int _numEmpresa;
        protected Entidades.Operador _ope;
        protected string _directorio;
        System.Threading.Timer timer;

        protected OpcionesSincronizador _pars;

        static SincronizacionDocumentos _instance = null;
        public event StatusChangedEventHandler StatusChanged;
        /// <summary>
        /// When true, the next Sincronizar tick skips its run and clears the flag. Iniciar sets it
        /// when ejecutarAlInicio is false, and Parar sets it after stopping the timer.
        /// </summary>
        protected bool forzarParada = false;

        int _TimeOutAutoSync = -1;
        /// <summary>
        /// Segundos entre cada análisis de sincronización automática.
        /// </summary>
        public int TimeOutAutoSync
        {
            get
            {
                if (_TimeOutAutoSync < 0)
                {
                    // An options interval counts only when it is above 40; otherwise the stored
                    // CONFIG_AUTOSYNC value is used, and otherwise 40. For example, intervalo 60
                    // gives 60, intervalo 30 with a stored "120" gives 120, and intervalo 30 with
                    // nothing stored gives 40.
                    if (_pars?.intervalo > TIMEOUT_DEFECTO_AUTOSYNC_S)
                        _TimeOutAutoSync = _pars.intervalo.Value;
                    else if (!int.TryParse(Prop(CONFIG_AUTOSYNC)?.valor, out _TimeOutAutoSync))
                        _TimeOutAutoSync = TIMEOUT_DEFECTO_AUTOSYNC_S;
                }
                return _TimeOutAutoSync;
            }
            set
            {
                // Only a positive, different value is persisted. The field changes only after
                // SetProp succeeds; a failed write is swallowed and the old value stays. The
                // running timer period is not updated here.
                if (value > 0 && value != _TimeOutAutoSync)
                {
                    try
                    {
                        //Actualizamos la propiedad
                        SetProp(CONFIG_AUTOSYNC, value + "");
                        _TimeOutAutoSync = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        private List<Entidades.configuracion> _settings;

        /// <summary>
        /// Almacena las propiedades de la base de datos. 
        /// Se vuelven a cargar tras cada modificación de una propiedad.
        /// </summary>
        public List<Entidades.configuracion> Settings
        {
            get
            {
                // Loaded from the configuration service once per cache cycle. A null result is not
                // cached, so each read asks the service again and returns an empty list meanwhile.
                if (_settings == null)
                    _settings = Factorias.Servicios.ServicioComun.obtenerConfiguracion(_instancia, ConfigSeccion);
                return _settings ?? new List<Entidades.configuracion>();
            }
        }
        void ReiniciarCacheSettings()
        {
            _settings = null;
        }

        protected Entidades.configuracion Prop(string key)
        {
            return Settings.FirstOrDefault(x => x.identidad == key);
        }
        protected void SetProp(string clave, string valor)
        {
            // Clearing the cache after the write makes the next Settings read reload from the
            // store; PropRemove follows the same pattern.
            SetProp(_instancia, clave, valor);
            ReiniciarCacheSettings();
        }
        protected void PropRemove(string clave)
        {
            Factorias.Servicios.ServicioComun.eliminarConfiguracion(_instancia, ConfigSeccion, clave);
            ReiniciarCacheSettings();
        }
        /// <summary>
        /// Writes one key into ConfigSeccion for the given instance and returns the built item;
        /// unlike the protected overload, it leaves the Settings cache untouched.
        /// </summary>
        public Entidades.configuracion SetProp(string instancia, string clave, string valor)
        {
            Entidades.configuracion item = new Entidades.configuracion();
            item.seccion = ConfigSeccion;
            item.identidad = clave;
            item.valor = valor;
            Factorias.Servicios.ServicioComun.actualizarConfiguracion(instancia, item);
            return item;
        }


        int _TamanhoLogs = -1;

        /// <summary>
        /// Número máximo de líneas que debe tener el log, si se supera se rotan las existentes.
        /// </summary>
        private int TamanhoLogs
        {
            get
            {
                if (_TamanhoLogs < 0)
                {
                    // totalLogs counts only when it is above 600. Otherwise AppSettings
                    // MaxLogsSyncDocs is used, falling back to 600 if it does not parse, and with
                    // no entry the value is 600. For example, totalLogs 1000 gives 1000, and
                    // totalLogs 300 with no AppSettings entry gives 600.
                    if (_pars?.totalLogs > LOG_MAX_LINEAS)
                        _TamanhoLogs = _pars.totalLogs.Value;
                    else if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings[SETTINGS_LOGS]))
                    {
                        int tamanho = -1;
                        this._TamanhoLogs = int.TryParse(ConfigurationManager.AppSettings[SETTINGS_LOGS] ?? "", out tamanho) ? tamanho : LOG_MAX_LINEAS;
                    }
                    else
                        _TamanhoLogs = SincronizacionDocumentos.LOG_MAX_LINEAS;
                }
                return _TamanhoLogs;
            }
        }

        List<LogActividad> _logs;

        /// <summary>
        /// -1 means not loaded yet. The first read resolves it from the options, then AppSettings,
        /// and otherwise uses 1.
        /// </summary>
        int _numReintentos = -1;

        public int NumReintentos
        {
            get
            {
                if (_numReintentos < 0)
                {
                    // An options value of 0 is honoured and gives a single attempt. A present
                    // AppSettings value that fails to parse falls back to REINTENTOS (2) rather
                    // than 1.
                    if (_pars?.reintentos >= 0)
                        _numReintentos = _pars.reintentos.Value;
                    else if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings[SETTINGS_REINTENTOS]))
                    {
                        int num = -1;
                        this._numReintentos = int.TryParse(ConfigurationManager.AppSettings[SETTINGS_REINTENTOS] ?? "", out num) ? num : SincronizacionDocumentos.REINTENTOS;
                    }
                    else
                        _numReintentos = 1;
                }
                return _numReintentos;
            }
        }

        Estado _status = Estado.Parado;
        public Estado Status
        {
            get
            {
                return _status;
            }

            protected set
            {
                StatusChangedEventArgs e = new StatusChangedEventArgs
                {
                    previo = _status,
                    nuevo = value
                };


                // The event runs before _status is assigned, so inside OnStatusChanged and
                // StatusChanged handlers the Status property still returns the old state; the new
                // state is only in e.nuevo.
                OnStatusChanged(e);

                _status = value;
            }
        }

        /// <summary>
        /// Indica si un proceso finalizado tuvo errores.
        /// </summary>
        public bool conErrores { get; internal set; } = false;

        public bool EjecutarAlInicio { get => _pars?.ejecutarAlInicio ?? true; }

        /// <summary>
        /// Returns the live list rather than a copy, so entries added later by GuardarLog appear in
        /// it.
        /// </summary>
        public List<LogActividad> ObtenerLogs()
        {
            return _logs;
        }

        #region Ficheros
        /// <summary>
        /// Directorio para almacenar localmente datos.
        /// </summary>
        private string DirectorioLogs { get => Path.Combine(ObtenerConfiguracion.DirectorioWelleToCorreo(), "App_Data\\Logs\\"); }

        /// <summary>
        /// Ruta del fichero de logs.
        /// </summary>
        string RutaCacheLogs { get => Path.Combine(DirectorioLogs, FICHERO_LOGS); }

        #endregion

        #region Eventos
        public class StatusChangedEventArgs : EventArgs
        {
            public Estado previo { get; set; }
            public Estado nuevo { get; set; }
        }

        public class ExecDoneEventArgs : EventArgs
        {
            public string lastExec { get; set; }
            public string lastRes { get; set; }
        }

        public delegate void StatusChangedEventHandler(SincronizacionDocumentos.StatusChangedEventArgs e);

        protected virtual void OnStatusChanged(SincronizacionDocumentos.StatusChangedEventArgs e)
        {
            // A message is logged only on a real transition. The Esperando message reads
            // conErrores, so conErrores has to be set before Status becomes Esperando, as
            // Sincronizar does.
            if (e.previo != e.nuevo)
            {
                string mensaje = "";
                TipoLog tipo = TipoLog.Ejecucion;

                switch (e.nuevo)
                {
                    case Estado.Parado:
                        mensaje = "La sincronización se ha detenido";
                        break;
                    case Estado.EnEjecucion:
                        mensaje = "La sincronización se está realizando...";
                        break;
                    case Estado.Esperando:
                        mensaje = string.Format("La sincronización ha terminado {0}", conErrores ? "con errores" : "con éxito");
                        break;
                }
                //En caso de error no guardamos el log genérico, ya se hará al lanzar el mensaje con el error.
                if (tipo != TipoLog.Error)
                    GuardarLog(mensaje, tipo);
            }

            // Runs on every Status assignment, even an unchanged one, so each write persists the
            // whole log list and notifies subscribers.
            VolcarLogs();
            StatusChanged?.Invoke(e);

            if (e.nuevo == Estado.Parado)
            {
                // This entry is added after VolcarLogs has run, so it stays in memory until the
                // next dump.
                if (forzarParada)
                    GuardarLog("Proceso de sincronización cancelado por usuario", TipoLog.Ejecucion);
            }
        }
        #endregion


        public enum Estado
        {
            [Description("DETENIDO")]
            Parado,
            [Description("EN EJECUCION")]
            EnEjecucion,
            [Description("REINICIANDO")]
            Reiniciar = 3,
            [Description("EN ESPERA")]
            Esperando,
        };

        /// <summary>
        /// Restores the previous activity log from its JSON file. The timer is created with a due
        /// time and period of -1 (infinite), so nothing runs until Iniciar re-arms it.
        /// </summary>
        protected SincronizacionDocumentos(string instancia, int numEmpresa, Entidades.Operador operador)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _ope = operador;
            _logs = new List<LogActividad>();
            // If the log file is missing or unreadable, the exception is swallowed and the empty
            // list created above is kept.
            try
            {
                //Cargar log desde fichero
                _logs = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SincronizacionDocumentos.LogActividad>>(File.ReadAllText(RutaCacheLogs));
            }
            catch
            {
            }

            // Tiempo infinito pues no se ejecuta 
            timer = new Timer(Sincronizar, null, -1, -1);
        }


        #region Factoria
        /// <summary>
        /// Devuelve una instancia de la sincronización preconfigurada a partir del fichero de propiedades.
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public static SincronizacionDocumentos GetInstance(string instancia, int numEmpresa, Entidades.Operador operador)
        {
            // Only the first call creates the instance, as SincronizacionDocsOneDrive; later calls
            // return that instance and ignore their arguments.
            if (_instance == null)
                _instance = new SincronizacionDocsOneDrive(instancia, numEmpresa, operador);
            return _instance;
        }
        #endregion

        #region Metodos
        #region Opciones
        #endregion

        public class OpcionesSincronizador
        {
            public bool? minimizar { get; set; }
            public bool? ejecutarAlInicio { get; set; }

            /// <summary>
            /// Indica cada cuántos segundos se realiza la comprobación de documentos para detectar nuevos envíos.
            /// </summary>
            public int? intervalo { get; set; }
            /// <summary>
            /// Indica cuántos intentos de envío se deben hacer antes de saltar el error.
            /// </summary>
            public int? reintentos { get; set; }
            /// <summary>
            /// Indica cuántos segundos se espera cada intento de envío.
            /// </summary>
            public int? timeout { get; set; }
            /// <summary>
            /// Indica el número máximo  de líneas a las que se rota el log interno.
            /// </summary>
            public int? totalLogs { get; set; }
            /// <summary>
            /// Indica cuantas horas se mantienen los ficheros de cache en servidor.
            /// </summary>
            public int? horasCaducidad { get; set; }

            public bool? mostrarOpciones { get; set; }

        }

        #region Iniciar, Parar, Ejecucion
        public void Iniciar(Object parametros)
        {
            // parametros must be an object array whose first element, if present, is the options;
            // a null or empty array keeps the current _pars.
            Object[] args = (Object[])parametros;
            if (args?.Length > 0)
                _pars = (OpcionesSincronizador)args[0];

            // With ejecutarAlInicio false the flag is set, so the immediate first tick (due time
            // 0) only clears it. The first real run then comes one interval later, for example
            // after 40 seconds with defaults.
            this.forzarParada = !(_pars?.ejecutarAlInicio ?? true);

            // The period is read after _pars is set, but a TimeOutAutoSync cached earlier is
            // reused; for example, 40 seconds becomes 40000 ms.
            timer.Change(0, TimeOutAutoSync * 1000);
        }

        public void Parar(Object parametros)
        {
            timer.Change(-1, -1);
            Status = Estado.Parado;
            // Set after the status change, so the next tick that still arrives skips its run.
            forzarParada = true;
        }

        private void Sincronizar(object parametros)
        {
            if (parametros != null && ((object[])parametros).Length > 0)
                _pars = (OpcionesSincronizador)((object[])parametros)[0];

            if (forzarParada)
            {
                forzarParada = false;
            }
            else if (Status == Estado.EnEjecucion)
            {
                // A run that outlasts the interval can overlap with the next tick; a tick arriving
                // while Status is EnEjecucion only logs a warning.
                GuardarLog("Sincronización aplazada, ya hay un proceso de sincronización en curso", TipoLog.Warning);
            }
            else
            {
                Status = Estado.EnEjecucion;


                // Attempts use retry numbers 0 up to NumReintentos, so there are at most
                // NumReintentos + 1 calls. With NumReintentos 2, failures at 0 and 1 trigger
                // retries, and a failure at 2 ends the loop.
                int numeroReintentos = 0;
                bool exitoso = false;

                //Se reintenta la descarga mientras no haya exito o estemos por debajo del número máximo de reintentos
                while (!(exitoso = Ejecucion(numeroReintentos)) && numeroReintentos < NumReintentos)
                    numeroReintentos++;

                if (!exitoso)
                    conErrores = true;

                // If the final attempt failed, Ejecucion has already set Parado, and this moves
                // Status on to Esperando. The timer is not stopped either way.
                Status = Estado.Esperando;

                forzarParada = false;
            }
        }

        private bool Ejecucion(int numReintento = 0)
        {
            // A missing local directory is logged as Info and counted as success, so no retry
            // follows.
            if (Directory.Exists(_directorio))
            {
                try
                {
                    IniciarEjecucion();
                }
                catch (Exception e)
                {
                    // Intermediate failures log a short retry notice; only the final attempt logs
                    // the full exception and sets Parado. Both paths return false to drive the
                    // loop in Sincronizar.
                    if (numReintento < NumReintentos)
                        GuardarLog("Error en sincronización. Se reintenta. ", TipoLog.Error);
                    else
                    {
                        GuardarLog("Excepción no contemplada: " + e.ToString(), TipoLog.Error);
                        Status = Estado.Parado;
                    }

                    return false;
                }
            }
            else
            {
                GuardarLog(MSG_DIRECTORIO_NO_EXISTE, TipoLog.Info);
            }
            return true;
        }
        public abstract void IniciarEjecucion();
        #endregion
        #endregion
        #region Logs
        public void GuardarLog(string mensaje, TipoLog tipo = TipoLog.Info)
        {
            // Drops the oldest entries first so that, after the Add, the list holds at most
            // TamanhoLogs entries. For example, at 600 of 600, one entry is removed and one is
            // added.
            while (_logs.Count >= TamanhoLogs)
                _logs.RemoveAt(0);

            // Errors also go to LogManager. Every entry stays only in memory until VolcarLogs
            // writes the list.
            if (tipo == TipoLog.Error)
                LogManager.RecordError(mensaje);

            _logs.Add(new LogActividad
            {
                hora = DateTime.Now,
                mensaje = mensaje,
                tipo = tipo
            });
        }

        /// <summary>
        /// Guarda el log en el fichero.
        /// </summary>
        public void VolcarLogs()
        {
            try
            {
                // Eliminamos el archivo
                if (File.Exists(RutaCacheLogs))
                    File.Delete(RutaCacheLogs);

                // The file is deleted and rewritten with the full list each time. Failures, such
                // as a missing logs directory, are logged and not rethrown.
                File.WriteAllText(RutaCacheLogs, JsonConvert.SerializeObject(_logs));
            }
            catch (Exception e)
            {
                LogManager.RecordError("Excepción no contemplada: " + e);
            }
        }
        #endregion

        #region Clases Contenedoras
        public class LogActividad
        {
            public string mensaje { get; set; }
            public DateTime hora { get; set; }
            public TipoLog tipo { get; set; }
            public string caption { get; set; }
        }
        public enum TipoLog
        {
            [Description("Info")]
            Info,
            [Description("Error")]
            Error,
            [Description("Estado")]
            Ejecucion,
            [Description("Aviso")]
            Warning
        }
        #endregion
    }
}
