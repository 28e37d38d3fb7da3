/*
 * Wraps the older GData Calendar client for the default calendar, logging in with a user name and
 * password. obtenerServicio builds a CalendarService and runs a probe query so bad credentials
 * fail at once. Every other method takes that service, or an entry fetched through it. Reads page
 * through the event feed into a dictionary keyed by event id. Writes build or rewrite an
 * EventEntry's title, notes, single location, single time span and optional alert reminder.
 */
using System;
using System.Collections.Generic;

using Google.GData.Calendar;
using Google.GData.Client;
using Google.GData.Extensions;

using Google.Apis.Authentication.OAuth2;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Util;
using Google.Apis.Authentication;
using DotNetOpenAuth.OAuth2;
using System.Web;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using Google.Apis;
using vevent = Google.Apis.Calendar.v3.Data.Event;

namespace Modelo.GoogleApi
{
    public class GoogleCalendar
    {
		public static CalendarService obtenerServicio(string usuario, string contraseña)
        {
            CalendarService service = new CalendarService("WelleToAgenda");
            
            // Credentials are set only when both values are non-empty; otherwise the probe query
            // below runs without them.
            if (!string.IsNullOrEmpty(usuario) && !string.IsNullOrEmpty(contraseña))
            {
                service.setUserCredentials(usuario, contraseña);
            }

            //Para lanzar la excepción en caso de error (protos. inválido, usuario ó pwd incorrecta)
            service.Query(new Uri("https://www.google.com/calendar/feeds/default/private/full?q=none&amp;max-results=1"));
            

            return service;
		}

		/// <summary>
		/// Builds the feed address for a calendar: null or empty gives
		/// .../feeds/default/private/full, and an id such as abc gives .../feeds/abc/private/full.
		/// </summary>
		private static string getCalendarURI(string calendarID)
        {
            return GOOGLECALENDAR_URI + (string.IsNullOrEmpty(calendarID) ? "default" : calendarID) + "/private/full";
		}

        
        private const string GOOGLECALENDAR_URI = "https://www.google.com/calendar/feeds/";

        /// <summary>
        /// Obtiene una lista con los eventos de un calendario.
        /// </summary>
        /// <param name="service">Objeto de servicio de google</param>
        /// <param name="fechaInicio">Fecha mínima de inicio para los eventos</param>
        /// <param name="soloModificados">Si es true, solo se devuelven los eventos mofificados desde la fechaInicio. Si es false, solo los eventos cuya fecha de inicio son posteriores a la fecha de inicio.</param>
        /// <returns></returns>
        public static Dictionary<string,EventEntry> obtenerEventos(CalendarService service, 
            DateTime fechaInicio,
            bool soloModificados)
        {
            Dictionary<string, EventEntry> dict = new Dictionary<string, EventEntry>();

			EventQuery query = new EventQuery();
            query.Uri = new Uri(getCalendarURI(null));
            // The two branches fill different query fields from the same date, so soloModificados
            // chooses which filter the feed applies.
            if (soloModificados)
            {
                query.StartDate = fechaInicio;
            }
			else query.StartTime = fechaInicio;
			query.NumberToRetrieve = 10000;
				
			EventFeed calFeed = service.Query(query);
			
			// Follows NextChunk links until a page comes back empty or has no next link; an event
			// id seen on an earlier page keeps its first entry.
			while (calFeed != null && calFeed.Entries.Count>0)
            {				
				foreach (EventEntry entry in calFeed.Entries)
                {
					if (!dict.ContainsKey(entry.EventId)) dict.Add(entry.EventId, entry);					
				}			
				if (calFeed.NextChunk != null)
                {					
					query.Uri = new Uri(calFeed.NextChunk);
					calFeed = service.Query(query);
				}
				else calFeed = null;
			}
			return dict;
		}

        public static EventEntry obtenerEvento(
            CalendarService service, 
            string googleid)
        {
            EventQuery query = new EventQuery(GOOGLECALENDAR_URI + "default/private/full/" + googleid);
			EventFeed calFeed = service.Query(query);
			// Any count other than exactly one entry, including none, yields null.
			if (calFeed.Entries.Count == 1)
            {
				return (EventEntry)calFeed.Entries[0];
			}
			else return null;
        }

        public static EventEntry crearEvento(
            CalendarService service,
            
            string descripcion,
            string notas,
            string ubicacion,
            DateTime fechaInicio,
            DateTime fechaFin,
            TimeSpan? recordatorio)
        {
			EventEntry entry = new EventEntry();

            entry.Title.Text = descripcion;
            entry.Content.Content = notas;
            
			Where loc = new Where();
            loc.ValueString = ubicacion;
			entry.Locations.Add(loc);
            // One When carries both the start and the end of the event.
            When when =new When(fechaInicio, fechaFin);
			entry.Times.Add(when);

            if (recordatorio.HasValue)
            {
                Reminder reminder = new Reminder();
                reminder.Method = Reminder.ReminderMethod.alert;

                // The whole span is used as total minutes; e.g. 1 h 30 min gives 90 minutes.
                if ((int)recordatorio.Value.TotalMinutes > 0) reminder.Minutes = (int)recordatorio.Value.TotalMinutes;
                entry.Reminder = reminder;
            }

            
			// Always inserts into the default calendar feed and returns whatever Insert gives
			// back.
			Uri postUri = new Uri(getCalendarURI(null));
			return service.Insert(postUri, entry);
		}

        public static void actualizarEvento(            
            EventEntry evento, 
            
            string descripcion, 
            string notas,
            string ubicacion,
            DateTime fechaInicio,
            DateTime fechaFin,
            TimeSpan? recordatorio)
        {
            // A cancelled event is switched to confirmed, so the rewritten event is no longer
            // cancelled.
            if (evento.Status.Value == EventEntry.EventStatus.CANCELED)
                evento.Status.Value = EventEntry.EventStatus.CONFIRMED;

            evento.Title.Text = descripcion;
            evento.Content.Content = notas;

            // Locations and times are cleared first, so the entry ends with exactly one of each
            // rather than piling up values across updates.
            evento.Locations.Clear();
            Where loc = new Where();
            loc.ValueString = ubicacion;
            evento.Locations.Add(loc);

            evento.Times.Clear();
            When when = new When( fechaInicio,  fechaFin);
			evento.Times.Add(when);
            if (recordatorio.HasValue)
            {
                Reminder reminder = new Reminder();
                reminder.Method = Reminder.ReminderMethod.alert;

                // The absolute value of the whole span is stored as total minutes, so either sign works.
                if ((int)Math.Abs(recordatorio.Value.TotalMinutes) > 0) reminder.Minutes = (int)Math.Abs(recordatorio.Value.TotalMinutes);
                evento.Reminder = reminder;
            }			

			// No service is passed in; the entry's own Update sends the changes, so evento should
			// be one read through obtenerEvento or obtenerEventos.
			evento.Update();
		}

    }



}
