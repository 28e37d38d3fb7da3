// Stand-in for the Microsoft.Graph request builders, requests and collection pages (client library
// 1.x-4.x) that the parts call: the signed-in user's calendars and events, and the user's drive.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Graph
{
    /// <summary>
    /// Builders mirror the Graph URL layout, each property or indexer adding one segment. For
    /// example, Me.Calendars["x"].Events gives BaseUrl + "/me/calendars/x/events". Every GetAsync,
    /// AddAsync, UpdateAsync, PutAsync and DeleteAsync ends in BaseRequest.SendAsync, which always
    /// throws. So no collection page is ever built here, and NextPageRequest is never set.
    /// </summary>
    public class UserRequestBuilder : BaseRequestBuilder
    {
        public UserRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public UserCalendarsCollectionRequestBuilder Calendars => new UserCalendarsCollectionRequestBuilder(AppendSegmentToRequestUrl("calendars"), Client);

        public UserEventsCollectionRequestBuilder Events => new UserEventsCollectionRequestBuilder(AppendSegmentToRequestUrl("events"), Client);

        public DriveRequestBuilder Drive => new DriveRequestBuilder(AppendSegmentToRequestUrl("drive"), Client);
    }

    #region Calendarios y eventos

    public interface IUserCalendarsCollectionPage : IList<Calendar> { }

    public class UserCalendarsCollectionPage : CollectionPage<Calendar>, IUserCalendarsCollectionPage { }

    public interface ICalendarEventsCollectionPage : IList<Event>
    {
        CalendarEventsCollectionRequest NextPageRequest { get; }
    }

    public class CalendarEventsCollectionPage : CollectionPage<Event>, ICalendarEventsCollectionPage
    {
        public CalendarEventsCollectionRequest NextPageRequest { get; set; }
    }

    public interface IEventDeltaCollectionPage : IList<Event>
    {
        EventDeltaRequest NextPageRequest { get; }
    }

    public class EventDeltaCollectionPage : CollectionPage<Event>, IEventDeltaCollectionPage
    {
        public EventDeltaRequest NextPageRequest { get; set; }
    }

    public class UserCalendarsCollectionRequestBuilder : BaseRequestBuilder
    {
        public UserCalendarsCollectionRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public CalendarRequestBuilder this[string id] => new CalendarRequestBuilder(AppendSegmentToRequestUrl(id), Client);

        public UserCalendarsCollectionRequest Request() => new UserCalendarsCollectionRequest(RequestUrl, Client);
    }

    public class UserCalendarsCollectionRequest : BaseRequest
    {
        public UserCalendarsCollectionRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public async Task<IUserCalendarsCollectionPage> GetAsync()
        {
            return await SendAsync<UserCalendarsCollectionPage>(null).ConfigureAwait(false);
        }
    }

    public class CalendarRequestBuilder : BaseRequestBuilder
    {
        public CalendarRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public CalendarEventsCollectionRequestBuilder Events => new CalendarEventsCollectionRequestBuilder(AppendSegmentToRequestUrl("events"), Client);

        public CalendarRequest Request() => new CalendarRequest(RequestUrl, Client);
    }

    public class CalendarRequest : BaseRequest
    {
        public CalendarRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public Task<Calendar> GetAsync() => SendAsync<Calendar>(null);
    }

    public class CalendarEventsCollectionRequestBuilder : BaseRequestBuilder
    {
        public CalendarEventsCollectionRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public EventRequestBuilder this[string id] => new EventRequestBuilder(AppendSegmentToRequestUrl(id), Client);

        public CalendarEventsCollectionRequest Request() => new CalendarEventsCollectionRequest(RequestUrl, Client);

        public EventDeltaRequestBuilder Delta() => new EventDeltaRequestBuilder(AppendSegmentToRequestUrl("microsoft.graph.delta"), Client);
    }

    public class CalendarEventsCollectionRequest : BaseRequest
    {
        public CalendarEventsCollectionRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public CalendarEventsCollectionRequest Top(int value)
        {
            // Top, Skip and Filter only add to QueryOptions, which SendAsync never puts into the
            // URL. Unlike the real request, their values have no effect.
            QueryOptions.Add(new KeyValuePair<string, string>("$top", value.ToString()));
            return this;
        }

        public CalendarEventsCollectionRequest Skip(int value)
        {
            QueryOptions.Add(new KeyValuePair<string, string>("$skip", value.ToString()));
            return this;
        }

        public CalendarEventsCollectionRequest Filter(string value)
        {
            QueryOptions.Add(new KeyValuePair<string, string>("$filter", value));
            return this;
        }

        public async Task<ICalendarEventsCollectionPage> GetAsync()
        {
            return await SendAsync<CalendarEventsCollectionPage>(null).ConfigureAwait(false);
        }

        public Task<Event> AddAsync(Event eventToAdd)
        {
            // Only Method changes; the event passed in is never serialized. The call then fails in
            // the same way as a GET.
            Method = "POST";
            return SendAsync<Event>(eventToAdd);
        }
    }

    public class EventDeltaRequestBuilder : BaseRequestBuilder
    {
        public EventDeltaRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public EventDeltaRequest Request() => new EventDeltaRequest(RequestUrl, Client);
    }

    public class EventDeltaRequest : BaseRequest
    {
        public EventDeltaRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public EventDeltaRequest Header(string headerName, string headerValue)
        {
            // Headers added here are copied onto the HttpRequestMessage before the authentication
            // provider sees it, which is the only place they are ever read.
            Headers.Add(new KeyValuePair<string, string>(headerName, headerValue));
            return this;
        }

        public async Task<IEventDeltaCollectionPage> GetAsync()
        {
            return await SendAsync<EventDeltaCollectionPage>(null).ConfigureAwait(false);
        }
    }

    public class UserEventsCollectionRequestBuilder : BaseRequestBuilder
    {
        public UserEventsCollectionRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public EventRequestBuilder this[string id] => new EventRequestBuilder(AppendSegmentToRequestUrl(id), Client);
    }

    public class EventRequestBuilder : BaseRequestBuilder
    {
        public EventRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public EventRequest Request() => new EventRequest(RequestUrl, Client);
    }

    public class EventRequest : BaseRequest
    {
        public EventRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public Task<Event> GetAsync() => SendAsync<Event>(null);

        public Task<Event> UpdateAsync(Event eventToUpdate)
        {
            Method = "PATCH";
            return SendAsync<Event>(eventToUpdate);
        }

        public Task DeleteAsync()
        {
            Method = "DELETE";
            return SendAsync<Event>(null);
        }
    }

    #endregion

    #region Drive

    public class DriveRequestBuilder : BaseRequestBuilder
    {
        public DriveRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public DriveItemRequestBuilder Root => new DriveItemRequestBuilder(AppendSegmentToRequestUrl("root"), Client);
    }

    public class DriveItemRequestBuilder : BaseRequestBuilder
    {
        public DriveItemRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public DriveItemRequestBuilder ItemWithPath(string path)
        {
            return new DriveItemRequestBuilder($"{RequestUrl}:/{path?.TrimStart('/')}:", Client);
        }

        public DriveItemContentRequestBuilder Content => new DriveItemContentRequestBuilder(AppendSegmentToRequestUrl("content"), Client);

        public DriveItemRequest Request() => new DriveItemRequest(RequestUrl, Client);

        public DriveItemChildrenCollectionRequestBuilder Children => new DriveItemChildrenCollectionRequestBuilder(AppendSegmentToRequestUrl("children"), Client);
    }

    public interface IDriveItemChildrenCollectionPage : IList<DriveItem>
    {
        DriveItemChildrenCollectionRequest NextPageRequest { get; }
    }

    public class DriveItemChildrenCollectionPage : CollectionPage<DriveItem>, IDriveItemChildrenCollectionPage
    {
        public DriveItemChildrenCollectionRequest NextPageRequest { get; set; }
    }

    public class DriveItemChildrenCollectionRequestBuilder : BaseRequestBuilder
    {
        public DriveItemChildrenCollectionRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public DriveItemChildrenCollectionRequest Request() => new DriveItemChildrenCollectionRequest(RequestUrl, Client);
    }

    public class DriveItemChildrenCollectionRequest : BaseRequest
    {
        public DriveItemChildrenCollectionRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public async Task<IDriveItemChildrenCollectionPage> GetAsync()
        {
            return await SendAsync<DriveItemChildrenCollectionPage>(null).ConfigureAwait(false);
        }
    }

    public class DriveItemRequest : BaseRequest
    {
        public DriveItemRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public Task<DriveItem> GetAsync() => SendAsync<DriveItem>(null);

        public Task DeleteAsync()
        {
            Method = "DELETE";
            return SendAsync<DriveItem>(null);
        }
    }

    public class DriveItemContentRequestBuilder : BaseRequestBuilder
    {
        public DriveItemContentRequestBuilder(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public DriveItemContentRequest Request() => new DriveItemContentRequest(RequestUrl, Client);
    }

    public class DriveItemContentRequest : BaseRequest
    {
        public DriveItemContentRequest(string requestUrl, GraphServiceClient client) : base(requestUrl, client) { }

        public Task<Stream> GetAsync() => SendAsync<Stream>(null);

        public Task<T> PutAsync<T>(Stream content)
        {
            Method = "PUT";
            return SendAsync<T>(content);
        }
    }

    #endregion
}
