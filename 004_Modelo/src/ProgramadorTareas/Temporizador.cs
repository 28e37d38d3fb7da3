using System;
using System.Collections.Generic;
using System.Threading;
using Modelo.Entidades;
using Modelo.GoogleApi;
using static Modelo.ProgramadorTareas.SincronizacionAutomatica;
using Modelo.Logs;

namespace Modelo.ProgramadorTareas
{
    /// <summary>
    /// Holds one one-shot timer per instance and operator. A fired timer stays in the map with a
    /// past execution date until the next update replaces it. The default delay is 1800000 ms (30
    /// minutes) and the first delay is 120000 ms (2 minutes).
    /// </summary>
    public static class Temporizador
    {
        /// <summary>
        /// Tiempo en milisegundos del temporizador por defecto
        /// </summary>
        const int msTimerDefecto = 1800000;
        /// <summary>
        /// Tiempo en milisegundos del temporizador inicial
        /// </summary>
        const int msTimerInmediato = 120000;

        // Instancias del temporizador
        private struct tiempo
        {
            /// <summary>
            /// Local time (DateTime.Now) at which the timer is expected to fire. The 30-second
            /// check, stop and postpone all compare against this value.
            /// </summary>
            public System.DateTime fechaEjecucion { get; set; }
            /// <summary>
            /// Created with period Timeout.Infinite, so it fires only once.
            /// </summary>
            public System.Threading.Timer timer { get; set; }
        }
        /// <summary>
        /// Listado con los temporizadores por cada instancia y operador
        /// </summary>
        static Dictionary<string, Dictionary<int, tiempo>> timers = new Dictionary<string, Dictionary<int, tiempo>>();

        /// <summary>
        /// Determinar los argumentos recibidos en la ejecución del temporizador
        /// </summary>
        private struct argumentos
        {
            /// <summary>
            /// Fields copied when the timer is created and passed as state to tmrProceso. The
            /// agenda configuration is not stored here because it is reloaded on each run.
            /// </summary>
            public string instancia { get; set; }
            public int numEmpresa { get; set; }
            public int codigoOperador { get; set; }
            public int usuario { get; set; }
            public DateTime desde { get; set; }
            public string nombre { get; set; }
            public GoogleCalendarV3 servicio { get; set; }
            public tipoSincronizacion tipoSinc { get; set; }
            public tipoConflicto tipoConf { get; set; }
            public config configuracion { get; set; }
            public bool automatica { get; set; }
        }

        /// <summary>
        /// Listado de temporizadores por instancia
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <returns>Listado de temporizadores por operador</returns>
        private static Dictionary<int, tiempo> getTimers(string instancia)
        {
            // A dictionary key cannot be null, so a null instance shares the bucket of the
            // empty-string instance.
            if (instancia == null) instancia = "";
            // Creates the instance bucket on first use, even from stop or postpone calls that then
            // find no operator.
            if (!timers.ContainsKey(instancia)) timers.Add(instancia, new Dictionary<int, tiempo>());
            return timers[instancia];
        }


        /// <summary>
        /// Guarda en el LOG los datos de los timer reiniciados
        /// </summary>
        /// <param name="mensaje">Mensaje de la actualización de los timer</param>
        /// <param name="codigoOperador">Código del operador</param>
        /// <param name="msTimer">Tiempo de iniciación del timer en milisegundos</param>
        /// <param name="fechaEjecucion">Fecha en la que se ejecutará el timer</param>
        private static void log(string mensaje, int codigoOperador, int msTimer, DateTime fechaEjecucion)
        {
            // Seconds are found by integer division, so 1800000 ms is logged as 1800 and 120000 ms
            // as 120.
            LogManager.RecordMessage("Fecha ejecución: " + fechaEjecucion.ToString("dd/MM/yyyy HH:mm:ss") + " Operador: " + codigoOperador + " Se (re)inicia el timer, " + (msTimer / 1000) + " segundos " + mensaje);
        }

        /// <summary>
        /// Actualiza el temporizador del operador indicado
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">CÓdigo de la empresa</param>
        /// <param name="usuario">Código del usuario</param>
        /// <param name="desde">Fecha</param>
        /// <param name="conf">Configuración de la agenda</param>
        /// <param name="configuracion">Configuración del programa</param>
        /// <param name="servicio">Servicio de Google</param>
        public static void actualizarTemporizador(string instancia, int numEmpresa, int usuario, DateTime desde, confagenda conf, config configuracion, GoogleCalendarV3 servicio)
        {
            // Without authentication the timer map is left untouched, including any pending timer.
            if (!servicio.servicioAuthentication.PuedeAutenticar()) return;
            int codigoOperador = conf.codope;
            string nombre = conf.syncGoogleCuenta;
            tipoSincronizacion tAGenda = (SincronizacionAutomatica.tipoSincronizacion)conf.syncGoogleTipoSincronizacion;
            tipoConflicto tAConflictos = (SincronizacionAutomatica.tipoConflicto)conf.syncGooglePrioridadConflictos;
            bool automatica = conf.syncGoogleAutomatica;

            // Only the first timer for an operator gets the short 2-minute delay. Every later
            // restart uses the 30-minute default.
            Dictionary<int, tiempo> tm = getTimers(instancia);

            // Miramos si existe temporizador o no
            if (tm.ContainsKey(codigoOperador))
            {
                // Existe temporizador
                tiempo tAnterior = tm[codigoOperador];
                // Miramos si quedan más de 30 segundos para su ejecución
                if (tAnterior.fechaEjecucion > System.DateTime.Now.AddSeconds(30))
                {
                    // Quedan más de 30 segundos para la ejecución del temporizador
                    if (tAnterior.timer != null)
                        log("(no se hace nada, se espera a que se ejecute)", codigoOperador, msTimerDefecto, tAnterior.fechaEjecucion);
                    else
                    {
                        // The logged date is a recomputed estimate. iniciarTimer takes its own
                        // DateTime.Now for the stored value.
                        log("(por algún motivo, el temporizador anterior era null, creamos uno nuevo)", codigoOperador, msTimerDefecto, System.DateTime.Now.AddMilliseconds(msTimerDefecto));
                        // iniciarTimer overwrites the existing entry for this operator.
                        iniciarTimer(instancia, numEmpresa, codigoOperador, usuario, desde, nombre, servicio, tAGenda, tAConflictos, automatica, conf, configuracion, tm, msTimerDefecto);
                    }
                }
                else
                {
                    // El temporizador anterior ya se ejecutó o no tiene sentido esperar a que se ejecute.
                    // Creamos uno nuevo
                    log("(el temporizador anterior ya se ejecutó, iniciamos otro)", codigoOperador, msTimerDefecto, tAnterior.fechaEjecucion);
                    // Runs both after the timer has fired and when 30 seconds or less remain. In
                    // the second case a new 30-minute timer replaces the entry while the old one
                    // may still fire.
                    iniciarTimer(instancia, numEmpresa, codigoOperador, usuario, desde, nombre, servicio, tAGenda, tAConflictos, automatica, conf, configuracion, tm, msTimerDefecto);
                }
            }
            else
            {
                // No existe ningún temporizador, lo creamos
                log("(no existía temporizador anterior)", codigoOperador, msTimerInmediato, System.DateTime.Now.AddMilliseconds(msTimerInmediato));
                // The first timer for an operator fires after 2 minutes instead of 30.
                iniciarTimer(instancia, numEmpresa, codigoOperador, usuario, desde, nombre, servicio, tAGenda, tAConflictos, automatica, conf, configuracion, tm, msTimerInmediato);
            }
        }

        /// <summary>
        /// Detiene el temporizador del operador indicado
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="codigoOperador">Código del operador</param>
        public static void detenerTemporizador(string instancia, int codigoOperador)
        {
            Dictionary<int, tiempo> tm = getTimers(instancia);
            if (tm.ContainsKey(codigoOperador))
            {
                tiempo tAnterior = tm[codigoOperador];
                // The timer is only halted if its execution date is still in the future. A timer
                // that has already fired needs no change.
                if (tAnterior.fechaEjecucion > DateTime.Now)
                {
                    // El temporizador existe, desactivamos
                    if (tAnterior.timer != null)
                    {
                        log("(se cancela la sincronización automática en la configuración, se detiene el timer)", codigoOperador, msTimerDefecto, System.DateTime.Now.AddMilliseconds(msTimerDefecto));
                        // Change with Infinite for both due time and period keeps the timer from
                        // firing again.
                        tAnterior.timer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                }
                // The entry is removed whether or not it was still pending, so the next update
                // treats the operator as new and uses the 2-minute delay.
                tm.Remove(codigoOperador);
            }
        }

        /// <summary>
        /// Pospone el temporizador del operador indicado, se ejecuta durante la sincronización
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="codigoOperador">Código del operador</param>
        public static void posponerTemporizador(string instancia, int codigoOperador)
        {
            Dictionary<int, tiempo> tm = getTimers(instancia);
            if (tm.ContainsKey(codigoOperador))
            {
                tiempo tAnterior = tm[codigoOperador];
                // Only a pending timer is postponed. A fired or missing timer is not recreated
                // here.
                if (tAnterior.fechaEjecucion > DateTime.Now)
                {
                    // El temporizador existe, lo prolongamos
                    if (tAnterior.timer != null)
                    {
                        log("(sincronización manual, se prolonga el timer)", codigoOperador, msTimerDefecto, System.DateTime.Now.AddMilliseconds(msTimerDefecto));
                        // Restarts the countdown at 30 minutes from now, still as a one-shot
                        // timer.
                        tAnterior.timer.Change(msTimerDefecto, Timeout.Infinite);
                        tAnterior.fechaEjecucion = System.DateTime.Now.AddMilliseconds(msTimerDefecto);
                        // tiempo is a struct, so the updated copy must be written back. Without
                        // this line the stored execution date would stay at the old value.
                        tm[codigoOperador] = tAnterior;
                    }
                }
            }
        }

        /// <summary>
        /// Inicia el temporizador
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">CÓdigo de la empresa</param>
        /// <param name="codigoOperador">Código del operador</param>
        /// <param name="usuario">Código del usuario</param>
        /// <param name="desde">Fecha desde</param>
        /// <param name="nombre">Nombre de la cuenta de Google</param>
        /// <param name="servicio">Servicio de Google</param>
        /// <param name="tipoSinc">Tipo de sincronización</param>
        /// <param name="tipoConf">Tipo de conflicto</param>
        /// <param name="automatica">Si es automatica o no</param>
        /// <param name="conf">Configuración de la agenda</param>
        /// <param name="configuracion">Configuración del programa</param>
        /// <param name="tm">Temporizadores de la instancia por operador</param>
        /// <param name="msTimer">Tiempo en milisegundos del timer</param>
        private static void iniciarTimer(string instancia, int numEmpresa, int codigoOperador, int usuario, DateTime desde, string nombre, GoogleCalendarV3 servicio,
                                         tipoSincronizacion tipoSinc, tipoConflicto tipoConf, bool automatica, confagenda conf, config configuracion, Dictionary<int, tiempo> tm, int msTimer)
        {
            // Creamos el temporizador
            System.Threading.Timer tmr = new System.Threading.Timer(tmrProceso,
                                                           new argumentos { instancia = instancia, numEmpresa = numEmpresa, codigoOperador = codigoOperador, usuario = usuario, desde = desde, nombre = nombre, servicio = servicio, tipoSinc = tipoSinc, tipoConf = tipoConf, configuracion = configuracion, automatica = automatica }, msTimer, Timeout.Infinite);
            // The execution date is computed just after the timer is created. It can lag the real
            // due time by a few milliseconds.
            tiempo t = new tiempo();
            t.timer = tmr;
            t.fechaEjecucion = DateTime.Now.AddMilliseconds(msTimer);
            // Replacing the entry drops the map's reference to any previous timer for this
            // operator.
            if (tm.ContainsKey(codigoOperador)) tm[codigoOperador] = t; else tm.Add(codigoOperador, t);
        }

        /// <summary>
        /// Procesamiento del temporizador
        /// </summary>
        /// <param name="state">Argumentos recibidos</param>
        private static void tmrProceso(Object state)
        {
            // This runs on a thread-pool thread. Any exception that escaped here would be
            // unhandled and would end the process, so everything is caught and logged.
            try
            {
                // Unboxes the struct passed as state. Each run works on its own copy of the
                // arguments.
                argumentos a = (argumentos)state;
                string instancia = a.instancia;
                int numEmpresa = a.numEmpresa;
                int codigoOperador = a.codigoOperador;
                int usuario = a.usuario;
                DateTime desde = a.desde;
                string nombre = a.nombre;
                GoogleCalendarV3 servicio = a.servicio;
                tipoSincronizacion tipoSinc = a.tipoSinc;
                tipoConflicto tipoConf = a.tipoConf;
                config configuracion = a.configuracion;
                bool automatica = a.automatica;

                // The agenda configuration is read again at run time, so changes made after the
                // timer was scheduled are applied. The other values are still the ones captured
                // when the timer was started.
                LogManager.RecordMessage("Se inicia la ejecución del timer");
                // Obtenemos la configuración de la agenda en función del operado
                Modelo.Entidades.confagenda conf = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionAgenda(instancia, codigoOperador, Modelo.Configuracion.ObtenerConfiguracion.version.abogados);
                // Ejecutamos el proceso de la tarea programada
                SincronizacionAutomatica.iniciarProceso(instancia, numEmpresa, codigoOperador, usuario, desde, nombre, servicio, tipoSinc, tipoConf, automatica, conf, configuracion, null);
            }
            catch (Exception ex)
            {                
                // The failure is only logged. The timer is not rescheduled, so the next sync
                // depends on a later update or postpone call.
                LogManager.RecordMessage("Error al ejecutar Temporizador.tmrProceso: " + ex.ToString(), LogManager.MessageType.APPLICATION_ERROR);
            }
        }
    }
}
