/*
 * Talks to Google Calendar API v3 through one CalendarService whose OAuth2 authenticator is the
 * GoogleAuthentication created in the constructor, so callers fill servicioAuthentication's tokens
 * before the first request. Reads list events or calendars, following page tokens for events,
 * while writes build an Event from plain values and insert or update it. Every request path
 * catches GoogleApiRequestException and passes it to AuxManageExceptions, which turns a 401 into
 * NoGoogleAuthCodeException carrying the authorization URL. Single-event get, create and update
 * retry on rate-limit 403s, sleeping longer on each retry, and return null once their retries run
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Google;
using Google.Apis.Calendar.v3;
using Modelo;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using DotNetOpenAuth.OAuth2;
using System.Net;
using Google.Apis.Authentication.OAuth2;
using Google.Apis;
using Google.Apis.Requests;
using System.Runtime.Remoting;
using System.Threading;
using Modelo.Conversores;
using Modelo.Logs;
using Schedule= Google.Apis.Calendar.v3.Data.CalendarListEntry;
using Event = Google.Apis.Calendar.v3.Data.Event;

namespace Modelo.GoogleApi
{
    public class GoogleCalendarV3
    {
        /// <summary>
        /// Status strings compared against and written to Event.Status; actualizarEvento swaps the
        /// cancelled value for the confirmed one.
        /// </summary>
        public const string CANCELLED_VALUE = "cancelled";
        public const string CONFIRMED_VALUE = "confirmed";

        /// <summary>
        /// Nombre del usuario de google autenticado
        /// </summary>
        public string nombreUsuario { get; private set; }
        private CalendarService service = null;

        /// <summary>
        /// Public so callers can set RefreshToken, AuthCode, instancia and CodOpe before a request
        /// triggers its GetAuthentication callback.
        /// </summary>
        public GoogleAuthentication servicioAuthentication = null;

        /// <summary>
        /// Seeded from the current millisecond and used only for the wait jitter in
        /// IsLimitExceededError.
        /// </summary>
        private Random randomGenerator = new Random(DateTime.Now.Millisecond);

        public GoogleCalendarV3()
        {
            servicioAuthentication = new GoogleAuthentication(GoogleAuthentication.googleApi.Calendar);
            // getGoogleAuthentication must run first because it creates
            // servicioAuthentication.provider, which the next lines use to build AuthURI with
            // access_type=offline appended.
            service = new CalendarService(servicioAuthentication.getGoogleAuthentication());
            IAuthorizationState state =servicioAuthentication.getAuthorizationState();
            servicioAuthentication.AuthURI = servicioAuthentication.provider.RequestUserAuthorization(state).ToString() + "&access_type=offline";
        }


        /// <summary>
        /// Only the side effect matters: Fetch runs the authenticator and throws if access fails,
        /// and the colors are discarded.
        /// </summary>
        public void TestAuthentication()
        {
            ColorsResource.GetRequest req = service.Colors.Get();
            Colors cols = req.Fetch();
        }

        /// <summary>
        /// Only an HTTP 401 inside the exception is converted; anything else returns normally so
        /// the caller can retry or rethrow. Because callers run this before the rate-limit check,
        /// an unauthorized request is never retried.
        /// </summary>
        private void AuxManageExceptions(Exception exc)
        {
            if (exc.InnerException != null && exc.InnerException is WebException)
            {
                WebException wex = (WebException)exc.InnerException;
                if (wex.Response != null && wex.Response is HttpWebResponse && ((HttpWebResponse)wex.Response).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                                            throw new NoGoogleAuthCodeException(servicioAuthentication.AuthURI, "Error accediendo a la cuenta. Solicite un nuevo código de acceso");
                }
            }
        }
        

        /// <summary>
        /// Returns true only for a 403 whose message is exactly one of the two rate-limit texts,
        /// after sleeping (retries + 1) times 10000 to 11000 ms; e.g. retries 0 waits about 10 to
        /// 11 s, and retries 2 about 30 to 33 s.
        /// </summary>
        private bool IsLimitExceededError(Google.Apis.Requests.RequestError error, int numberOfRetries)
        {
            bool waitBeforeRetry = 
                error != null && error.Code == 403
                && error.Message != null && (error.Message == "Rate Limit Exceeded"
                || error.Message == "User Rate Limit Exceeded");

            if (waitBeforeRetry)
            {
                int random_time = 10000 + randomGenerator.Next(1001);
                int sleep_time = (numberOfRetries + 1) * random_time;
                Thread.Sleep(sleep_time);
            }
            return waitBeforeRetry;
        }

        /// <summary>
        /// Obtiene una lista con los eventos de un calendario.
        /// </summary>
        /// <param name="calendarId">Identificador del calendario de google</param>
        /// <param name="fechaInicio">Fecha mínima de inicio para los eventos</param>
        /// <param name="soloModificados">Si es true, solo se devuelven los eventos mofificados desde la fechaInicio. Si es false, solo los eventos cuya fecha de inicio son posteriores a la fecha de inicio.</param>
        /// <returns></returns>
        public Dictionary<string, Event> GetEvents(
            string calendarId,
            DateTime fechaInicio,
            bool soloModificados, bool guardarCache)
        {
            var request = service.Events.List(calendarId);
            try
            {
                // Both filters receive the same RFC 3339 text; e.g. with soloModificados, a
                // fechaInicio 10 days back filters by update time, but one 30 days back falls back
                // to TimeMin.
                string fechaMinima = Fechas.ToRfc3339DateTime(fechaInicio);  
                //Los eventos recuperados por UpdatedMin solo devuelven cambios de 24 días
                //anteriores a la fecha actual. Si el UpdatedMin es superior a 24 días terminaremos recuperando aquellos
                //eventos cuyo TimeMin > fechaInicio
                if (soloModificados && fechaInicio >= DateTime.Now.AddDays(-24))
                    request.UpdatedMin = fechaMinima;
                else
                    request.TimeMin = fechaMinima;
                  
            
                    //Solo se recuperan los eventos cuya fecha de fin es superior a fechaInicio
                request.MaxResults = 100;
                Dictionary<string, Event> dict = new Dictionary<string, Event>();

                Events events = request.Fetch();                                               
                // Pages of up to 100 events are fetched until NextPageToken is null; each id keeps
                // the version from the last page it appears on.
                while (true)
                {
                    foreach (var eventItem in events.Items)
                    {
                        dict[eventItem.Id] = eventItem;
                        
                    }

                    if (events.NextPageToken != null)
                    {
                        request.PageToken = events.NextPageToken;
                        events = request.Fetch();

                    }
                    else
                        break;
                }
                return dict;
            }
            catch (GoogleApiRequestException ex)
            {
                AuxManageExceptions(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the first page of the calendar list only; no page token is followed.
        /// </summary>
        public IList<CalendarListEntry> GetCalendars()
        {
            CalendarListResource.ListRequest request =  service.CalendarList.List();
            try
            {
                CalendarList calendars= request.Fetch();

                return calendars.Items;
            }
            catch (GoogleApiRequestException ex)
            {
                AuxManageExceptions(ex);
                throw;
            }
        }
        public Event obtenerEvento(string calendarId, string googleid)
        {
            int intento = 0;
            // Up to five attempts: a rate-limit error sleeps and counts one, any other error is
            // rethrown, and null is returned after the fifth rate-limited failure.
            while (intento < 5)
            {
                try
                {
                    Google.Apis.Calendar.v3.EventsResource.GetRequest request = service.Events.Get(calendarId, googleid);
                    return request.Fetch();                   
                }
                catch (GoogleApiRequestException ex)
                {
                    AuxManageExceptions(ex);
                    if (IsLimitExceededError(ex.RequestError, intento)) intento++;
                        else throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Shared by create and update to copy plain values onto an Event, keeping exactly one of
        /// Date or DateTime set on each end.
        /// </summary>
        private void auxActualizarInfoEvento(
            Event entry,
            string descripcion,
            string notas,
            string ubicacion,
            DateTime fechaInicio,
            DateTime fechaFin,
            TimeSpan? recordatorio)
        {
            entry.Summary = descripcion;
            entry.Description = notas;
            entry.Location = ubicacion;
            if (entry.Start == null) entry.Start = new EventDateTime();
            if (entry.End == null) entry.End = new EventDateTime();

            // Both ends at exactly midnight make an all-day event sent as yyyy-MM-dd dates, e.g.
            // start 00:00 and end 00:00 the next day; any other time of day on either end sends
            // both ends as RFC 3339 date-times.
            if (fechaInicio.TimeOfDay == new TimeSpan(0, 0, 0) && fechaFin.TimeOfDay == new TimeSpan(0, 0, 0))
            {
                entry.Start.Date = fechaInicio.ToString("yyyy-MM-dd");
                entry.Start.DateTime = null;
                entry.End.Date = fechaFin.ToString("yyyy-MM-dd");
                entry.End.DateTime = null;         
            }
            else
            {
                entry.Start.DateTime = Fechas.ToRfc3339DateTime(fechaInicio);
                entry.Start.Date = null;
                entry.End.DateTime = Fechas.ToRfc3339DateTime(fechaFin);
                entry.End.Date = null;
            }
			
            // A single override reminder replaces any earlier ones, well within Google's limit of 5.
            if (recordatorio.HasValue)//Máximo 5 recordatorios por evento
            {
                EventReminder reminder = new EventReminder();
                reminder.Method = "popup";
                // The span is negated, so callers pass negative spans; e.g. -00:30 gives 30
                // minutes. Each call replaces the reminders rather than adding one more.
                reminder.Minutes = -1 * Convert.ToInt64(recordatorio.Value.TotalMinutes);

                // RemindersData is created when missing, and UseDefault is set to false so the
                // override list takes effect instead of the calendar's defaults.
                if (entry.Reminders == null)
                    entry.Reminders = new Event.RemindersData();
                entry.Reminders.Overrides = new List<EventReminder>();
                entry.Reminders.Overrides.Add(reminder);
                entry.Reminders.UseDefault = false;
            }
        }

        public Event actualizarEvento(
            string calendarId,
            Event evento, 
            
            string descripcion, 
            string notas,
            string ubicacion,
            DateTime fechaInicio,
            DateTime fechaFin,
            TimeSpan? recordatorio)
        {
            int intentos = 0;
            int query_counter = 0;
            // query_counter advances only on rate-limit errors, since any other error is rethrown,
            // so up to seven attempts run; intentos counts every attempt for the log message
            // written when they are used up.
            while (query_counter < 7)
            {
                try
                {
                    // Changes are made again on every attempt; the reminder is replaced each time,
                    // so retries leave a single one on the object.
                    if (evento.Status == CANCELLED_VALUE) evento.Status = CONFIRMED_VALUE;
                    intentos++;
                    auxActualizarInfoEvento(evento, descripcion, notas, ubicacion, fechaInicio, fechaFin, recordatorio);
                    
                    // The update is sent to the given calendar under the event's own Id, so evento
                    // must carry the Id of an existing event.
                    Google.Apis.Calendar.v3.EventsResource.UpdateRequest request = service.Events.Update(evento, calendarId, evento.Id);
                    Event retorno = request.Fetch();
                    return retorno;
                }
                catch (GoogleApiRequestException ex)
                {
                    AuxManageExceptions(ex);
                    if (IsLimitExceededError(ex.RequestError, query_counter)) query_counter++;
                    else throw;
                }
            }
            // Reached only after seven rate-limited attempts; callers then get null rather than an
            // exception.
            LogManager.RecordMessage(string.Format("{0} intentos de actualización del evento {1} ({2})", intentos, evento.Id, calendarId));
            return null;
        }

        public Event crearEvento(
            string calendarId,
            string descripcion,
            string notas,
            string ubicacion,
            DateTime fechaInicio,
            DateTime fechaFin,
            TimeSpan? recordatorio)
        {
            int intento = 0;
            while (intento < 5)
            {
                try
                {
                    // A fresh Event is built on every attempt, so a retry sends the same values
                    // again.
                    Event entry = new Event();
                    auxActualizarInfoEvento(entry, descripcion, notas, ubicacion, fechaInicio, fechaFin, recordatorio);

                    // Inserts into the given calendarId; the returned Event is the API's response,
                    // which carries the Id that actualizarEvento needs later.
                    Google.Apis.Calendar.v3.EventsResource.InsertRequest request = service.Events.Insert(entry, calendarId);
                    Event retorno = request.Fetch();
                    return retorno;
                }
                catch (GoogleApiRequestException ex)
                {
                    AuxManageExceptions(ex);
                    if (IsLimitExceededError(ex.RequestError, intento)) intento++;
                    else throw;
                }
            }
            // Null after five rate-limited attempts.
            return null;
        }

        /// <summary>
        /// Acceso a la clase de servicio de Google (genérica)
        /// </summary>
        /// <returns></returns>
        public CalendarService GetService()
        {
            // The same instance and authenticator this class uses, for calls not wrapped here.
            return service;
        }
    }

    
}
