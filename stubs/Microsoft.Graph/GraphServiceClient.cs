// Stand-in for Microsoft.Graph's GraphServiceClient, authentication provider and request plumbing
// (client library 1.x-4.x). Each request first asks the authentication provider to authenticate it,
// as the real client does; no Microsoft Graph service is reachable from this stand-in, so a request
// that gets past authentication ends in a ServiceException.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Microsoft.Graph
{
    /// <summary>
    /// Request builders only join URL segments onto BaseUrl. A request's SendAsync builds an
    /// HttpRequestMessage from Method, RequestUrl and Headers, and hands it to the authentication
    /// provider first, so a failing provider delegate surfaces as its own exception. After that,
    /// SendAsync always throws, so its type argument and content are never used and no result is
    /// ever returned.
    /// </summary>
    public interface IAuthenticationProvider
    {
        Task AuthenticateRequestAsync(HttpRequestMessage request);
    }

    public delegate Task AuthenticateRequestAsyncDelegate(HttpRequestMessage request);

    public class DelegateAuthenticationProvider : IAuthenticationProvider
    {
        public AuthenticateRequestAsyncDelegate AuthenticateRequestAsyncDelegate { get; set; }

        public DelegateAuthenticationProvider(AuthenticateRequestAsyncDelegate authenticateRequestAsyncDelegate)
        {
            AuthenticateRequestAsyncDelegate = authenticateRequestAsyncDelegate;
        }

        public Task AuthenticateRequestAsync(HttpRequestMessage request)
        {
            return AuthenticateRequestAsyncDelegate == null ? Task.FromResult(0) : AuthenticateRequestAsyncDelegate(request);
        }
    }

    public class GraphServiceClient
    {
        public const string DefaultBaseUrl = "https://graph.microsoft.com/v1.0";

        public GraphServiceClient(IAuthenticationProvider authenticationProvider)
            : this(DefaultBaseUrl, authenticationProvider)
        {
        }

        public GraphServiceClient(string baseUrl, IAuthenticationProvider authenticationProvider)
        {
            BaseUrl = baseUrl;
            AuthenticationProvider = authenticationProvider;
        }

        public string BaseUrl { get; set; }

        public IAuthenticationProvider AuthenticationProvider { get; set; }

        public UserRequestBuilder Me => new UserRequestBuilder(BaseUrl + "/me", this);
    }

    public abstract class BaseRequestBuilder
    {
        protected BaseRequestBuilder(string requestUrl, GraphServiceClient client)
        {
            RequestUrl = requestUrl;
            Client = client;
        }

        public string RequestUrl { get; }

        public GraphServiceClient Client { get; }

        protected string AppendSegmentToRequestUrl(string urlSegment)
        {
            return RequestUrl + "/" + urlSegment;
        }
    }

    public abstract class BaseRequest
    {
        protected BaseRequest(string requestUrl, GraphServiceClient client)
        {
            RequestUrl = requestUrl;
            Client = client;
            Headers = new List<KeyValuePair<string, string>>();
            QueryOptions = new List<KeyValuePair<string, string>>();
        }

        public string RequestUrl { get; }

        public GraphServiceClient Client { get; }

        public string Method { get; set; } = "GET";

        public List<KeyValuePair<string, string>> Headers { get; }

        public List<KeyValuePair<string, string>> QueryOptions { get; }

        protected async Task<T> SendAsync<T>(object content)
        {
            var request = new HttpRequestMessage(new HttpMethod(Method), RequestUrl);
            foreach (var header in Headers)
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            if (Client?.AuthenticationProvider != null)
                await Client.AuthenticationProvider.AuthenticateRequestAsync(request).ConfigureAwait(false);
            // This is thrown for every method, whatever QueryOptions or content were given, none
            // of which is sent. The real client sends the request here and returns the
            // deserialized response.
            throw new ServiceException(new Error
            {
                Code = "generalException",
                Message = "An error occurred sending the request: the Microsoft Graph service is not reachable."
            });
        }
    }

    public class Error
    {
        public string Code { get; set; }

        public string Message { get; set; }

        public Error InnerError { get; set; }

        public override string ToString()
        {
            return $"Code: {Code}\r\nMessage: {Message}";
        }
    }

    public class ServiceException : Exception
    {
        public ServiceException(Error error, Exception innerException = null)
            : base(error?.ToString(), innerException)
        {
            Error = error;
        }

        public Error Error { get; }

        public System.Net.HttpStatusCode StatusCode { get; set; }

        public bool IsMatch(string errorCode)
        {
            if (string.IsNullOrEmpty(errorCode))
                throw new ArgumentException("errorCode cannot be null or empty", nameof(errorCode));
            for (var current = Error; current != null; current = current.InnerError)
                if (string.Equals(current.Code, errorCode, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        public override string ToString()
        {
            return Error?.ToString() ?? base.ToString();
        }
    }

    public class CollectionPage<T> : List<T>
    {
        public IDictionary<string, object> AdditionalData { get; set; }
    }
}
