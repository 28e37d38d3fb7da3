// Stand-in for the old Google APIs client core: GoogleApiRequestException, RequestError, the request
// base class, BaseClientService, the OAuth 2 authenticator and its Google server description.
// Requests reach no server: Fetch and Upload throw GoogleApiRequestException.
using System;
using System.Net;
using DotNetOpenAuth.OAuth2;
using Google.Apis.Authentication;

namespace Google
{
    public class GoogleApiException : Exception
    {
        public GoogleApiException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class GoogleApiRequestException : GoogleApiException
    {
        public GoogleApiRequestException(string message, Exception inner) : base(message, inner)
        {
        }

        public Google.Apis.Requests.RequestError RequestError { get; set; }
    }
}

namespace Google.Apis.Requests
{
    public class RequestError
    {
        public int Code { get; set; }

        public string Message { get; set; }
    }

    public abstract class ClientServiceRequest<TResponse>
    {
        private readonly Google.Apis.Services.BaseClientService service;
        private readonly string metodo;

        protected ClientServiceRequest(Google.Apis.Services.BaseClientService service, string metodo)
        {
            this.service = service;
            this.metodo = metodo;
        }

        public TResponse Fetch()
        {
            throw Fallo(service, metodo);
        }

        internal static GoogleApiRequestException Fallo(Google.Apis.Services.BaseClientService service, string metodo)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(service.BaseUri + metodo);
            if (service.Authenticator != null) service.Authenticator.ApplyAuthenticationToRequest(request);
            return new GoogleApiRequestException("Request " + metodo + " failed.",
                new WebException("The remote server " + service.BaseUri + " cannot be reached.", WebExceptionStatus.ConnectFailure));
        }
    }
}

namespace Google.Apis.Services
{
    public abstract class BaseClientService
    {
        public class Initializer
        {
            public IAuthenticator Authenticator { get; set; }
        }

        protected BaseClientService(Initializer initializer)
        {
            Authenticator = initializer.Authenticator;
        }

        public IAuthenticator Authenticator { get; private set; }

        public abstract string BaseUri { get; }
    }
}

namespace Google.Apis.Authentication
{
    public interface IAuthenticator
    {
        void ApplyAuthenticationToRequest(HttpWebRequest request);
    }
}

namespace Google.Apis.Authentication.OAuth2
{
    public static class GoogleAuthenticationServer
    {
        public static readonly AuthorizationServerDescription Description = new AuthorizationServerDescription
        {
            AuthorizationEndpoint = new Uri("https://accounts.google.com/o/oauth2/auth"),
            TokenEndpoint = new Uri("https://accounts.google.com/o/oauth2/token")
        };
    }

    public class OAuth2Authenticator<TClient> : IAuthenticator where TClient : UserAgentClient
    {
        private readonly TClient tokenProvider;
        private readonly Func<TClient, IAuthorizationState> authProvider;
        private IAuthorizationState state;

        public OAuth2Authenticator(TClient tokenProvider, Func<TClient, IAuthorizationState> authProvider)
        {
            this.tokenProvider = tokenProvider;
            this.authProvider = authProvider;
        }

        public IAuthorizationState State
        {
            get { return state; }
        }

        public void ApplyAuthenticationToRequest(HttpWebRequest request)
        {
            // This stub never checks whether the access token has expired and never refreshes it;
            // it calls authProvider again only when no access token is held, while the client
            // library also refreshes an expired token through the token provider.
            if (state == null || string.IsNullOrEmpty(state.AccessToken))
                state = authProvider(tokenProvider);
            if (state != null && !string.IsNullOrEmpty(state.AccessToken))
                request.Headers[HttpRequestHeader.Authorization] = "Bearer " + state.AccessToken;
        }
    }
}

namespace Google.Apis.Authentication.OAuth2.DotNetOpenAuth
{
    public class NativeApplicationClient : UserAgentClient
    {
        public NativeApplicationClient(AuthorizationServerDescription authorizationServer) : base(authorizationServer)
        {
        }
    }
}

namespace Google.Apis.Util
{
    /// <summary>
    /// Empty in this stub, while the client library's Utilities class holds helper methods.
    /// </summary>
    public static class Utilities
    {
    }
}

namespace Google.Apis.Builders
{
    public static class RequestBuilder
    {
    }
}
