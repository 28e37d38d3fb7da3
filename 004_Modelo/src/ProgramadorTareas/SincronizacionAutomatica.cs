/*
 * Keeps agenda actions in the local store and events in a Google Calendar in step, in one
 * direction or both. iniciarProceso registers a procesoSinc for each instance and operator in the
 * static procesos registry, writes the chosen options into the agenda configuration, and runs
 * ejecucion either on a new thread or inline. ejecucion calls welletoACalendar (local to Google)
 * or calendarAWelleto (Google to local, followed by a local-to-Google pass in two-way mode). In
 * two-way mode, conflicts are settled per tipoConflicto: the excepciones set tells the second pass
 * which Google ids to skip, and the thread-static cacheConflictos hands it events already fetched.
 * Each pass moves a stored last-sync date forward, and counters and error text build up in
 * procesoSinc for callers polling consultarProgreso.
 */
using Google;
using Google.Apis.Calendar.v3.Data;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.GoogleApi;
using Modelo.Logs;
using Modelo.Servicios.ServicioAbogados;
using Modelo.Servicios.ServicioAgenda;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioContrarios;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioJuzgados;
using Modelo.Servicios.ServicioProcuradores;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Threading;
using FactoriaServicios = Modelo.Factorias.Servicios;

namespace Modelo.ProgramadorTareas
{
    /// <summary>
    /// Static coordinator for sync runs. All state lives in static fields, so every run in the
    /// process shares the service instances and the process registry.
    /// </summary>
    public static class SincronizacionAutomatica
    {
        /// <summary>
        /// Taken from the factory once, when the type is initialised, and shared by every run and
        /// thread.
        /// </summary>
        private static ServicioAgenda servicioAgenda = FactoriaServicios.ServicioAgenda;
        private static ServicioHistorial servicioHistorial = FactoriaServicios.ServicioHistorial;
        /// <summary>
        /// Two-level registry: instance name, then operator code, then that operator's current or
        /// last run. getProcesos creates the inner level on demand.
        /// </summary>
        private static Dictionary<string, Dictionary<int, procesoSinc>> procesos = new Dictionary<string, Dictionary<int, procesoSinc>>();
        /// <summary>
        /// One dictionary per thread, keyed by Google event id. A [ThreadStatic] field starts null
        /// on every thread, so both passes create it on first use. calendarAWelleto parks Google
        /// events here that the following welletoACalendar pass on the same thread should
        /// overwrite, which spares a second fetch.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, Google.Apis.Calendar.v3.Data.Event> cacheConflictos;
        public const string MOD_NAME = "SyncGoogleCalendar";
        /// <summary>
        /// Name of the appSettings key read in iniciarProceso. Any value other than "0", including
        /// a missing key, runs the sync on a new thread.
        /// </summary>
        public const string KEY_SYNC_MODE = "SyncGoogleMultiThread";
        private const string LOG_SEPARADOR = "-------------------------------------------------------------";
        /// <summary>
        /// Marker line written before the generated notes block in obtenerDatosNotas.
        /// eliminarNotasMN cuts a Google description at this marker, so generated text is never
        /// imported back as user notes.
        /// </summary>
        private const string DELIMITADOR_NOTAS = "<<<<< Datos WelleTo -- No anote nada debajo de este texto --";

        /// <summary>
        /// Null or empty text counts as no date. Any other text goes through Convert.ToDateTime
        /// under the thread's current culture and throws if it cannot be parsed.
        /// </summary>
        public static DateTime? max(DateTime? fecha1, String fecha2)
        {
            DateTime? fecha2Parsed = string.IsNullOrEmpty(fecha2) ? (DateTime?)null : Convert.ToDateTime(fecha2);
            return max(fecha1, fecha2Parsed);
        }
        /// <summary>
        /// Null-aware maximum: a null loses to any value, and two nulls give null. For example,
        /// max(null, 5 May) gives 5 May, and max(5 May, 7 May) gives 7 May.
        /// </summary>
        public static DateTime? max(DateTime? fecha1, DateTime? fecha2)
        {
            if (fecha1 == null && fecha2 == null)
                return null;
            else if (fecha1 == null) return fecha2;
            else if (fecha2 == null) return fecha1;
            if (fecha1 > fecha2)
                return fecha1;
            return fecha2;
        }

        /// <summary>
        /// Never returns null. A null instance is folded into the "" key, and the inner dictionary
        /// is created the first time an instance is asked for.
        /// </summary>
        public static Dictionary<int, procesoSinc> getProcesos(string instancia)
        {
            if (instancia == null)
                instancia = "";
            if (!procesos.ContainsKey(instancia))
                procesos.Add(instancia, new Dictionary<int, procesoSinc>());
            return procesos[instancia];
        }

        /// <summary>
        /// Picks the window for local actions. If a previous local-to-Google pass stored
        /// syncGoogleUltimaFechaWelleTo, only actions modified since that date are requested
        /// (soloModificados true). Otherwise every synced action from desde onwards is returned.
        /// </summary>
        private static DataTable obtenerDatosWelleTo(string instancia, int numEmpresa, DateTime desde, int usuario, confagenda conf)
        {
            DateTime fecha;
            bool useDate = false;
            if (conf.syncGoogleUltimaFechaWelleTo != null)
            {
                useDate = true;
                fecha = conf.syncGoogleUltimaFechaWelleTo.Value;
            }
            else
                fecha = desde;

            return servicioAgenda.ObtenerActuacionesSincronizadas(instancia, new[] { numEmpresa }, new[] { usuario }, fecha, soloModificados: useDate);
        }

        /// <summary>
        /// Returns null when the text cannot be parsed, including null text. Otherwise the text is
        /// parsed again with Convert.ToDateTime, and the Kind is set to Utc without shifting the
        /// clock value. Parsing uses the thread's current culture, which ejecucion sets at the
        /// start of each run.
        /// </summary>
        public static DateTime? convertirFechaGoogleADatetime(string fecha)
        {
            DateTime result;
            if (DateTime.TryParse(fecha, out result))
            {
                DateTimeKind k = result.Kind;
                result = DateTime.SpecifyKind(Convert.ToDateTime(fecha), DateTimeKind.Utc);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Writes only when debug mode is on, under the TEST_ERROR message type. Every other call
        /// in this class relies on this gate.
        /// </summary>
        private static void DebugLog(string msg)
        {
            if (ObtenerConfiguracion.ModoDebug)
                LogManager.RecordMessage(msg, LogManager.MessageType.TEST_ERROR);
        }

        /// <summary>
        /// Applies one Google event to the local store. It finds the local action by Google id and
        /// skips it if the stored googleDate already matches the event's Updated (or Created) time.
        /// Otherwise it creates or updates the action, or deletes it for a cancelled event when
        /// sincDelete is set. The result shows up only in the proceso counters and error text, and
        /// update and create failures are caught, so the caller's loop goes on.
        /// </summary>
        private static void sincronizarEventoGoogle(string instancia, int numEmpresa, procesoSinc proceso, int susuario, Google.Apis.Calendar.v3.Data.Event evento, bool sincDelete)
        {
            string notas, asunto;
            int suser = Convert.ToInt32(susuario), recordatorio;
            String loc;
            DateTime fechaInicio = DateTime.Now;
            DateTime fechaFin = DateTime.Now;
            DebugLog(LOG_SEPARADOR);
            DebugLog("SINCRONIZAR EVENTO GOOGLE A MN");
            DebugLog(LOG_SEPARADOR);
            DebugLog($"Evento {evento.Id}{Environment.NewLine}{(evento == null ? "(nil)" : "")}{evento?.Summary} {evento?.Start?.Date}");
            //Google Calendar da soporte a eventos recurrentes (evento.Recurrence != null), no obstante WelleTo no da soporte. 
            var actuacion = servicioAgenda.ObtenerActuacionGoogle(instancia, numEmpresa, new[] { susuario }, googleID: evento.Id);
            DebugLog($"Actuación: {actuacion?.sactuacion ?? "nil"}");
            // Updated is preferred, and Created is the fallback. If both are null, googleDate is
            // null.
            string googleDate = (evento.Updated != null ? evento.Updated : evento.Created)?.ToString();
            // Google marks deleted events with the status "cancelled". Such events skip the date
            // check below and go to the delete branch.
            bool borrado = evento.Status == "cancelled";
            if (borrado)
                DebugLog("EVENTO ELIMINADO");
            // A live event with no timestamp cannot be compared or stamped, so it is counted as a
            // Google-side error and ignored.
            if (String.IsNullOrEmpty(googleDate) && !borrado)
            {
                proceso.erroresGoogle++;
                LogManager.RecordError($"Evento de Google incorrecto. Se ignora");
                return;
            }
            if (!borrado)
            {
                DebugLog($"Fecha Google (String): {googleDate}");
                var googleDateTime = convertirFechaGoogleADatetime(evento.Updated != null ? evento.Updated : evento.Created);
                DebugLog($"Fecha Google (DateTime): {googleDateTime}");
                // After every write to Google, the local action stores the event's Updated value
                // (see SetGoogleID and CambiarGoogleID in welletoACalendar). A Google date within
                // 100 ms of the stored googleDate therefore means the event has not changed since
                // the last sync, and nothing is written.
                if (googleDateTime is null ||
                    // Si las fechas no coinciden en su mayor parte (100ms) se actualiza el registro.
                    (actuacion != null && fechasIguales(Convert.ToDateTime(googleDateTime), actuacion.googleDate, 100)))
                {
                    // Only an unreadable date is an error. A matching date returns silently.
                    if (googleDateTime == null)
                    {
                        proceso.error += $"Error al obtener la fecha de Google del evento {evento.Id} <br/>";
                        proceso.erroresGoogle++;
                    }
                    return;
                }
                
                // Removes the client-name prefix that obtenerDatosAsunto added when the action was
                // sent to Google, so the local subject does not grow on each round trip.
                asunto = quitarDatosAsunto(instancia, numEmpresa, evento.Summary, actuacion);
                // Drops the generated block after DELIMITADOR_NOTAS, so only the text a user wrote
                // is kept.
                notas = eliminarNotasMN(evento.Description);
                loc = evento.Location.truncar(75);
                // Timed events carry Start.DateTime and all-day events carry Start.Date. If
                // neither is set, fechaInicio keeps DateTime.Now. An unparseable value makes
                // .Value throw.
                if (evento.Start != null)
                {
                    if (!String.IsNullOrEmpty(evento.Start.DateTime))
                        fechaInicio = convertirFechaGoogleADatetime(evento.Start.DateTime.ToString()).Value;
                    else if (!String.IsNullOrEmpty(evento.Start.Date))
                        fechaInicio = convertirFechaGoogleADatetime(evento.Start.Date).Value;
                }
                if (evento.End != null)
                {
                    if (!String.IsNullOrEmpty(evento.End.DateTime))
                        fechaFin = convertirFechaGoogleADatetime(evento.End.DateTime).Value;
                    else if (!String.IsNullOrEmpty(evento.End.Date))
                        fechaFin = convertirFechaGoogleADatetime(evento.End.Date).Value;
                }
                // All-day means a start at hour 0 and an end exactly one day later. For example,
                // 00:00 on day D to 00:00 on D+1 is all-day, while an event ending on D+2 is not.
                var diaCompleto = evento.Start != null && evento.End != null && fechaInicio.Hour == 0 && fechaInicio.AddDays(1).CompareTo(fechaFin) == 0;
                DebugLog($"FechaInicio: {fechaInicio.ToShortDateString()} FechaFin: {fechaFin.ToShortDateString()} Todo el dia: {(diaCompleto ? "SI" : "NO")}");
                // The local store keeps an all-day event as 00:00 to 23:59 on the same day. On the
                // way back, welletoACalendar sees about 23.98 hours, rounds it to 24 and sends
                // start plus one day again.
                if (diaCompleto)
                    fechaFin = fechaInicio.AddHours(23).AddMinutes(59);
                // Only the first override reminder is used. Default reminders, or no reminders at
                // all, give -1 (no alarm index).
                if (evento.Reminders != null && evento.Reminders.UseDefault != true && evento.Reminders.Overrides != null && evento.Reminders.Overrides.Count > 0)
                {
                    EventReminder reminder = evento.Reminders.Overrides[0];
                    // The minutes become a negative offset. For example, 30 minutes gives
                    // TimeSpan(0, 0, -30, 0), which is minus 30 minutes. obtenerIndice then maps
                    // that offset to the local alarm index.
                    recordatorio = servicioAgenda.obtenerIndice(new TimeSpan(0, 0, -1 * (int)reminder.Minutes.GetValueOrDefault(), 0));
                }
                else
                    recordatorio = -1;
                // Update path. The existing created_on is kept (today if missing), the done flag
                // is kept from acturealizada == 1, and the event's Updated is stored as
                // fechaGoogle for the next unchanged-check.
                if (actuacion != null)
                {
                    try
                    {
                        DebugLog($"Actualizar actuación en MN ({actuacion?.id}-{actuacion?.sactuacion})");
                        servicioAgenda.ActualizarActuacionGoogle(instancia:instancia, numEmpresa:numEmpresa ,actuacion: actuacion, startTime:fechaInicio,
                            endTime: fechaFin, createdOn: actuacion.created_on ?? DateTime.Today, subusu: suser, realizada: (actuacion.acturealizada ?? 0) == 1,
                            privada: false, notas: notas, descripcion: asunto, ubicacion: loc, indiceAlarma: recordatorio, backcolor: null, eliminarDatosPeriodica: false, fechaGoogle: Convert.ToDateTime(convertirFechaGoogleADatetime(evento.Updated)));
                        DebugLog("ACTUALIZADA");
                        proceso.eventosActualizadosWelleTo++;
                    }
                    catch (Exception e)
                    {
                        string mensaje = $"Error actualizando evento en MN. fechaInicio: {fechaInicio.ToShortDateString()} fechaFin: {fechaFin.ToShortDateString()} asunto: {asunto}";
                        DebugLog(mensaje);
                        LogManager.RecordMessage(mensaje, LogManager.MessageType.WARNING);
                        LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
                        proceso.error += "Error actualizando en MN el evento de Google Calendar: " + asunto + Environment.NewLine;
                        proceso.erroresGoogle++;
                    }
                }
                else
                {
                    try
                    {
                        // Carries the Google id and Updated time into the new action, so later
                        // runs can find it by googleID and apply the 100 ms unchanged-check.
                        // Updated falls back to now.
                        GoogleCalendarEventInfo extraInfo = new GoogleCalendarEventInfo() { googleid = evento.Id, updated = Fechas.GetNullableDateTime(convertirFechaGoogleADatetime(evento.Updated)) ?? DateTime.Now };
                        DebugLog($"Crear actuación en MN ({evento?.Id})");
                        servicioAgenda.crearActuacionGoogle(instancia, numEmpresa, fechaInicio, fechaFin, Fechas.GetNullableDateTime(evento.Created) ?? DateTime.Now, suser, false, notas, asunto, loc, recordatorio, false, null, extraInfo);
                        DebugLog("CREADA");
                        proceso.eventosCreadosWelleTo++;
                    }
                    catch (Exception e)
                    {
                        string mensaje = $"Error creando actuación en MN. fechaInicio: {fechaInicio.ToShortDateString()} fechaFin: {fechaFin.ToShortDateString()} asunto: {asunto}";
                        DebugLog(mensaje);
                        LogManager.RecordMessage(mensaje, LogManager.MessageType.WARNING);
                        LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
                        proceso.error += "Error creando en MN el evento de Google Calendar: " + asunto + "<br/>";
                        proceso.erroresGoogle++;
                    }
                }
            }
            else if (sincDelete && actuacion != null)
            {
                // A segcli is a client history entry, deleted by client code, date and line. Every
                // other action is treated as segexp and deleted by expediente number, year, date
                // and line.
                if (actuacion is segcli)
                {
                    DebugLog($"Eliminar actuación cliente en MN ({actuacion?.id})");
                    var segcli = (segcli)actuacion;
                    servicioHistorial.borrarActuacionCliente(instancia, numEmpresa, segcli.icodcli, segcli.dfechaact, segcli.linea, true);
                }
                else
                {
                    DebugLog($"Eliminar actuación expediente en MN ({actuacion?.id})");
                    var segexp = (segexp)actuacion;
                    servicioHistorial.borrarActuacionExpediente(instancia, numEmpresa, segexp.inumexp, segexp.iyear, segexp.dfechaact, segexp.linea, true);
                }
                DebugLog("ELIMINADA");
                proceso.eventosEliminadosWelleTo++;
            }
            DebugLog("FIN SINCRONIZAR EVENTO GOOGLE");
            DebugLog(LOG_SEPARADOR);
        }

        /// <summary>
        /// Finds the first local row whose googleid matches the event id. It returns null when
        /// there is no table, which is always the case in one-way Google-to-local mode, so every
        /// event is then handled as having no local match.
        /// </summary>
        private static DataRow existeEventoMN(DataTable tabla, Google.Apis.Calendar.v3.Data.Event evento)
        {
            //Encontrar un registro en la tabla local (de MN) equivalente al evento de google
            if (tabla == null)
                return null;
            // Single quotes are doubled so that an id containing ' cannot end the string literal
            // in the DataTable filter expression. A null id is searched as an empty string.
            DataRow[] rows = tabla.Select("googleid LIKE '" + (evento.Id ?? "").Replace("'", "''") + "'");
            if (rows.Length > 0)
                return rows[0];
            return null;
        }

        /// <summary>
        /// Resolves the record that owns an action. A DBNull number gives null. A year that is a
        /// non-negative integer selects an expediente, and any other year (DBNull, non-numeric or
        /// negative) treats the number as a client code. For example, (12, 2023) looks up
        /// expediente 12/2023, and (12, -1) looks up client 12. Lookup failures are logged and give
        /// null.
        /// </summary>
        public static object getEntidadPpal(string instancia, int numEmpresa, object inumexp, object iyear)
        {
            if (inumexp is DBNull)
                return null;
            //inumexp e iyear pueden venir null si la actuacion es en la agenda
            try
            {
                int inumexpInt = Convert.ToInt32(inumexp);
                int iyearInt = -1;//Mostrador
                bool useExpediente = !(iyear is DBNull) && int.TryParse($"{iyear}", out iyearInt) && !(iyearInt < 0);
                if (useExpediente)
                    return FactoriaServicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexpInt, iyearInt, false);
                else
                    return FactoriaServicios.ServicioClientes.buscarCliente(instancia, numEmpresa, inumexpInt, false);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage($"Error al buscar la ficha {inumexp}/{iyear}" + e.ToString(), LogManager.MessageType.WARNING);
                return null;
            }
        }

        /// <summary>
        /// Finds the client behind the owner: directly for clientes, or through a positive
        /// codcliente for expedien. It returns "" when no client is found or the owner has some
        /// other type, so no prefix is added.
        /// </summary>
        private static string obtenerPrefijoAsunto(string instancia, int numEmpresa, string subject, object dataObj)
        {
            clientes cliente = null;
            if (dataObj is expedien)
            {
                expedien expediente = (expedien)dataObj;
                if (expediente != null && expediente.codcliente != null && expediente.codcliente > 0)
                    cliente = FactoriaServicios.ServicioClientes.buscarCliente(instancia, numEmpresa, expediente.codcliente.Value, true);
            }
            else if (dataObj is clientes)
                cliente = (clientes)dataObj;
            if (cliente == null) return string.Empty;
            // Workers (tipobd Trabajador) get no prefix. ". " is added only
            // when there is a subject to follow the name.
            string prefijo = cliente.tipobd == (int)ServicioClientes.tipoCliente.Trabajador ? string.Empty : cliente.snombrecli + (!String.IsNullOrEmpty(subject) ? ". " : string.Empty);
            return prefijo;
        }

        /// <summary>
        /// Adds the client prefix unless the subject already starts with it (case-insensitive,
        /// current culture), so calling it again does not double it. For example, client name NAME
        /// and subject "Juicio" give "NAME. Juicio", and an empty subject gives just "NAME".
        /// </summary>
        public static string obtenerDatosAsunto(string instancia, int numEmpresa, string subject, object dataObj)
        {
            string prefijo = obtenerPrefijoAsunto(instancia, numEmpresa, subject, dataObj);
            if (!String.IsNullOrEmpty(prefijo) && !subject.StartsWith(prefijo, StringComparison.CurrentCultureIgnoreCase))
                subject = prefijo + subject;
            return subject;
        }

        /// <summary>
        /// Reverses obtenerDatosAsunto for subjects coming from Google. It rebuilds the same prefix
        /// from the action's owner and strips it if the subject begins with it. The match here uses
        /// the default StartsWith, which is case-sensitive. The result is always passed through
        /// truncar(255).
        /// </summary>
        public static string quitarDatosAsunto(string instancia, int numEmpresa, string subject, IActuacion actuacion)
        {
            if (actuacion != null)
            {
                int inumexp;
                // -1 makes getEntidadPpal treat the number as a client code, which is what a
                // segcli needs.
                int iyear = -1;
                if (actuacion is segcli)
                    inumexp = ((segcli)actuacion).icodcli;
                else
                {
                    var expAct = ((segexp)actuacion);
                    inumexp = expAct.inumexp;
                    iyear = expAct.iyear;
                }
                var dataObj = getEntidadPpal(instancia, numEmpresa, inumexp, iyear);
                if (dataObj != null)
                {
                    string prefijo = obtenerPrefijoAsunto(instancia, numEmpresa, subject, dataObj);
                    if (!String.IsNullOrEmpty(prefijo) && subject != null && subject.StartsWith(prefijo))
                        subject = subject.Substring(prefijo.Length);
                }
            }
            return subject.truncar(255);
        }

        /// <summary>
        /// Builds the block of case details appended to the notes sent to Google. For an expediente
        /// it adds number/year, description, type lookups, own reference and client contacts. It
        /// adds the opposing party, court, lawyers and solicitors only when the matching
        /// configuration flag equals 1. For a client it adds only the contact lines. It returns ""
        /// for a null entity or when nothing was built.
        /// </summary>
        public static string obtenerDatosNotas(string instancia, int numEmpresa, config configuracion, object entidad)
        {
            if (entidad is null)
            {
                return "";
            }
            string textoAnadir = "";
            if (entidad is expedien)
            {
                //Ponemos todos los campos entre try porque podria ocurrir que falten las relaciones.
                try
                {
                    expedien expediente = entidad as expedien;
                    textoAnadir += getDiv($"Expediente: {expediente.expediente}/{expediente.iyear}");
                    textoAnadir += getDiv("Descripción Expediente: " + expediente.descripcion);
                    // Null and -1 both mean "not set" for these codes and skip the lookup.
                    if (expediente.itipoexp != null && expediente.itipoexp != -1)
                    {
                        try { 
                            textoAnadir = textoAnadir + getDiv("Tipo de Expediente: " + FactoriaServicios.ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, expediente.itipoexp.Value).tipoexp1);
                        } catch {/*No hacemos nada*/ }
                    }
                    if (expediente.itipoasunto != null && expediente.itipoasunto != -1)
                    {
                        try
                        {
                            textoAnadir = textoAnadir + getDiv("Tipo de Asunto: " + FactoriaServicios.ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, expediente.itipoasunto.Value).tipoasunto);
                        }
                        catch {/*No hacemos nada*/ }
                    }
                    if (expediente.codproce != null && expediente.codproce != -1)
                    {
                        try { 
                            textoAnadir = textoAnadir + getDiv("Tipo de Procedimiento: " + FactoriaServicios.ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, expediente.codproce.Value).procedimiento);
                        }
                        catch {/*No hacemos nada*/ }
                    }
                    if (!string.IsNullOrEmpty(expediente.srefabogado))
                        textoAnadir += getDiv("Ref. Propia: " + expediente.srefabogado);
                    if (expediente.codcliente != null && expediente.codcliente != -1)
                    {
                        // asignarCadenaTempCliente returns null when the client lookup fails, and
                        // += turns that into nothing.
                        textoAnadir += asignarCadenaTempCliente(instancia, numEmpresa, expediente.codcliente.Value);
                    }
                    if ((configuracion.bverficcont == 1) && (expediente.codcontrario != null && expediente.codcontrario > -1))
                    {
                        try
                        {
                            var contrario = FactoriaServicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, expediente.codcontrario.Value);
                            textoAnadir += getDiv("Contrario: " + contrario.snombreclicon);
                        }
                        catch {/*No hacemos nada*/ }
                    }
                    // Núm. Autos sits in the same try as the court lookup, so it is shown only
                    // when a court was found.
                    if (configuracion.bverficjuzga == 1 && (expediente.codjuzga != null && expediente.codjuzga > -1))
                    {
                        try
                        {
                            var juzgado = FactoriaServicios.ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, expediente.codjuzga.Value, true);
                            textoAnadir = textoAnadir + getDiv("Juzgado: " + juzgado.juzgado1);
                            textoAnadir += getDiv("Núm. Autos: " + expediente.snumasunto);
                        }
                        catch {/*No hacemos nada*/ }
                    }
                    if (configuracion.bverficabog == 1)
                    {
                        if ((expediente.codpropro != null && expediente.codpropro > -1))
                        {
                            try
                            {
                                var abogado = FactoriaServicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, expediente.codpropro.Value);
                                textoAnadir = textoAnadir + getDiv("Abogado Propio: " + abogado.snombreabo);
                            }
                            catch {/*No hacemos nada*/ }
                        }
                        if ((expediente.codabocon != null && expediente.codabocon > -1))
                        {
                            try
                            {
                                var abogado = FactoriaServicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, expediente.codabocon.Value);
                                textoAnadir = textoAnadir + getDiv("Abogado Contrario: " + abogado.snombreabo);
                            }
                            catch {/*No hacemos nada*/ }
                        }
                    }
                    if (configuracion.bverficproc == 1)
                    {
                        if ((expediente.codabopro != null && expediente.codabopro > -1))
                        {
                            try
                            {
                                var procurador = FactoriaServicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, expediente.codabopro.Value);
                                textoAnadir = textoAnadir + getDiv("Procurador Propio: " + procurador.snombrepro);
                            }
                            catch {/*No hacemos nada*/ }
                        }
                        if ((expediente.codprocon != null && expediente.codprocon > -1))
                        {
                            try
                            {
                                var procurador = FactoriaServicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, expediente.codprocon.Value);
                                textoAnadir = textoAnadir + getDiv("Procurador Contrario: " + procurador.snombrepro);
                            }
                            catch {/*No hacemos nada*/ }
                        }
                    }
                }
                catch {/*No hacemos nada*/ }
            }
            else if (entidad is clientes)
            {
                textoAnadir = textoAnadir + asignarCadenaTempCliente(instancia, numEmpresa, entidad as clientes);
            }
            // The marker goes in front of the generated lines. When the description comes back
            // from Google, eliminarNotasMN cuts everything from the marker onwards.
            if (!string.IsNullOrEmpty(textoAnadir))
                textoAnadir = getDiv(DELIMITADOR_NOTAS) + textoAnadir;
            return textoAnadir;
        }

        /// <summary>
        /// Returns the text preceded by Environment.NewLine. Every generated line, including the
        /// marker, therefore starts on its own line.
        /// </summary>
        private static string getDiv(string cadena)
        {
            return Environment.NewLine + cadena;
        }

        /// <summary>
        /// The client type and name always come first. Phones, mobile and email are added only when
        /// non-empty. Any exception leaves whatever text was already built.
        /// </summary>
        private static String asignarCadenaTempCliente(string instancia, int numEmpresa, clientes cliente)
        {
            String cadena = "";
            try
            {
                cadena += getDiv(FactoriaServicios.ServicioClientes.obtenerTipoCliente(cliente) + ": " + cliente.snombrecli);
                if (!string.IsNullOrEmpty(cliente.stelefonocli))
                    cadena += getDiv("Teléfono 1: " + cliente.stelefonocli);
                if (!string.IsNullOrEmpty(cliente.telefono2))
                    cadena += getDiv("Teléfono 2: " + cliente.telefono2);
                if (!string.IsNullOrEmpty(cliente.smovilcli))
                    cadena += getDiv("Móvil: " + cliente.smovilcli);
                if (!string.IsNullOrEmpty(cliente.email))
                    cadena += getDiv("Correo: " + cliente.email);
            }
            catch {/*No hacemos nada*/ }
            return cadena;
        }
        /// <summary>
        /// Looks up the client by code with the same flag as obtenerPrefijoAsunto and formats it.
        /// Any failure gives null.
        /// </summary>
        private static String asignarCadenaTempCliente(string instancia, int numEmpresa, int codCliente)
        {
            try
            {
                var cliente = FactoriaServicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codCliente, true);
                return asignarCadenaTempCliente(instancia, numEmpresa, cliente);
            }
            catch {/*No hacemos nada*/ }
            return null;
        }
        /// <summary>
        /// Elimina el texto insertado en el campo Description de Google que ha sido generado por WelleTo.
        /// </summary>
        /// <param name="texto">Texto que viene de Google Calendar (event.Description)</param>
        public static String eliminarNotasMN(String texto)
        {
            if (String.IsNullOrEmpty(texto))
                return "";
            // Everything from the marker onwards was generated by obtenerDatosNotas.
            int posDelim = texto.IndexOf(DELIMITADOR_NOTAS);
            if (posDelim > -1)
            {
                // A marker at position 0 means the user wrote no notes above it.
                if (posDelim == 0)
                    return "";
                else
                {
                    string resultado = texto.Substring(0, posDelim);
                    // getDiv put one NewLine before the marker, and it is removed here. For
                    // example, "Call back" + NewLine + marker + ... gives back exactly "Call
                    // back".
                    if (resultado.EndsWith(Environment.NewLine))
                        resultado = resultado.Remove(resultado.Length - Environment.NewLine.Length);
                    return resultado;
                }
            }
            return texto;
        }

        /// <summary>
        /// One-way local-to-Google entry. It loads the local rows for this operator and runs the
        /// main pass with no exceptions set.
        /// </summary>
        public static void welletoACalendar(string instancia, int numEmpresa, procesoSinc proceso, int susuario, DateTime desde, GoogleCalendarV3 servicio, confagenda conf, config configuracion, int codOpe)
        {
            var tabla = obtenerDatosWelleTo(instancia, numEmpresa, desde, susuario, conf);
            welletoACalendar(instancia, numEmpresa, proceso, susuario, servicio, conf, tabla, null, configuracion, codOpe);
        }

        /// <summary>
        /// Example: 10:00:00.050 against 10:00:00.120 differ by 70 ms, which is below 100, so the
        /// dates count as equal. A 150 ms gap does not. The comparison is strict, so exactly 100 ms
        /// is not equal.
        /// </summary>
        public static bool fechasIguales(DateTime? fechaGoogle, DateTime? fechaGuardada, int margen = 100/*ms*/)
        {
            if (!fechaGuardada.HasValue && !fechaGoogle.HasValue) return true; // Nothing to compare.
            if (!fechaGuardada.HasValue || !fechaGoogle.HasValue) return false; // Cannot compare because at least one didn't have a value.
            return Math.Abs((fechaGoogle.Value - fechaGuardada.Value).TotalMilliseconds) < margen; // Add close margin. Times always closes, but not exact.
        }

        /// <summary>
        /// Sends each local row to Google. For every row it builds the subject, start and end,
        /// notes and alarm. It then updates the row's Google event if it has one, or creates an
        /// event and stores the new id, recreating events that Google reports as missing (404).
        /// Rows whose googleID is in excepciones are skipped. The last local sync date is advanced
        /// only if no local-side error was recorded.
        /// </summary>
        private static void welletoACalendar(string instancia, int numEmpresa, procesoSinc proceso, int susuario, GoogleCalendarV3 servicio, confagenda conf, DataTable tabla, HashSet<string> excepciones, config configuracion, int codOpe)
        {
            string notas, asunto, googleId;
            int suser = Convert.ToInt32(susuario), id, recordatorio;
            string loc;
            DateTime fecha = DateTime.MinValue, fechaInicio, fechaFin;
            Google.Apis.Calendar.v3.Data.Event eventoGoogle = null;
            TimeSpan? tiempoAvisar = null;
            DateTime? lastGoogleUpdatedGoogle = null;
            // The start time of this pass, not its end, is what gets stored as the new last local
            // sync date.
            DateTime? lastSync = DateTime.Now;
            string idCalendario = String.IsNullOrEmpty(conf.syncGoogleCalendarID) ? conf.syncGoogleCuenta : conf.syncGoogleCalendarID; //Hasta cuando no se escribe el id del calendario, por defecto el destino es primary (lo que indica syncGoogleCuenta, donde se guarda el correo electronico)
            DebugLog("SINCRONIZAR EVENTOS MN A CALENDAR");
            if (cacheConflictos == null)
                cacheConflictos = new Dictionary<string, Google.Apis.Calendar.v3.Data.Event>();
            DebugLog(LOG_SEPARADOR);
            foreach (DataRow row in tabla.Rows)
            {
                var dataObj = getEntidadPpal(instancia, numEmpresa, row["inumexp"], row["iyear"]);
                googleId = row["googleID"].ToString();
                if (excepciones != null && excepciones.Contains(googleId))
                    continue;
                asunto = obtenerDatosAsunto(instancia, numEmpresa, row["sactuacion"].ToString(), dataObj);
                // Missing date: today (now). Missing start time: midnight.
                if (!(row["dfechaact"] == DBNull.Value))
                    fecha = Convert.ToDateTime(row["dfechaact"]);
                else
                    fecha = DateTime.Now;
                DateTime horaInicio = DateTime.Now;
                if (!(row["horainiact"] == DBNull.Value))
                    horaInicio = Convert.ToDateTime(row["horainiact"]);
                else
                    horaInicio = new DateTime(1900, 1, 1, 0, 0, 0);
                // The day comes from dfechaact and the clock time from horainiact. For example, 3
                // March plus 1900-01-01 09:30 gives 3 March 09:30.
                fechaInicio = new DateTime(fecha.Year, fecha.Month, fecha.Day, horaInicio.Hour, horaInicio.Minute, horaInicio.Second);
				DateTime horaFin;
                if (!(row["horafinact"] == DBNull.Value))
                    horaFin = Convert.ToDateTime(row["horafinact"]);
                else
                    horaFin = new DateTime(1900, 1, 1, 0, 0, 0);
                // End: the day of fecharealizacion at horafinact (midnight if missing). Without
                // fecharealizacion, the start day at horafinact. Without either, start plus one
                // hour.
                if (!(row["fecharealizacion"] == DBNull.Value))
                {
                    DateTime fechaFinActuacion = Convert.ToDateTime(row["fecharealizacion"]);
                    fechaFin = new DateTime(fechaFinActuacion.Year, fechaFinActuacion.Month, fechaFinActuacion.Day, horaFin.Hour, horaFin.Minute, horaFin.Second);
                }
                else
                    if (!(row["horafinact"] == DBNull.Value))
                {
                    fechaFin = new DateTime(fechaInicio.Year, fechaInicio.Month, fechaInicio.Day, horaFin.Hour, horaFin.Minute, horaFin.Second);
                }
                else
                {
                    fechaFin = fechaInicio.AddHours(1);
                }
                // An end earlier than the start is replaced by start plus one hour.
                if (fechaFin < fechaInicio)
                    fechaFin = fechaInicio.AddHours(1);//Si por mala configuración del operador las fechas son iguales el evento no se crea.
                // A span that rounds to 24 hours is sent as all-day. For example, 00:00 to 23:59
                // is 23.98 hours, which rounds to 24. The end is then moved to start plus one day
                // before the Google call.
                bool todoElDia = Math.Round((fechaFin - fechaInicio).TotalHours) == 24;
                DebugLog($"Actuación {asunto} {fechaInicio} (Google ID:{googleId})");
                // User notes, converted from RTF to plain text, followed by the generated details
                // block that eliminarNotasMN later strips.
                notas = row["notas"].ToString().convertirRtfToText() + obtenerDatosNotas(instancia, numEmpresa, configuracion, dataObj);
                loc = row["googleLoc"].ToString();
                id = Convert.ToInt32(row["id"] + "");
                if (row["googleDate"] is DBNull)
                    lastGoogleUpdatedGoogle = null;
                else
                    lastGoogleUpdatedGoogle = Convert.ToDateTime(row["googleDate"]);
                DebugLog($"Fecha Google: {lastGoogleUpdatedGoogle?.ToShortDateString() ?? "(nill)"}");
                // An alarm is sent only when alarmaven is "1" and an index is present.
                // obtenerTiempo turns the index into the lead time.
                if (row["alarmaven"].ToString() == "1" && !(row["indexalven"] is DBNull))
                {
                    tiempoAvisar = servicioAgenda.obtenerTiempo(Convert.ToInt32(row["indexalven"]));
                }
                else
                    tiempoAvisar = null;
                try
                {
                    // A row with a Google id uses the event parked by calendarAWelleto if there is
                    // one. Otherwise the event is fetched, and a fetch for an id that no longer
                    // exists ends in the 404 handler below.
                    if (!String.IsNullOrEmpty(googleId))
                    {
                        // Si el Google ID esta presente tomamos la posibilidad de que exista en cache la información del evento (GET realizado en METHOD `GoogleCalendarV3.GetEvents`).
                        if (cacheConflictos.ContainsKey(googleId))
                        {
                            DebugLog($"Existe evento {googleId} en cache");
                            eventoGoogle = cacheConflictos[googleId];
                            // Removing the entry means each cached event serves one row.
                            // calendarAWelleto clears whatever is left after this pass.
                            cacheConflictos.Remove(googleId);
                        }
                        else
                        {
                            DebugLog($"No existe evento {googleId} en cache");
                            eventoGoogle = servicio.obtenerEvento(idCalendario, googleId);
                            DebugLog($"Evento {googleId}-{(eventoGoogle?.Summary)} {(eventoGoogle?.Start?.Date ?? "")}");
                        }
                    }
                    if (todoElDia)
                        fechaFin = fechaInicio.AddDays(1);
                    DebugLog($"Evento Google: {eventoGoogle?.Summary ?? "(nil)"}");
                    // googleId is checked too, because eventoGoogle is declared outside the loop
                    // and may still hold the previous row's event.
                    if (!String.IsNullOrEmpty(googleId) && eventoGoogle != null)
                    {
                        //ACTUALIZA
                        try
                        {
                            DebugLog("Fecha Inicio: " + eventoGoogle?.Start?.Date);
                            DebugLog($"ACTUALIZANDO EVENTO {eventoGoogle?.Id}");
                            var evento = servicio.actualizarEvento(idCalendario, eventoGoogle, asunto, notas, loc, fechaInicio, fechaFin, tiempoAvisar);
                            DebugLog("ACTUALIZADO");
                            // A null result is treated as Google refusing the request. The row is
                            // counted as an error and skipped with continue, which also skips its
                            // progress notification.
                            if (evento == null)
                            {
                                LogManager.RecordMessage($"Evento no actualizado en Google Calendar por exceso de peticiones. ID_actuacion: {id} ID_Google: {googleId}", LogManager.MessageType.WARNING);
                                proceso.error += $"Google ha rechazado la petición. Evento no actualizado: {asunto}<br/>";
                                proceso.erroresWelleTo++;
                                continue;
                            }
                            // Uses the Updated of the event as read before this update.
                            proceso.ultimaFechaGoogle = max(proceso.ultimaFechaGoogle, convertirFechaGoogleADatetime(eventoGoogle.Updated));
                            // Stores the new Updated as googleDate, which lets the Google-to-local
                            // pass see this event as unchanged within 100 ms.
                            servicioAgenda.CambiarGoogleID(instancia, numEmpresa, susuario, id, eventoGoogle.Id, Convert.ToDateTime(convertirFechaGoogleADatetime(evento.Updated)));
                            proceso.eventosActualizadosGoogle++;
                            DebugLog($"GOOGLE ID ACTUALIZADO");
                        }
                        catch (Exception e)
                        {
                            LogManager.RecordMessage($"Error actualizando evento en Google Calendar. ID_actuacion: {id} ID_Google: {googleId}", LogManager.MessageType.WARNING);
                            LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
                            proceso.error += "Error actualizando en Google Calendar el evento: " + asunto + "<br/>";
                            proceso.erroresWelleTo++;
                        }
                    }
                    else
                    {
                        //CREA un nuevo evento en google
                        try
                        {
                            DebugLog("CREANDO EVENTO");
                            // After the event is created, the local action is read from client or
                            // expediente history, depending on the owner's type, and gets the new
                            // Google id and Updated.
                            var evento = servicio.crearEvento(idCalendario, asunto, notas, loc, fechaInicio, fechaFin, tiempoAvisar);
                            DebugLog("CREADO");
                            IActuacion act;
                            if (dataObj is clientes)
                                act = FactoriaServicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, id, true);
                            else
                                act = FactoriaServicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, id, false);
                            DebugLog($"Actualizando googleID de actuación {act?.id}-{act?.sactuacion}");
                            servicioAgenda.SetGoogleID(instancia, numEmpresa, susuario, act, evento.Id, Convert.ToDateTime(convertirFechaGoogleADatetime(evento.Updated)));
                            DebugLog($"GoogleID de actuación actualizado");
                            proceso.eventosCreadosGoogle++;
                        }
                        catch (Exception e)
                        {
                            LogManager.RecordMessage("Error creando evento en Google Calendar. ID_actuacion: " + id, LogManager.MessageType.WARNING);
                            LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
                            proceso.error += "Error creando en Google Calendar el evento: " + asunto + "<br/>" + e.Message + "<br/>";
                            proceso.erroresWelleTo++;
                        }
                    }
                }
                catch (GoogleApiRequestException errorGoogle)
                {
                    // Si la api da un error trataremos de recuperar el 404.
                    if (errorGoogle.RequestError != null && errorGoogle.RequestError.Code == 404)
                    {
                        // Si el evento con el googleId de la base de datos no existe lo crearemos en el calendario.
                        DebugLog($"No se encuentra el evento en Google. Se crea para {asunto}-{fechaInicio}");
                        var evento = servicio.crearEvento(idCalendario, asunto, notas, loc, fechaInicio, fechaFin, tiempoAvisar);
                        DebugLog("CREADO");
                        servicioAgenda.CambiarGoogleID(instancia, numEmpresa, susuario, id, evento.Id, Convert.ToDateTime(convertirFechaGoogleADatetime(evento.Updated)));
                        proceso.eventosCreadosGoogle++;
                    }
                    else
                    {
                        throw;
                    }
                }
                // One notification for each row handled.
                proceso.notificarProgreso(tipoSincronizacion.WelleToAGoogle);
            }
            // erroresWelleTo counts failures of this pass across all rows, so a single failed row
            // keeps the old date, and the next run re-reads those rows.
            if (proceso.erroresWelleTo == 0 && lastSync != null)
            {
                DebugLog("ACTUALIZANDO FECHA ULTIMA GOOGLE");
                actualizarFechaUltimaSincronizacionGoogleWelleTo(instancia, codOpe, lastSync.Value);
            }
            DebugLog("FIN SINCRONIZAR EVENTOS MN A CALENDAR");
            DebugLog(LOG_SEPARADOR);
        }

        /// <summary>
        /// Stores the Google-side date (fechaMN false).
        /// </summary>
        private static void actualizarFechaUltimaSincronizacionGoogleGoogle(string instancia, int codOpe, DateTime fecha)
        {
            actualizarFechaSync(instancia, codOpe, fecha, false);
        }

        /// <summary>
        /// Stores the local-side date (fechaMN true).
        /// </summary>
        private static void actualizarFechaUltimaSincronizacionGoogleWelleTo(string instancia, int codOpe, DateTime fecha)
        {
            actualizarFechaSync(instancia, codOpe, fecha, true);
        }

        /// <summary>
        /// Reads the agenda configuration again from storage rather than using the caller's copy.
        /// It moves the chosen date only forward, then saves the configuration in every case. For
        /// example, with 10:00 stored, a call with 09:00 leaves 10:00 and a call with 11:00 stores
        /// 11:00.
        /// </summary>
        private static void actualizarFechaSync(string instancia, int codOpe, DateTime fecha, bool fechaMN)
        {
            var conf = FactoriaServicios.ServicioComun.obtenerConfiguracionAgenda(instancia, codOpe, ObtenerConfiguracion.version.abogados);
            var fechaConfig = fechaMN ? conf.syncGoogleUltimaFechaWelleTo : conf.syncGoogleUltimaFechaGoogle;
            if (!fechaConfig.HasValue || fechaConfig.Value.CompareTo(fecha) < 0)
            {
                if (fechaMN)
                    conf.syncGoogleUltimaFechaWelleTo = fecha;
                else
                    conf.syncGoogleUltimaFechaGoogle = fecha;
            }
            FactoriaServicios.ServicioComun.actualizarConfiguracionAgenda(instancia, conf);
        }

        /// <summary>
        /// Reads Google events changed since the last Google date, or since desde on the first run,
        /// and handles each one. Without a local match, or in one-way mode, the event is applied
        /// locally. In two-way mode with a match, tipoConfl decides. The local-to-Google pass then
        /// runs with the same local table, and the newest Google date seen is stored.
        /// </summary>
        public static void calendarAWelleto(string instancia, int numEmpresa, procesoSinc proceso, int susuario, DateTime desde, GoogleCalendarV3 servicio, bool bidireccional, tipoConflicto tipoConfl, confagenda conf, config configuracion, int codOpe)
        {
            DateTime ultimaFecha;
            bool usarUltimaFechaConsulta = false;
            DataTable dataTableWelleTo = null;//Se usa para comprobar cada evento de Google
            HashSet<string> excepciones = new HashSet<string>();
            DebugLog(LOG_SEPARADOR);
            DebugLog("SINCRONIZAR EVENTOS GOOGLE A MN");
            if (cacheConflictos == null)
                cacheConflictos = new Dictionary<string, Google.Apis.Calendar.v3.Data.Event>();
            if (conf.syncGoogleUltimaFechaGoogle != null)
            {
                usarUltimaFechaConsulta = true;
                ultimaFecha = conf.syncGoogleUltimaFechaGoogle.Value;
            }
            else
                proceso.ultimaFechaGoogle = ultimaFecha = desde;//En la primera sincronización se comienza desde la fecha por defecto
            // The local table is loaded only in two-way mode. It is both the lookup table for
            // conflicts and the input of the second pass.
            if (bidireccional)
                dataTableWelleTo = obtenerDatosWelleTo(instancia, numEmpresa, desde, susuario, conf);
            string idCalendario = String.IsNullOrEmpty(conf.syncGoogleCalendarID) ? conf.syncGoogleCuenta : conf.syncGoogleCalendarID; //Hasta cuando no se escribe el id del calendario, por defecto el destino es primary (lo que indica syncGoogleCuenta, donde se guarda el correo electronico)
            var events = servicio.GetEvents(idCalendario, ultimaFecha, usarUltimaFechaConsulta, bidireccional);
            DebugLog($"Resolución de conflictos: {tipoConfl}");
            DebugLog($"Sincronizando {conf.syncGoogleCuenta} ({events.Values.Count} eventos Google nuevos)");
            int curEvent = 0;
            foreach (var googleEvent in events.Values)
            {
                DebugLog(LOG_SEPARADOR);
                DebugLog($"Evento {googleEvent.Id} : {googleEvent.Summary} Estado: {googleEvent.Status}");
                DataRow rowEventoWelleTo = existeEventoMN(dataTableWelleTo, googleEvent);
                DebugLog($"Evento MN: {(rowEventoWelleTo != null ? rowEventoWelleTo["sactuacion"] : "(nil)")}");
                // Sincroniza en base a una bidireccionalidad y resoluciones de conflictos (entre otras) si hay que reubicar la actuación de forma remota (google ID remoto vs local)
                if (bidireccional && rowEventoWelleTo != null)
                {
                    switch (tipoConfl)
                    {

                        //Prevalece el evento google
                        case SincronizacionAutomatica.tipoConflicto.prevaleceGoogle:
                            sincronizarEventoGoogle(instancia, numEmpresa, proceso, susuario, googleEvent, conf.syncGoogleDelete);
                            // Every googleId added to excepciones is skipped by welletoACalendar,
                            // so the side just written from Google is not pushed straight back.
                            excepciones.Add(googleEvent.Id);//Evitar que por el otro lado se sincronize la actuacion correspondiente al evento de Google ya actualizado
                            break;
                        //Prevalece la fecha más reciente
                        case SincronizacionAutomatica.tipoConflicto.masReciente:
                            DateTime fechaWelleToline = DateTime.Now;
                            DateTime? lastModified;
                            // Without modified_on, idAct is split on '-'. Three parts are read as
                            // client code, date and line (client history). Any other count is read
                            // as client code, expediente number, date at index 2 and line at the
                            // last index. The change date then comes from
                            // SincronizarModifiedOnEvents, or falls back to the action date.
                            if (rowEventoWelleTo["modified_on"] is DBNull)
                            {
                                string[] googleLine = Convert.ToString(rowEventoWelleTo["idAct"]).Split('-');
                                int line = googleLine.Length;
                                int linea = Convert.ToInt32(googleLine[line - 1]);
                                int nInt_cli = Convert.ToInt32(googleLine[0]);
                                if (line == 3)
                                {
                                    //segcli
                                    DateTime fechaact = Convert.ToDateTime(googleLine[1]);
                                    var dataRow = FactoriaDAOs.HistorialClientesDAO.buscar(instancia, numEmpresa, nInt_cli, fechaact, linea, true);
                                    lastModified = servicioAgenda.SincronizarModifiedOnEvents(instancia, numEmpresa, dataRow);
                                    fechaWelleToline = lastModified ?? dataRow.dfechaact;
                                }
                                else
                                {
                                    //segexp
                                    DateTime fechaact = Convert.ToDateTime(googleLine[2]);
                                    int nInt_exp = Convert.ToInt32(googleLine[1]);
                                    var dataRow = FactoriaDAOs.HistorialExpedientesDAO.buscar(instancia, numEmpresa, nInt_cli, nInt_exp, fechaact, linea, true);
                                    lastModified = servicioAgenda.SincronizarModifiedOnEvents(instancia, numEmpresa, dataRow);
                                    fechaWelleToline = lastModified ?? dataRow.dfechaact;
                                }
                            }
                            else
                            {
                                fechaWelleToline = Convert.ToDateTime(rowEventoWelleTo["modified_on"]);
                            }
                            // Updated is preferred, and Created is the fallback. An unreadable
                            // date skips the event, so it also does not move ultimaFechaGoogle.
                            var fechaGoogle = convertirFechaGoogleADatetime(googleEvent.Updated ?? googleEvent.Created);
                            if (fechaGoogle == null)
                            {
                                LogManager.RecordWarning($"No se ha podido formatear la fecha de google del evento {googleEvent.Id}");
                                proceso.erroresGoogle++;
                                continue;
                            }
                            switch (fechaWelleToline.CompareTo(fechaGoogle))
                            {
                                //fecha WelleTo < fecha google.Evento google mas reciente
                                case -1:
                                    DebugLog("MN OBSOLETO");
                                    sincronizarEventoGoogle(instancia, numEmpresa, proceso, susuario, googleEvent, conf.syncGoogleDelete);
                                    excepciones.Add(googleEvent.Id);//Evitar que por el otro lado se sincronize la actuacion correspondiente al evento de Google ya actualizado
                                    break;
                                //fecha WelleTo = fecha google.Iguales.No se hace nada
                                case 0:
                                    DebugLog("IGUALES");
                                    excepciones.Add(googleEvent.Id);//Evitar que por el otro lado se sincronize la actuacion correspondiente al evento de Google ya actualizado
                                    break;
                                //fecha WelleTo > fecha google.Evento WelleTo mas reciente.Se actualizará en el otro lado
                                case 1:
                                    DebugLog("GC OBSOLETO");
                                    // The Google copy is older, so it is parked in
                                    // cacheConflictos. The later WelleTo-to-Google pass takes it
                                    // from there instead of fetching it again, and overwrites it
                                    // with the local data.
                                    cacheConflictos.Add(googleEvent.Id, googleEvent);
                                    break;
                            }
                            break;
                        //No hacer nada
                        case tipoConflicto.noHacerNada:
                            // Nothing is written locally, and the exclusion keeps the second pass
                            // from writing to Google.
                            excepciones.Add(googleEvent.Id);//Evitar que por el otro lado se sincronize la actuacion correspondiente al evento de Google ya actualizado
                            break;
                        //Prevalece el evento MN
                        case tipoConflicto.prevaleceWelleTo:
                            // When WelleTo prevails, nothing is written locally. The event is
                            // only cached so that the local-to-Google pass pushes the local
                            // version over it.
                            cacheConflictos.Add(googleEvent.Id, googleEvent);
                            break;
                    }
                }
                else
                {
                    DebugLog("Evento MN NULL" + Environment.NewLine + $"Se crea evento Google {googleEvent?.Id}-{googleEvent?.Summary}");
                    //No existe un equivalente en base de datos. Crear o actualizar el evento de google según corresponda
                    sincronizarEventoGoogle(instancia, numEmpresa, proceso, susuario, googleEvent, conf.syncGoogleDelete);
                }
                // Every handled event moves the newest-seen Google date forward, whichever
                // conflict branch ran.
                proceso.ultimaFechaGoogle = max(proceso.ultimaFechaGoogle, convertirFechaGoogleADatetime(googleEvent.Updated));
                curEvent++;
                proceso.notificarProgreso(tipoSincronizacion.GoogleAWelleTo);
            }
            // The second pass reuses dataTableWelleTo and the excepciones built above, then
            // empties the cache of parked events.
            if (bidireccional)
            {
                welletoACalendar(instancia, numEmpresa, proceso, susuario, servicio, conf, dataTableWelleTo, excepciones, configuracion, codOpe);
                cacheConflictos.Clear();
            }
            // Stored one second past the newest Updated seen, so the next run's starting point
            // lies beyond events already handled.
            if (proceso.ultimaFechaGoogle != null)
                actualizarFechaUltimaSincronizacionGoogleGoogle(instancia, codOpe, proceso.ultimaFechaGoogle.Value.AddSeconds(1));
            DebugLog("FIN SINCRONIZACION GOOGLE A MN");
            DebugLog(LOG_SEPARADOR);
        }

        /// <summary>
        /// Always registers a fresh run for the operator, replacing any earlier (finished) one, so
        /// counters start at zero.
        /// </summary>
        private static procesoSinc crearProceso(string instancia, int codigoOperador)
        {
            procesoSinc proceso = new procesoSinc();
            Dictionary<int, procesoSinc> procesosEmp = getProcesos(instancia);
            if (!procesosEmp.ContainsKey(codigoOperador))
                procesosEmp.Add(codigoOperador, proceso);
            else
                procesosEmp[codigoOperador] = proceso;
            return proceso;
        }

        /// <summary>
        /// Bundles the run's arguments into one object, because ejecucion receives them as a single
        /// thread-start parameter.
        /// </summary>
        public class opcionesSinc
        {
            #region Propiedades
            public string instancia { get; set; }
            public int numEmpresa { get; set; }
            public int codigoOperador { get; set; }
            public int usuario { get; set; }
            public DateTime desde { get; set; }
            public string nombre { get; set; }
            public GoogleCalendarV3 servicio { get; set; }
            public tipoSincronizacion tipoSinc { get; set; }
            public tipoConflicto tipoConf { get; set; }
            public confagenda conf { get; set; }
            public config configuracion { get; set; }
            #endregion
            public opcionesSinc(string instancia, int numEmpresa, int codigoOperador, int usuario, DateTime desde, string nombre, 
                GoogleCalendarV3 servicio, tipoSincronizacion tipoSinc, tipoConflicto tipoConf, confagenda conf, config configuracion)
            {
                this.instancia = instancia;
                this.numEmpresa = numEmpresa;
                this.codigoOperador = codigoOperador;
                this.usuario = usuario;
                this.desde = desde;
                this.nombre = nombre;
                this.servicio = servicio;
                this.tipoSinc = tipoSinc;
                this.tipoConf = tipoConf;
                this.conf = conf;
                this.configuracion = configuracion;
            }
        }

        /// <summary>
        /// Progress and result of one run, shared between the worker and callers of
        /// consultarProgreso. Counters and the error text (HTML with &lt;br/&gt;) only grow during
        /// the run. finalizado is set at the end.
        /// </summary>
        public class procesoSinc
        {
            /// <summary>
            /// Called with the run and the step, once per handled row or event and once more when
            /// the run ends.
            /// </summary>
            public delegate void OnUpdateProgressHandler(procesoSinc proceso, tipoSincronizacion paso);
            #region Propiedades
            public bool finalizado { get; set; }
            public bool cancelar { get; set; }
            public string error { get; set; }
            public bool errorFatal { get; set; }
            public DateTime ultimaSincronizacion { get; set; }
            public DateTime fechaInicio { get; set; }
            public bool errorAutenticacion { get; set; }
            public int eventosActualizadosGoogle { get; set; }
            public int eventosActualizadosWelleTo { get; set; }
            public int eventosCreadosWelleTo { get; set; }
            public int eventosCreadosGoogle { get; set; }
            public int eventosEliminadosGoogle { get; set; }
            public int eventosEliminadosWelleTo { get; set; }
            public int erroresWelleTo { get; set; }
            public int erroresGoogle { get; set; }
            /// <summary>
            /// Can be set from outside the assembly but read only inside it, through
            /// notificarProgreso.
            /// </summary>
            public OnUpdateProgressHandler OnUpdate { internal get; set; }
            public void notificarProgreso(tipoSincronizacion syncActual)
            {
                this.OnUpdate?.Invoke(this, syncActual);
            }
            /// <summary>
            /// Newest Google Updated seen in this run. calendarAWelleto stores it, plus one second,
            /// as the next starting point.
            /// </summary>
            public DateTime? ultimaFechaGoogle { get; set; }
            #endregion
            /// <summary>
            /// fechaInicio records when the run was registered.
            /// </summary>
            public procesoSinc()
            {
                eventosActualizadosGoogle = 0;
                eventosActualizadosWelleTo = 0;
                eventosCreadosWelleTo = 0;
                eventosCreadosGoogle = 0;
                eventosEliminadosGoogle = 0;
                eventosEliminadosWelleTo = 0;
                erroresWelleTo = 0;
                erroresGoogle = 0;
                error = "";
                finalizado = false;
                cancelar = false;
                errorFatal = false;
                ultimaFechaGoogle = null;
                fechaInicio = DateTime.Now;
            }
        }

        /// <summary>
        /// The numeric value is written to the configuration (syncGooglePrioridadConflictos), so
        /// member order matters. For example, masReciente is stored as 2.
        /// </summary>
        public enum tipoConflicto
        {
            prevaleceWelleTo,
            prevaleceGoogle,
            masReciente,
            noHacerNada
        }

        /// <summary>
        /// Also written to the configuration as a number. GoogleToWelleTo is an alias with the same
        /// value (1) as GoogleAWelleTo.
        /// </summary>
        public enum tipoSincronizacion
        {
            WelleToAGoogle,
            GoogleAWelleTo,
            ambasDirecciones,
            GoogleToWelleTo = GoogleAWelleTo
        }

        /// <summary>
        /// Same as the main overload with forzarReinicioSincronizacion set to false.
        /// </summary>
        public static procesoSinc iniciarProceso(string instancia, int numEmpresa, int codigoOperador, int usuario, DateTime desde, string nombre,
            GoogleCalendarV3 servicio, tipoSincronizacion tipoSinc, tipoConflicto tipoConf, bool automatica, confagenda conf, config configuracion, procesoSinc.OnUpdateProgressHandler onUpdate = null) => 
            iniciarProceso(instancia, numEmpresa, codigoOperador, usuario, desde, nombre, servicio, tipoSinc, tipoConf, automatica, conf, configuracion, false, onUpdate);

        /// <summary>
        /// Returns the existing run unchanged if one is still going. Otherwise it registers a new
        /// run, saves the chosen options into the agenda configuration, and starts ejecucion.
        /// Forcing a restart clears both last-sync dates, so both directions read again from desde.
        /// </summary>
        public static procesoSinc iniciarProceso(string instancia, int numEmpresa, int codigoOperador, int usuario, DateTime desde, string nombre, 
            GoogleCalendarV3 servicio, tipoSincronizacion tipoSinc, tipoConflicto tipoConf, bool automatica, confagenda conf, config configuracion, bool forzarReinicioSincronizacion, procesoSinc.OnUpdateProgressHandler onUpdate = null)
        {
            if (estaEnProgreso(instancia, codigoOperador))
                return consultarProgreso(instancia, codigoOperador);
            procesoSinc proceso = crearProceso(instancia, codigoOperador);
            if (onUpdate != null)
                proceso.OnUpdate = onUpdate;
            var opciones = new opcionesSinc(instancia, numEmpresa, codigoOperador, usuario, desde, nombre, servicio, tipoSinc, tipoConf, conf, configuracion);
            try
            {
                opciones.servicio = servicio;
                // The account name saved here is also the calendar id the passes fall back to when
                // no syncGoogleCalendarID is set.
                conf.syncGoogleCuenta = opciones.nombre;
                conf.syncGoogleTipoSincronizacion = Convert.ToInt16(opciones.tipoSinc);
                conf.syncGooglePrioridadConflictos = Convert.ToInt16(opciones.tipoConf);
                conf.syncGoogleAutomatica = automatica;
                if (forzarReinicioSincronizacion)
                {
                    conf.syncGoogleUltimaFechaGoogle = null;
                    conf.syncGoogleUltimaFechaWelleTo = null;
                }
                FactoriaServicios.ServicioComun.actualizarConfiguracionAgenda(instancia, conf);
                if (ConfigurationManager.AppSettings[KEY_SYNC_MODE] != "0")
                {
                    // The thread gets the options wrapped in an object array, matching the cast in
                    // ejecucion.
                    Thread hilo = new Thread(ejecucion);
                    object[] parametros = { opciones };
                    hilo.Start(parametros);
                }
                else
                {
                    // Inline mode blocks the caller until the run finishes. ejecucion catches the
                    // run's own failures.
                    ejecucion(new object[] { opciones });
                }
            }
            catch (Exception e)
            {
                proceso.errorFatal = true;
                proceso.finalizado = true;
                proceso.error += "<b>Ha ocurrido un error:</b><br/>" + e.Message;
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING, instancia);
            }            
            return proceso;
        }

        /// <summary>
        /// Body of a run. It sets the thread culture, finds the registered procesoSinc, runs the
        /// passes for the chosen sync type, and records authentication errors separately from other
        /// fatal errors. Finally it marks the run finished and sends one last notification.
        /// </summary>
        private static void ejecucion(object parameters)
        {
            // The culture is set on whichever thread runs the sync, because the passes parse and
            // format dates with the current culture.
            var culture = CultureInfo.GetCultureInfo(1034);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            object[] parametros = (object[])parameters;
            opcionesSinc opciones = (opcionesSinc)parametros[0];
            // The run is read back from the registry. This relies on crearProceso having
            // registered it under the same instance and operator.
            procesoSinc proceso = consultarProgreso(opciones.instancia, opciones.codigoOperador);
            DebugLog(LOG_SEPARADOR + Environment.NewLine + LOG_SEPARADOR);
            DebugLog($"INICIANDO SINCRONIZACION DE {opciones?.conf?.syncGoogleCuenta}");
            DebugLog($"Tipo: {opciones?.tipoSinc}");
            DebugLog(LOG_SEPARADOR);
            try
            {
                switch (opciones.tipoSinc)
                {
                    case tipoSincronizacion.WelleToAGoogle:
                        welletoACalendar(opciones.instancia, opciones.numEmpresa, proceso, opciones.usuario, opciones.desde, opciones.servicio, opciones.conf, opciones.configuracion, opciones.codigoOperador);
                        break;
                    case tipoSincronizacion.GoogleAWelleTo:
                        calendarAWelleto(opciones.instancia, opciones.numEmpresa, proceso, opciones.usuario, opciones.desde, opciones.servicio, false, opciones.tipoConf, opciones.conf, opciones.configuracion, opciones.codigoOperador);
                        break;
                    case tipoSincronizacion.ambasDirecciones:
                        calendarAWelleto(opciones.instancia, opciones.numEmpresa, proceso, opciones.usuario, opciones.desde, opciones.servicio, true, opciones.tipoConf, opciones.conf, opciones.configuracion, opciones.codigoOperador);
                        break;
                }
            }
            catch (NoGoogleAuthCodeException e)
            {
                proceso.errorAutenticacion = true;
                proceso.error = "<b>Error accediendo a la cuenta: </b>" + e.Message;
                LogManager.RecordMessage(e.Message, LogManager.MessageType.WARNING, opciones.instancia);
            }
            catch (Exception e)
            {
                proceso.errorFatal = true;
                proceso.error = "<b>Ha ocurrido un error durante la sincronización:</b><br/>" + e.Message;
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING, opciones.instancia);
            }
            finally
            {
                // The cache belongs to this thread. Clearing it stops an inline run, which reuses
                // the caller's thread, from carrying parked events into a later run.
                cacheConflictos?.Clear();
            }
            // finalizado is set only after all work and counters are done. estaEnProgreso depends
            // on this flag.
            proceso.ultimaSincronizacion = DateTime.Now;
            proceso.finalizado = true;
            DebugLog($"PROCESO DE {opciones?.conf?.syncGoogleCuenta} FINALIZADO");
            DebugLog(LOG_SEPARADOR + Environment.NewLine + LOG_SEPARADOR);
            proceso.notificarProgreso(opciones.tipoSinc);
            // NúmEventos adds created and updated events on both sides. Deletions are not
            // included.
            LogManager.RecordMessage($"Sincronización finalizada. Instancia: {opciones.instancia} Empresa: {opciones.numEmpresa} Nombre: {opciones.servicio.nombreUsuario} CodOpe: {opciones.codigoOperador} tipoConf/tipoSinc: {opciones.tipoConf}/{opciones.tipoSinc} Usuario: {opciones.usuario} NúmEventos: {proceso.eventosCreadosGoogle + proceso.eventosCreadosWelleTo + proceso.eventosActualizadosGoogle + proceso.eventosActualizadosWelleTo}");
        }

        /// <summary>
        /// Returns the current or last run for the operator, or null if none was ever registered
        /// for that instance.
        /// </summary>
        public static procesoSinc consultarProgreso(string instancia, int codigoOperador)
        {
            Dictionary<int, procesoSinc> procesosEmp = getProcesos(instancia);
            if (procesosEmp.ContainsKey(codigoOperador))
                return procesosEmp[codigoOperador];
            return null;
        }

        /// <summary>
        /// Removing an operator that has no entry does nothing.
        /// </summary>
        public static void eliminarProceso(string instancia, int codigoOperador)
        {
            getProcesos(instancia).Remove(codigoOperador);
        }

        /// <summary>
        /// True only while a registered run has not yet set finalizado.
        /// </summary>
        public static bool estaEnProgreso(string instancia, int codigoOperador)
        {
            Dictionary<int, procesoSinc> procesosEmp = getProcesos(instancia);
            return procesosEmp.ContainsKey(codigoOperador) && !procesosEmp[codigoOperador].finalizado;
        }

    }
}
