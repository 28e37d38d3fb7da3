// Stand-in for DotNetOpenAuth's OAuth 2 client types (IAuthorizationState, AuthorizationState,
// AuthorizationServerDescription, UserAgentClient) and DotNetOpenAuth.Messaging.ProtocolException.
// No authorization server is reachable from this stand-in: every token request fails.
using System;
using System.Collections.Generic;
using System.Net;
using DotNetOpenAuth.Messaging;

namespace DotNetOpenAuth.Messaging
{
    public class ProtocolException : Exception
    {
        public ProtocolException(string message) : base(message)
        {
        }

        public ProtocolException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace DotNetOpenAuth.OAuth2
{
    public interface IAuthorizationState
    {
        Uri Callback { get; set; }
        string RefreshToken { get; set; }
        string AccessToken { get; set; }
        DateTime? AccessTokenExpirationUtc { get; set; }
        HashSet<string> Scope { get; }
    }

    public class AuthorizationState : IAuthorizationState
    {
        public AuthorizationState(IEnumerable<string> scopes = null)
        {
            Scope = new HashSet<string>(scopes ?? new string[0]);
        }

        public Uri Callback { get; set; }

        public string RefreshToken { get; set; }

        public string AccessToken { get; set; }

        public DateTime? AccessTokenExpirationUtc { get; set; }

        public HashSet<string> Scope { get; private set; }
    }

    public class AuthorizationServerDescription
    {
        public Uri AuthorizationEndpoint { get; set; }

        public Uri TokenEndpoint { get; set; }
    }

    public class UserAgentClient
    {
        public UserAgentClient(AuthorizationServerDescription authorizationServer)
        {
            AuthorizationServer = authorizationServer;
        }

        public AuthorizationServerDescription AuthorizationServer { get; private set; }

        public string ClientIdentifier { get; set; }

        public string ClientSecret { get; set; }

        public Uri RequestUserAuthorization(IAuthorizationState authorization)
        {
            string scopes = string.Join(" ", authorization.Scope);
            string url = string.Format("{0}?client_id={1}&scope={2}&redirect_uri={3}&response_type=code",
                AuthorizationServer.AuthorizationEndpoint, Uri.EscapeDataString(ClientIdentifier ?? ""),
                Uri.EscapeDataString(scopes), Uri.EscapeDataString(authorization.Callback == null ? "" : authorization.Callback.ToString()));
            return new Uri(url);
        }

        /// <summary>
        /// Here RefreshToken never returns true or false, even when the state holds a refresh
        /// token. DotNetOpenAuth posts the refresh token to the token endpoint, stores the new
        /// access token in the state and returns the result.
        /// </summary>
        public bool RefreshToken(IAuthorizationState authorization)
        {
            throw SinServidor();
        }

        public IAuthorizationState ProcessUserAuthorization(string authorizationCode, IAuthorizationState authorizationState)
        {
            throw SinServidor();
        }

        private ProtocolException SinServidor()
        {
            return new ProtocolException("Error occurred while sending a direct message or getting the response.",
                new WebException("The authorization server " + AuthorizationServer.TokenEndpoint + " cannot be reached.", WebExceptionStatus.ConnectFailure));
        }
    }
}
