/*
 * Holds one operator's Microsoft Graph session. The constructor only stores the instance, operator
 * and flags; every client object is built lazily on first access and kept for the life of the
 * context. GraphClient sets a bearer token on each request after ObtenerToken has run.
 * ObtenerToken passes this context to UserAuth.GetTokenForUserAsync when the token is missing or
 * near expiry, then requires TokenForUser to be non-empty. Both authentication apps get their
 * token cache from TokenCacheHelper for this instance and operator.
 */
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using Modelo.ConfigCalen;
using Modelo.Entidades;
using Modelo.MicrosoftGraph.Auth;
using Modelo.OneDrive;
using Modelo.OneDrive.Excepciones;

namespace Modelo.MicrosoftGraph.Context
{
    /// <summary>
    /// Sesión de Microsoft Graph de un operador: el cliente de Graph, las aplicaciones de
    /// autenticación con la caché de tokens guardada en la configuración, y el token en uso.
    /// </summary>
    public class MNGraphContext
    {
        public enum TipoContexto { OneDrive, Office, Outlook, ServicioOneDrive }

        private const string Authority = "https://login.microsoftonline.com/common/";

        /// <summary>
        /// Backing fields for the lazy properties: null until first use, then reused.
        /// </summary>
        private GraphServiceClient _graphClient = null;
        private PublicClientApplication _identityClientApp = null;
        private ConfidentialClientApplication _webClientApp = null;
        private ConfiguracionOneDrive _config = null;

        public MNGraphContext(string instancia, Operador operador, bool isWeb = false, configgenerales configgenerales = null, TipoContexto tipo = TipoContexto.OneDrive)
        {
            Instancia = instancia;
            Operador = operador;
            IsWeb = isWeb;
            Tipo = tipo;
            Configgenerales = configgenerales;
        }

        public string Instancia { get; private set; }

        public Operador Operador { get; private set; }

        public bool IsWeb { get; private set; }

        /// <summary>
        /// Settable, but IdentityClientApp fixes its token cache from Tipo on first access, so a
        /// later change of Tipo does not switch caches.
        /// </summary>
        public TipoContexto Tipo { get; set; }

        public configgenerales Configgenerales { get; private set; }

        /// <summary>
        /// Solo intenta el inicio de sesión silencioso, sin pedir credenciales al usuario.
        /// </summary>
        public bool SilentOnly => IsWeb || Tipo == TipoContexto.ServicioOneDrive;

        public string TokenForUser { get; set; }

        /// <summary>
        /// A new context holds the default DateTimeOffset, which is always before now plus five
        /// minutes, so the first request always fetches a token.
        /// </summary>
        public DateTimeOffset Expiration { get; set; }

        public ConfiguracionCloudBase config
        {
            get
            {
                if (_config == null) _config = new ConfiguracionOneDrive(Instancia);
                return _config;
            }
        }

        /// <summary>
        /// Not cached here: each access calls ConfiguracionCalendario.GetInstance.
        /// </summary>
        public ConfiguracionCalendario configCalen => ConfiguracionCalendario.GetInstance(Instancia);

        /// <summary>
        /// OneDrive and ServicioOneDrive share the OneDrive cache, while Office and Outlook each
        /// use their own; for example, Tipo Outlook gives cache type Outlook.
        /// </summary>
        private TipoContexto TipoCache => Tipo == TipoContexto.OneDrive || Tipo == TipoContexto.ServicioOneDrive ? TipoContexto.OneDrive : Tipo;

        public PublicClientApplication IdentityClientApp
        {
            get
            {
                if (_identityClientApp == null)
                    _identityClientApp = new PublicClientApplication(ConfiguracionCalendario.MsaClientId, Authority,
                        new TokenCacheHelper(Instancia, Operador, TipoCache).GetUserCache());
                return _identityClientApp;
            }
        }

        public ConfidentialClientApplication WebClientApp
        {
            get
            {
                // The web app always uses the OneDrive cache, whatever Tipo is.
                if (_webClientApp == null)
                    _webClientApp = new ConfidentialClientApplication(ConfiguracionCalendario.MsaClientId, Authority, ConfiguracionCalendario.MsaReturnUrl,
                        new ClientCredential(string.Empty), new TokenCacheHelper(Instancia, Operador, TipoContexto.OneDrive).GetUserCache(), null);
                return _webClientApp;
            }
        }

        /// <summary>
        /// Cada petición lleva el token del usuario; se renueva cuando falta o ha caducado.
        /// </summary>
        public GraphServiceClient GraphClient
        {
            get
            {
                if (_graphClient == null)
                    _graphClient = new GraphServiceClient(new DelegateAuthenticationProvider(async (requestMessage) =>
                    {
                        await ObtenerToken();
                        requestMessage.Headers.Authorization = new AuthenticationHeaderValue("bearer", TokenForUser);
                    }));
                return _graphClient;
            }
        }

        private async Task ObtenerToken()
        {
            // Refreshes five minutes early: with Expiration at 10:03 UTC and the clock at 10:00,
            // 10:03 is not after 10:05, so a new token is fetched.
            if (string.IsNullOrEmpty(TokenForUser) || Expiration <= DateTimeOffset.UtcNow.AddMinutes(5))
                await UserAuth.GetTokenForUserAsync(this);
            // Stops the request before any header is set when the refresh leaves no token.
            if (string.IsNullOrEmpty(TokenForUser))
                throw new InvalidTokenException();
        }
    }
}
