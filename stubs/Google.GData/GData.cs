// Stand-in for the GData client types used for Google Calendar (Service, CalendarService, EventQuery,
// EventFeed, EventEntry, Where, When, Reminder, GDataRequestException). Requests reach no server:
// queries, inserts and updates throw GDataRequestException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Google.GData.Extensions;

namespace Google.GData.Client
{
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class FeedQuery
    {
        public FeedQuery()
        {
        }

        public FeedQuery(string baseUri)
        {
            Uri = new Uri(baseUri);
        }

        public Uri Uri { get; set; }

        /// <summary>
        /// Never read in this stub, like StartDate and StartTime of EventQuery, since every query
        /// throws; the GData library turns them into parameters of the query URI.
        /// </summary>
        public int NumberToRetrieve { get; set; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomContent
    {
        public string Content { get; set; }
    }

    public class AtomEntry
    {
        public AtomEntry()
        {
            Title = new AtomTextConstruct();
            Content = new AtomContent();
        }

        public AtomTextConstruct Title { get; set; }

        public AtomContent Content { get; set; }

        public void Update()
        {
            throw Service.SinServidor();
        }
    }

    public class AtomEntryCollection : List<AtomEntry>
    {
    }

    public class AtomFeed
    {
        public AtomFeed()
        {
            Entries = new AtomEntryCollection();
        }

        public AtomEntryCollection Entries { get; private set; }

        public string NextChunk { get; set; }
    }

    public class Service
    {
        public Service(string applicationName)
        {
            ApplicationName = applicationName;
        }

        public string ApplicationName { get; private set; }

        /// <summary>
        /// The username and password are discarded in this stub; the GData library keeps them and
        /// uses them to sign in before later requests.
        /// </summary>
        public void setUserCredentials(string username, string password)
        {
        }

        public Stream Query(Uri queryUri)
        {
            throw SinServidor();
        }

        internal static GDataRequestException SinServidor()
        {
            return new GDataRequestException("Execution of request failed",
                new WebException("The remote server www.google.com cannot be reached.", WebExceptionStatus.ConnectFailure));
        }
    }
}

namespace Google.GData.Extensions
{
    public class Where
    {
        public string ValueString { get; set; }
    }

    public class When
    {
        public When()
        {
        }

        public When(DateTime start, DateTime end)
        {
            StartTime = start;
            EndTime = end;
        }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }

    public class Reminder
    {
        public enum ReminderMethod
        {
            unassigned,
            alert,
            all,
            email,
            none,
            sms
        }

        public ReminderMethod Method { get; set; }

        public int Minutes { get; set; }

        public int Hours { get; set; }

        public int Days { get; set; }
    }
}

namespace Google.GData.Calendar
{
    using Google.GData.Client;

    public class EventQuery : FeedQuery
    {
        public EventQuery()
        {
        }

        public EventQuery(string queryUri) : base(queryUri)
        {
        }

        public DateTime StartDate { get; set; }

        public DateTime StartTime { get; set; }
    }

    public class EventEntry : AtomEntry
    {
        public class EventStatus
        {
            public static readonly string CANCELED = "http://schemas.google.com/g/2005#event.canceled";
            public static readonly string CONFIRMED = "http://schemas.google.com/g/2005#event.confirmed";
            public static readonly string TENTATIVE = "http://schemas.google.com/g/2005#event.tentative";

            public string Value { get; set; }
        }

        public EventEntry()
        {
            Locations = new List<Where>();
            Times = new List<When>();
            Status = new EventStatus { Value = EventStatus.CONFIRMED };
        }

        public string EventId { get; set; }

        public List<Where> Locations { get; private set; }

        public List<When> Times { get; private set; }

        public Reminder Reminder { get; set; }

        public EventStatus Status { get; set; }
    }

    public class EventFeed : AtomFeed
    {
    }

    public class CalendarService : Service
    {
        public CalendarService(string applicationName) : base(applicationName)
        {
        }

        public EventFeed Query(EventQuery feedQuery)
        {
            throw SinServidor();
        }

        public EventEntry Insert(Uri feedUri, EventEntry entry)
        {
            throw SinServidor();
        }
    }
}
