// Stand-in for the Google Calendar API v3 service of the old client library
// (Google.Apis.Calendar.v3 and .Data): the resources, requests and data types that the parts use.
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Requests;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService : BaseClientService
    {
        public CalendarService(Initializer initializer) : base(initializer)
        {
            Colors = new ColorsResource(this);
            Events = new EventsResource(this);
            CalendarList = new CalendarListResource(this);
        }

        public override string BaseUri
        {
            get { return "https://www.googleapis.com/calendar/v3/"; }
        }

        public ColorsResource Colors { get; private set; }

        public EventsResource Events { get; private set; }

        public CalendarListResource CalendarList { get; private set; }
    }

    public class ColorsResource
    {
        private readonly CalendarService service;

        internal ColorsResource(CalendarService service)
        {
            this.service = service;
        }

        public class GetRequest : ClientServiceRequest<Colors>
        {
            internal GetRequest(CalendarService service) : base(service, "colors")
            {
            }
        }

        public GetRequest Get()
        {
            return new GetRequest(service);
        }
    }

    public class CalendarListResource
    {
        private readonly CalendarService service;

        internal CalendarListResource(CalendarService service)
        {
            this.service = service;
        }

        public class ListRequest : ClientServiceRequest<CalendarList>
        {
            internal ListRequest(CalendarService service) : base(service, "users/me/calendarList")
            {
            }
        }

        public ListRequest List()
        {
            return new ListRequest(service);
        }
    }

    public class EventsResource
    {
        private readonly CalendarService service;

        internal EventsResource(CalendarService service)
        {
            this.service = service;
        }

        public class ListRequest : ClientServiceRequest<Events>
        {
            internal ListRequest(CalendarService service, string calendarId) : base(service, "calendars/" + calendarId + "/events")
            {
            }

            /// <summary>
            /// UpdatedMin, TimeMin, MaxResults and PageToken are only stored in this stub and never
            /// reach the request, whereas the client library sends them as query parameters of the
            /// events list call.
            /// </summary>
            public string UpdatedMin { get; set; }

            public string TimeMin { get; set; }

            public long? MaxResults { get; set; }

            public string PageToken { get; set; }
        }

        public class GetRequest : ClientServiceRequest<Event>
        {
            internal GetRequest(CalendarService service, string calendarId, string eventId) : base(service, "calendars/" + calendarId + "/events/" + eventId)
            {
            }
        }

        public class UpdateRequest : ClientServiceRequest<Event>
        {
            internal UpdateRequest(CalendarService service, string calendarId, string eventId) : base(service, "calendars/" + calendarId + "/events/" + eventId)
            {
            }
        }

        public class InsertRequest : ClientServiceRequest<Event>
        {
            internal InsertRequest(CalendarService service, string calendarId) : base(service, "calendars/" + calendarId + "/events")
            {
            }
        }

        public ListRequest List(string calendarId)
        {
            return new ListRequest(service, calendarId);
        }

        public GetRequest Get(string calendarId, string eventId)
        {
            return new GetRequest(service, calendarId, eventId);
        }

        /// <summary>
        /// The body is ignored in this stub, so no event data goes with the request; the client
        /// library sends it as the request body of the update.
        /// </summary>
        public UpdateRequest Update(Event body, string calendarId, string eventId)
        {
            return new UpdateRequest(service, calendarId, eventId);
        }

        /// <summary>
        /// As with Update, the body is dropped here, while the client library sends it as the new
        /// event.
        /// </summary>
        public InsertRequest Insert(Event body, string calendarId)
        {
            return new InsertRequest(service, calendarId);
        }
    }
}

namespace Google.Apis.Calendar.v3.Data
{
    public class EventDateTime
    {
        public string Date { get; set; }

        public string DateTime { get; set; }
    }

    public class EventReminder
    {
        public string Method { get; set; }

        public long? Minutes { get; set; }
    }

    public class Event
    {
        public class RemindersData
        {
            public IList<EventReminder> Overrides { get; set; }

            public bool? UseDefault { get; set; }
        }

        public string Id { get; set; }

        public string Status { get; set; }

        public string Summary { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public EventDateTime Start { get; set; }

        public EventDateTime End { get; set; }

        public RemindersData Reminders { get; set; }

        public string Updated { get; set; }

        public string Created { get; set; }
    }

    public class Events
    {
        public IList<Event> Items { get; set; }

        public string NextPageToken { get; set; }
    }

    public class CalendarListEntry
    {
        public string Id { get; set; }

        public string Summary { get; set; }
    }

    public class CalendarList
    {
        public IList<CalendarListEntry> Items { get; set; }
    }

    public class Colors
    {
    }
}
