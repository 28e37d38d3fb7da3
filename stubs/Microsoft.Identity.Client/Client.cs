// Stand-in for the early Microsoft Authentication Library (MSAL 1.x preview API). It keeps the token
// cache that the caller serializes, but it signs no one in: no identity service is reachable from
// here, so every token request fails as a sign-in that could not be completed, and no token is ever
// handed out.
using System;
using System.Threading.Tasks;

namespace Microsoft.Identity.Client
{
    /// <summary>
    /// The token cache only holds the byte array given to Deserialize and hands it back from
    /// Serialize, null before any. Silent acquisition invokes BeforeAccess then AfterAccess, never
    /// BeforeWrite, and never sets HasStateChanged. Every acquire call then throws.
    /// </summary>
    public class MsalException : Exception
    {
        public MsalException(string errorCode, string errorMessage)
            : base(errorMessage)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }

    public class MsalUiRequiredException : MsalException
    {
        public MsalUiRequiredException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    public class MsalServiceException : MsalException
    {
        public MsalServiceException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    public interface IUser
    {
        string DisplayableId { get; }

        string Name { get; }

        string Identifier { get; }
    }

    public sealed class User : IUser
    {
        public string DisplayableId { get; internal set; }

        public string Name { get; internal set; }

        public string Identifier { get; internal set; }
    }

    public class AuthenticationResult
    {
        public string Token { get; internal set; }

        public DateTimeOffset ExpiresOn { get; internal set; }

        public IUser User { get; internal set; }

        public string[] Scope { get; internal set; }
    }

    public sealed class TokenCacheNotificationArgs
    {
        public TokenCache TokenCache { get; internal set; }

        public string ClientId { get; internal set; }

        public IUser User { get; internal set; }
    }

    public delegate void TokenCacheNotification(TokenCacheNotificationArgs args);

    public class TokenCache
    {
        private byte[] _estado;

        public TokenCacheNotification BeforeAccess { get; set; }

        public TokenCacheNotification AfterAccess { get; set; }

        public TokenCacheNotification BeforeWrite { get; set; }

        public bool HasStateChanged { get; set; }

        public byte[] Serialize()
        {
            return _estado;
        }

        public void Deserialize(byte[] state)
        {
            _estado = state;
        }

        internal void Acceder(string clientId)
        {
            var args = new TokenCacheNotificationArgs { TokenCache = this, ClientId = clientId };
            BeforeAccess?.Invoke(args);
            AfterAccess?.Invoke(args);
        }
    }

    public abstract class ClientApplicationBase
    {
        public const string DefaultAuthority = "https://login.microsoftonline.com/common/";

        protected ClientApplicationBase(string clientId, string authority, TokenCache userTokenCache)
        {
            ClientId = clientId;
            Authority = authority ?? DefaultAuthority;
            UserTokenCache = userTokenCache;
        }

        public string ClientId { get; }

        public string Authority { get; }

        public string RedirectUri { get; set; }

        public TokenCache UserTokenCache { get; }

        /// <summary>
        /// This is always empty here, whatever the cache holds, while MSAL lists the users it has
        /// cached.
        /// </summary>
        public IUser[] Users => new IUser[0];

        public Task<AuthenticationResult> AcquireTokenSilentAsync(string[] scopes)
        {
            UserTokenCache?.Acceder(ClientId);
            // The throw happens during the call itself, not in a returned task as in MSAL. A
            // caller that keeps the task to await later gets the exception sooner.
            throw new MsalUiRequiredException("user_null", "No user is signed in: there is no token in the cache for these scopes.");
        }

        protected MsalServiceException SinServicio()
        {
            return new MsalServiceException("service_not_available", "The sign-in service is not reachable, so no token can be acquired.");
        }
    }

    public sealed class PublicClientApplication : ClientApplicationBase
    {
        public PublicClientApplication(string clientId)
            : this(clientId, DefaultAuthority, null)
        {
        }

        public PublicClientApplication(string clientId, string authority, TokenCache userTokenCache)
            : base(clientId, authority, userTokenCache)
        {
        }

        public Task<AuthenticationResult> AcquireTokenAsync(string[] scopes)
        {
            throw SinServicio();
        }
    }

    public sealed class ClientCredential
    {
        public ClientCredential(string secret)
        {
            Secret = secret;
        }

        public string Secret { get; }
    }

    public sealed class ConfidentialClientApplication : ClientApplicationBase
    {
        public ConfidentialClientApplication(string clientId, string redirectUri, ClientCredential clientCredential, TokenCache userTokenCache, TokenCache appTokenCache)
            : this(clientId, DefaultAuthority, redirectUri, clientCredential, userTokenCache, appTokenCache)
        {
        }

        public ConfidentialClientApplication(string clientId, string authority, string redirectUri, ClientCredential clientCredential, TokenCache userTokenCache, TokenCache appTokenCache)
            : base(clientId, authority, userTokenCache)
        {
            RedirectUri = redirectUri;
            ClientCredential = clientCredential;
            AppTokenCache = appTokenCache;
        }

        public ClientCredential ClientCredential { get; }

        public TokenCache AppTokenCache { get; }

        public Task<AuthenticationResult> AcquireTokenByAuthorizationCodeAsync(string[] scopes, string authorizationCode)
        {
            throw SinServicio();
        }

        public Task<Uri> GetAuthorizationRequestUrlAsync(string[] scopes, string loginHint, string extraQueryParameters)
        {
            throw SinServicio();
        }
    }
}
