/*
 * Wraps Microsoft Graph calendar calls for the signed-in user: listing calendars, creating and
 * updating events, listing events from a start date or modified since a date, searching delta
 * pages for one event, and finding which stored events no longer exist. Calendar names are cached
 * in DiccioCalen by id, and the last fetched calendar list in _ListCalendars.
 * auxActualizarInfoEvento builds the payload that both creation and update send. The paged
 * listings share _vecesHizoRequest as their skip counter, so two listings running at once on the
 * same instance would move the same counter. Many methods log failures and return null, false or
 * an empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Graph;
using Modelo.DAOs.HistorialClientesDao;
using DateTime = System.DateTime;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.ConfigCalen;
using Modelo.Entidades;

namespace Modelo.MicrosoftGraph.Outlook
{
    public class Outlook
    {
        /// <summary>
        /// Maps calendar id to calendar name; entries are only ever added, never removed or
        /// renamed, so it keeps growing across calls on the same instance.
        /// </summary>
        public Dictionary<string,string> DiccioCalen = new Dictionary<string,string>();
        public Dictionary<string, Microsoft.Graph.Event> DiccioEven = new Dictionary<string, Microsoft.Graph.Event>();
		/// <summary>
		/// Holds the calendars from the last successful fetch and is set to null whenever a fetch
		/// fails.
		/// </summary>
		private List<Microsoft.Graph.Calendar> _ListCalendars;
		/// <summary>
		/// When true, auxActualizarInfoEvento logs every field it receives as a warning.
		/// </summary>
		private bool _DebugEventosActualizados = false;
		public const string IdentidadIdCalen = "IDCALENDARIO";
        public string _Instancia = null;
        private string _IdCalendario = null;
        private string _NomCalen = null;
        public int _numEmpresa = 0;

		/// <summary>
		/// Page size passed to Top, and the step used for Skip in the paged listings.
		/// </summary>
		public int _MaxNumEventosRequest = 100;
		/// <summary>
		/// Index of the page being requested; Skip is page size times this value, so with 100 the
		/// third request skips 200 events.
		/// </summary>
		public int _vecesHizoRequest = 0;


		/// <summary>
		/// Switches the context to Office before fetching, adds only ids not already present, and
		/// returns the shared DiccioCalen itself, so callers see later additions too.
		/// </summary>
		public async Task<Dictionary<string, string>> RellenarDicCalen(MNGraphContext context, string nombreVentana)
		{
				context.Tipo = MNGraphContext.TipoContexto.Office;
				var lista = await ListarCalendarios(context);
				foreach (var c in lista)
				{
					
					if (!DiccioCalen.ContainsKey(c.Id))
					DiccioCalen.Add(c.Id, c.Name);

				}
				return DiccioCalen;
		}
        /// <summary>
        /// Same steps as RellenarDicCalen, without the window-name parameter.
        /// </summary>
        public async Task<Dictionary<string, string>> RellenarDicCalenAuto(MNGraphContext context)
        {
            context.Tipo = MNGraphContext.TipoContexto.Office;
            var lista = await ListarCalendarios(context);
            foreach (var c in lista)
            {

                if (!DiccioCalen.ContainsKey(c.Id))
                    DiccioCalen.Add(c.Id, c.Name);

            }
            return DiccioCalen;
        }
        /// <summary>
        /// Treats a successful calendar fetch as proof that the login works, and caches the
        /// calendars it got as a side effect.
        /// </summary>
        public async Task<bool> ComprobarLogin(MNGraphContext context, int codOpe) {
			
			try
			{
				var calendars = await context.GraphClient.Me.Calendars.Request().GetAsync();
				_ListCalendars = calendars.ToList ();
				   
				return true;
			}
			catch (Exception e)
			{
				_ListCalendars = null;
				LogManager.RecordMessage($"Error al comprobar la configuracion intentelo de nuevo. {Environment.NewLine} Error:" + e);
				return false;
			}
		}
		/// <summary>
		/// Returns the cached list instance itself; on failure it logs the message and returns
		/// null.
		/// </summary>
		public async Task< List<Calendar> > ListarCalendarios(MNGraphContext context)
		{
			
			try
			{
				var calendars = await context.GraphClient.Me.Calendars.Request().GetAsync();
				_ListCalendars = calendars.ToList();
				return _ListCalendars;
			}
			catch (Exception ex)
			{
				_ListCalendars = null;
				LogManager.RecordMessage($"Error al obtener el calendario: {ex.Message}");
				return null;
			}

		}
        /// <summary>
        /// Starts from a new Event, so whatever the passed entry held is discarded and only the
        /// given fields are sent.
        /// </summary>
        public Event auxActualizarInfoEvento(Microsoft.Graph.Event entry, string descripcion,
            string notas, string ubicacion, DateTime fechaInicio, DateTime fechaFin, int? minutosRecordatorio)
        {
            entry = new Microsoft.Graph.Event();
			TimeZoneInfo timeZoneInfo = TimeZoneInfo.Local;
			var medianoche = new TimeSpan ();
			// All-day test: the start is at midnight, the end plus one minute is also at midnight,
			// and the span is at most one day. For example, a start of 00:00 and an end of 23:59
			// on the same day give finMasUnMinuto = 00:00 the next day, so the event is all-day.
			var finMasUnMinuto = fechaFin.AddMinutes(1);
			var esTodoElDia = (fechaInicio.TimeOfDay == medianoche 
				&& finMasUnMinuto.TimeOfDay == medianoche 
				&& fechaInicio.AddDays(1) >= finMasUnMinuto);
			entry.IsAllDay = esTodoElDia;

			// For an all-day event the end sent is the following midnight, not the 23:59 that was
			// passed in.
			if(esTodoElDia)
				fechaFin = finMasUnMinuto;

            // The time is written without an offset, and TimeZone carries the local
            // TimeZoneInfo.Id, so Graph reads the time in the machine's zone.
            var start = new DateTimeTimeZone
            {
				DateTime = fechaInicio.ToString("yyyy-MM-ddTHH:mm:ss.0000000"),
                TimeZone = timeZoneInfo.Id
            };
            var end = new DateTimeTimeZone
            {
				DateTime = fechaFin.ToString("yyyy-MM-ddTHH:mm:ss.0000000"),
				TimeZone = timeZoneInfo.Id
            };
			
				entry.Subject = descripcion;
                var body = new ItemBody
				{	
					ContentType = BodyType.Text,
					Content = notas
				};
				entry.Body = body;

			// An empty or null location leaves Location unset in the payload.
			if (!string.IsNullOrEmpty (ubicacion)) {
				var loc = new Location
				{
					DisplayName = ubicacion
				};
				entry.Location = loc;
			}
			entry.End = end;
			entry.Start = start;
			if (_DebugEventosActualizados)
			LogManager.RecordMessage($"Datos:--{descripcion}--, --{notas}--,--{ubicacion}--,--{fechaInicio}--,--{fechaFin}--,--{entry.IsAllDay.ToString()}--", LogManager.MessageType.WARNING);
			// A null reminder turns the reminder off. Any value, including 0, turns it on with
			// that many minutes.
			entry.IsReminderOn =  minutosRecordatorio == null ? false : true;
			entry.ReminderMinutesBeforeStart = minutosRecordatorio;
            return entry;
        }

        /// <summary>
        /// Patches the event through Me.Events by officeID, without going through idCalendario. It
        /// makes up to 7 attempts, logging each exception and retrying. It stops at the first
        /// success and returns null if all attempts fail.
        /// </summary>
        public async Task<Event> ActualizarEvento(MNGraphContext context, string idCalendario, string officeID, Microsoft.Graph.Event officeEvent, string asunto, string notas, string ubicacion, DateTime fechaInicio, DateTime fechaFin, int? minutosRecordatorio)
        {
            Event Cambios = auxActualizarInfoEvento(officeEvent, asunto, notas, ubicacion, fechaInicio, fechaFin, minutosRecordatorio);

            Event retorno = null;
            var times = 0;
            for (var intentos = 0; intentos < 7; intentos++) {
				try
				{
					retorno = await context.GraphClient.Me.Events[officeID].Request().UpdateAsync(Cambios);
					// Counts successful calls only, so the logged number is 1 after a success and
					// 0 after seven failures, whatever the number of attempts.
					times++;
				}
				catch (Exception e)
				{
					LogManager.RecordMessage($"Error al actualizar evento {officeEvent.Id}, exception: " + e, LogManager.MessageType.WARNING);
					continue;
				}
				break;
            }
            LogManager.RecordMessage($"{times} intentos de actualización del evento {officeEvent.Id} ({_IdCalendario})");
            return retorno;
        }


		/// <summary>
		/// True only when Graph reports the error code ErrorItemNotFound.
		/// </summary>
		public static bool EsErrorEventoNoEncontrado(ServiceException ex)
		{
			return ex.Error != null && ex.Error.Code == "ErrorItemNotFound";
		}


		/// <summary>
		/// Exceptions from the direct GET are not caught here. The delta-page search runs only when
		/// the GET returns null.
		/// </summary>
		public async Task<Microsoft.Graph.Event> RecogerEvento(MNGraphContext context, string idCalendario, string idEvento)
		{
			var evento = await context.GraphClient.Me.Calendars[idCalendario].Events[idEvento].Request().GetAsync();
			if (evento == null)
			evento = await RecogerEventoModificado(context, idCalendario, idEvento);
			return evento;
		}

        /// <summary>
        /// In debug mode it first reloads the calendar dictionary and logs its ids and names.
        /// Creation is then tried up to 5 times, and the result is null if every attempt fails.
        /// </summary>
        public async Task<Event> CrearEventoOffice(MNGraphContext context, string idCalendario, string asunto, string notas, string ubicacion, DateTime fechaInicio, DateTime fechaFin, int? minutosRecordatorio)
        {
			if (Configuracion.ObtenerConfiguracion.ModoDebug )
			{
				var calendarios = await RellenarDicCalen(context, "");
				if(!calendarios.ContainsValue (idCalendario))
				LogManager.Debug(context.Operador.Operador1 + " !CONTAINS "+ idCalendario);
				LogManager.Debug(string.Join(", ", calendarios.Keys) + Environment.NewLine);
				LogManager.Debug(string.Join(", ", calendarios.Values));
			}

			Event retorno = null;
			for (var e = 0; e < 5; e++)
				try
				{
					var entry = new Microsoft.Graph.Event();

                    // Reassigning asunto means later retries and the failure logs also use the
                    // subject with line breaks removed.
                    if (asunto.Contains(Environment.NewLine)) asunto = asunto.Replace(Environment.NewLine, "");

					entry = auxActualizarInfoEvento(entry, asunto, notas,ubicacion, fechaInicio, fechaFin, minutosRecordatorio);
					retorno = await context.GraphClient.Me.Calendars[idCalendario].Events.Request().AddAsync(entry);

					break;
				}
				catch (Exception exception)
				{
                    LogManager.RecordMessage($"Error al crear Evento con Datos: {asunto}, exception: " + exception, LogManager.MessageType.WARNING);
                    LogManager.RecordMessage($" ---||Inicio||-- DATOS {Environment.NewLine} ASUNTO: {asunto} {Environment.NewLine} " +
                        $"NOTAS:  {notas} {Environment.NewLine} UBICACION: {ubicacion} {Environment.NewLine} " +
                        $"FECHAINICIO: {fechaInicio} FECHAFIN: {fechaFin}, e:{exception.Message}, ie:{exception.InnerException?.Message} |||---FIN---|||");
                    // Resetting here ensures that a failure on the last attempt returns null.
                    retorno = null;
				}
			return retorno;
			
        }

		/// <summary>
		/// Searches the delta pages, with a page size of 2, for the id. Returns null if the id
		/// is not found or the call fails.
		/// </summary>
		public async Task<Microsoft.Graph.Event> RecogerEventoModificado(MNGraphContext context, string idCalendario, string idEvento)
		{
			try
			{
				var listEvento = await context.GraphClient.Me.Calendars[idCalendario].Events.Delta().Request().Header("Prefer", "odata.maxpagesize=2").GetAsync();
				Microsoft.Graph.Event evento = null;
				// Follows NextPageRequest until the id is found or no page is left. With pages of
				// 2, a calendar of 10 events can take up to 5 requests.
				while (true)
				{
				List<Microsoft.Graph.Event> _ListEvents1 = listEvento.ToList();
				foreach (Microsoft.Graph.Event e in _ListEvents1)
				{
					if (e.Id == idEvento)
					{
						evento = e;
						break;
					}
				}
				if (evento != null || listEvento.NextPageRequest == null)
					break;
				listEvento = await listEvento.NextPageRequest.GetAsync();
				}

				return evento;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage($"Error al obtener el evento modificado'{idEvento}' del calendario '{idCalendario}' : {e.Message}", LogManager.MessageType.WARNING);
				return null;
			}
		}

		/// <summary>
		/// Returns the stored entries whose Office id Graph reports as not found. Any other
		/// ServiceException is rethrown and stops the whole scan. Ids are checked one at a time, in
		/// key order.
		/// </summary>
		public async Task <List<HistorialClientesDaoSqlServer.TuplaEventos>> EstanEliminados(MNGraphContext context, Dictionary<string, HistorialClientesDaoSqlServer.TuplaEventos> listaIdOfficeIdMN) {
			var eliminar = new List<HistorialClientesDaoSqlServer.TuplaEventos>();
			foreach(var officeId in listaIdOfficeIdMN.Keys){
				var taskGet = context.GraphClient.Me.Events[officeId].Request().GetAsync();
				try{
					var allTasks = new List<Task>{taskGet};
					while(allTasks.Any()){
						// After the first GET finishes, a second GET for the same id is awaited. A
						// ServiceException from that awaited call decides whether the entry counts
						// as deleted.
						var finished = await Task.WhenAny(allTasks);
						if(finished == taskGet){
							allTasks.Remove(taskGet);
							var deltaEvent = await context.GraphClient.Me.Events[officeId].Request().GetAsync();
						}
					}
				}catch(ServiceException e){
					if(EsErrorEventoNoEncontrado(e)){
						eliminar.Add(listaIdOfficeIdMN[officeId]);
					}else
					{
						throw;
					}
				}
			}
			return eliminar;
		}

		/// <summary>
		/// Filters on start dateTime at or after fechaInicio, written without a zone. Pages by Skip
		/// and Top, and uses NextPageRequest only as the sign that more pages exist. With 250
		/// matching events it requests skips 0, 100 and 200 and stops after the third. Any error is
		/// logged under _NomCalen, which only confirmarCalendario sets, and makes it return null.
		/// </summary>
		public async Task<Dictionary<string, Microsoft.Graph.Event>> ListarEventos(MNGraphContext context, string idCalendario, DateTime fechaInicio)
		{
			
			try
			{
				ICalendarEventsCollectionPage eventos = null;
				_vecesHizoRequest = 0;
								
				var retorno = new Dictionary<string, Microsoft.Graph.Event>();
				while (true)
				{
					if (eventos == null)
					{
						eventos = await context.GraphClient.Me.Calendars[idCalendario].Events.Request()
													.Top(_MaxNumEventosRequest)
													.Filter($"start/dateTime ge '{fechaInicio.ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000"}'")
													.GetAsync();
					}
					else
						eventos = await context.GraphClient.Me.Calendars[idCalendario].Events.Request()
													.Top(_MaxNumEventosRequest)
													.Skip(_MaxNumEventosRequest * _vecesHizoRequest)
													.Filter($"start/dateTime ge '{fechaInicio.ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000"}'")
													.GetAsync();
					var _ListEvents1 = eventos.ToList();
					foreach (var e in _ListEvents1)
					{
						if (e == null)
							continue;
						
						// The first occurrence of an id wins if paging returns an event twice.
						if (!retorno.ContainsKey(e.Id))
							retorno[e.Id] = e;
					}
					if (eventos.NextPageRequest != null)
					{
						_vecesHizoRequest++;
					}
					else
					{
						// The counter goes back to 0 after the last page, so the next listing
						// starts from the first page.
						_vecesHizoRequest = 0;
						return retorno;
					}

				}

			}
			catch (Exception ex)
			{
				LogManager.RecordError($"Error al obtener el eventos del calendario '{_NomCalen}' : {ex.Message}", ex);
				return null;
			}
		}



		/// <summary>
		/// Picks the modified-since listing or the start-date listing and copies the result into a
		/// new dictionary. If the inner call returns null, iterating it throws, and the catch
		/// returns the empty dictionary, so this overload never returns null.
		/// </summary>
		public async Task<Dictionary<string, Microsoft.Graph.Event>> ListarEventos(MNGraphContext context, string calendarId, DateTime fechaInicio, bool soloModificados, bool guardarCache)
		{
			var retorno = new Dictionary<string, Microsoft.Graph.Event>();
			try
			{
				if (Configuracion.ObtenerConfiguracion.ModoDebug)
				{
					var calendarios = await RellenarDicCalen(context, "");
					if (!calendarios.ContainsValue(calendarId))
						LogManager.Debug(context.Operador.Operador1 + " !CONTAINS " + calendarId);

				}

				var eventos = soloModificados ?
				await ListarEventosModificados(context, calendarId, fechaInicio) :
				await ListarEventos(context, calendarId, fechaInicio);
				foreach (var e in eventos.Values)
				{
					if (!retorno.ContainsKey(e.Id))
						retorno[e.Id] = e;
				}
				return retorno;
           
			}
			catch (Exception exc)
			{	
				LogManager.RecordError($"Error al listar eventos del calendario: {calendarId}", exc);
				return retorno;
			}
		}

		/// <summary>
		/// Same Skip/Top paging as ListarEventos, but it filters on lastModifiedDateTime converted
		/// to UTC with a Z suffix. For example, 10:00 local at UTC+2 becomes 08:00:00.0000000Z.
		/// Errors are logged and return null.
		/// </summary>
		public async Task<Dictionary<string, Microsoft.Graph.Event>> ListarEventosModificados(MNGraphContext context, string idCalendario, DateTime fechaModificacion)
		{
			try
			{
				try
				{
					var retorno = new Dictionary<string, Microsoft.Graph.Event>();
					_vecesHizoRequest = 0;
					while (true)
					{
						var eventos = await context.GraphClient.Me.Calendars[idCalendario].Events.Request()
											  .Filter($"lastModifiedDateTime ge {fechaModificacion.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss") + ".0000000Z"}")
												.Skip(_MaxNumEventosRequest * _vecesHizoRequest)
												.Top(_MaxNumEventosRequest)
											  .GetAsync();

						var _ListEvents1 = eventos.ToList();
						foreach (var e in _ListEvents1)
						{
							if (e == null)
								continue;
							
							if (!retorno.ContainsKey(e.Id))
								retorno[e.Id] = e;
						}
	                    if (eventos.NextPageRequest != null)
	                    {
	                        _vecesHizoRequest++;
	                    }
	                    else
	                    {
	                        _vecesHizoRequest = 0;
	                        return retorno;
	                    }


	                }
				}
				catch (Exception ex)
				{
					LogManager.RecordError($"Error al obtener el eventos del calendario '{_NomCalen}' : {ex.Message}", ex);
					return null;
				}
			}
			catch (Exception ex)
			{
				LogManager.RecordError($"Error al listar los eventos modificados del calendario '{_NomCalen}' : {ex.Message}", ex);
				return null;
			}

			
		}

        /// <summary>
        /// Sets _Instancia and _NomCalen before asking, so they change even when the user declines.
        /// The method returns true only on Yes, after saving the calendar id for this sub-user,
        /// company and configAgenda.codope.
        /// </summary>
        public bool confirmarCalendario(string nombreCalendario, string instancia, confagenda configAgenda, string idCalen, int subusu, int numEmpresa)
        {
            _Instancia = instancia;
            _NomCalen = nombreCalendario;

            DialogResult dialogo = MessageBox.Show($"Se va a agregar de forma predeterminada el calendario: \"{nombreCalendario}\" para futuras sincronizaciones." + Environment.NewLine + Environment.NewLine + "¿Quieres continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogo == DialogResult.Yes)
            {

                // GetInstance is called with false for this instance, and guardarIdCalen stores
                // the chosen id there.
                var confCalen = ConfiguracionCalendario.GetInstance(instancia, false);
                confCalen.guardarIdCalen(configAgenda, idCalen, subusu, numEmpresa, configAgenda.codope);
                return true;

            }
            return false;
        }
    }
}
