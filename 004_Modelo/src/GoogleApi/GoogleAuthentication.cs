using System;
using System.Collections.Generic;
using System.Linq;


using DotNetOpenAuth.OAuth2;
using Google.Apis.Builders;
using Google.Apis.Authentication.OAuth2;
using DotNetOpenAuth.Messaging;
using System.Web;
using Modelo;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Modelo.GoogleApi
{
    /// <summary>
    /// Builds OAuth2 state and sign-in links for one API type (Calendar or Drive) and persists the
    /// resulting renewal token and account e-mail per instancia and CodOpe.
    /// </summary>
    public class GoogleAuthentication
    {
        private const string CLIENT_ID = "YOUR_CLIENT_ID.apps.googleusercontent.com";

        public string AuthURI { get; set; }
        public string AuthCode { get; set; }
        public string RefreshToken { get; set; }
        public string instancia { get; set; }
        public int CodOpe { get; set; }
        
        private googleApi tipoApi;

        /// <summary>
        /// Both scope sets include userinfo.email so GetUserEmail can read the account address
        /// after the code exchange.
        /// </summary>
        private IEnumerable<string> calendarScopes = new[] {
          "https://www.googleapis.com/auth/calendar.events",
          "https://www.googleapis.com/auth/calendar.readonly",
          "https://www.googleapis.com/auth/userinfo.email",
        };

        private IEnumerable<string> driveScopes = new[] {
          "https://www.googleapis.com/auth/documents",
          "https://www.googleapis.com/auth/drive",
          "https://www.googleapis.com/auth/userinfo.email",
        };

        public enum googleApi { Calendar, Drive }

        Modelo.Servicios.ServicioComun.ServicioComun servicioComun = Modelo.Factorias.Servicios.ServicioComun;

        public GoogleAuthentication(googleApi _tipo)
        {
            this.tipoApi = _tipo;
        }

        /// <summary>
        /// Obtiene el objeto de autenticación de google a partir de los parámetros iniciales de configuración.
        /// </summary>
        /// <returns>El estado de la autenticación</returns>
        public IAuthorizationState getAuthorizationState()
        {
            IAuthorizationState state;
            if (tipoApi == googleApi.Calendar)
                state = new AuthorizationState(calendarScopes);
            else
                state = new AuthorizationState(driveScopes);
            // Out-of-band callback: the user copies the code shown by the sign-in page and pastes
            // it in, so AuthCode is typed, not received by redirect.
            state.Callback = new Uri("urn:ietf:wg:oauth:2.0:oob");
            return state;
        }
    

        /// <summary>
        /// Genera el estado de autenticación del servicio en función de los datos disponibles.
        /// Si no se han introducido datos, se lanza una excepción (NoGoogleAuthCodeException) que contiene la URL
        /// a la que redireccionar al usuario.
        /// </summary>
        /// <param name="arg">Cliente al que se genera el estado de autenticación</param>
        /// <returns>El estado de autenticación.</returns>
        public IAuthorizationState GetAuthentication(NativeApplicationClient arg)
        {
            // A stored RefreshToken is tried first; AuthCode is used only when there is no token
            // or the renewal returns false.
            IAuthorizationState state = getAuthorizationState();

            if (!string.IsNullOrEmpty(RefreshToken))
            {
                state.RefreshToken = RefreshToken;
                try
                {
                    if (arg.RefreshToken(state)) return state;
                }
                catch (ProtocolException ex) //Si sucede un error 400 de vuelta, no se puede obtener el access token. Reintentar con AuthorizationCode.
                {
                    if (ex.InnerException != null && ex.InnerException is WebException)
                    {
                        WebException wex = (WebException)ex.InnerException;
                        // A 400 response, or an IOException whose message contains "EOF", is
                        // treated as a rejected renewal token and becomes
                        // NoGoogleAuthCodeException carrying AuthURI so the caller can send the
                        // user to sign in again.
                        if ((wex.Response != null && wex.Response is HttpWebResponse && ((HttpWebResponse)wex.Response).StatusCode == System.Net.HttpStatusCode.BadRequest) ||
                            (wex.InnerException != null && wex.InnerException is IOException && (((IOException)wex.InnerException).Message ?? "").Contains("EOF")))
                        {
                            throw new NoGoogleAuthCodeException(AuthURI, "El código de acceso ya no es válido. Debes solicitar uno nuevo.");
                        }
                    }
                    // Any other protocol failure is rethrown unchanged.
                    throw;
                }
            }
            // Without a token or a code there is nothing to exchange, so the user must be sent to
            // AuthURI.
            if (string.IsNullOrEmpty(AuthCode))
            {
                throw new NoGoogleAuthCodeException(AuthURI, "Debes introducir un Código de Acceso válido");
            }            
            // The code exchange fills the passed state, which is why the token and access token
            // are then read from state rather than state2.
            IAuthorizationState state2 = arg.ProcessUserAuthorization(AuthCode, state);
            
            // Storing clears AuthCode, since a code can be exchanged only once; reusing it makes
            // the next exchange fail.
            StoreRefreshToken(state);
            GetUserEmail(state.AccessToken);
            return state2;
        }
    

        /// <summary>
        /// Guarda el token renovado (si lo hubiera) en los parámetros de configuración.
        /// </summary>
        /// <param name="state">El estado de autenticación</param>
        public void StoreRefreshToken(IAuthorizationState state)
        {
            // Overwrites the token in memory and in settings even when the returned value is null
            // or empty.
            this.RefreshToken = state.RefreshToken;
            AuthCode = null;

            if (tipoApi == googleApi.Calendar)
            {
                // Calendar tokens go into the agenda configuration of this instancia and CodOpe;
                // Drive tokens go into the "RefreshTokenDrive" parameter.
                confagenda conf = servicioComun.obtenerConfiguracionAgenda(instancia, CodOpe, ObtenerConfiguracion.version.abogados);
                conf.syncGoogleContrasena = RefreshToken;
                servicioComun.actualizarConfiguracionAgenda(instancia, conf);
            }
            else if (tipoApi == googleApi.Drive)
            {
                ObtenerConfiguracion.cambiarParametro(instancia, "RefreshTokenDrive", RefreshToken);
            }
        }

        /// <summary>
        /// Comprueba si al generar el estado de autenticación, éste se podrá realizar sin redirecciones.
        /// </summary>
        /// <returns></returns>
        public bool PuedeAutenticar()
        {
            // True when a token or code is present; it says nothing about whether Google will
            // accept them.
            return !string.IsNullOrEmpty(RefreshToken) || !string.IsNullOrEmpty(AuthCode);
        }
        /// <summary>
        /// Comprueba si se puede autenticar. Si no, redirige al usuario a la página de autenticación para introducir dicho código.
        /// </summary>
        /// <param name="context"></param>
        public void AutenticarORedirigir(HttpContext context, googleApi api)
        {
            // The query value is the googleApi number (Calendar 0, Drive 1) so the page knows
            // which scopes to request.
            if (!PuedeAutenticar())
                context.Response.Redirect(VirtualPathUtility.ToAbsolute("~/Paginas/GoogleDocs/GoogleAuth.aspx") + "?s=" + ((int)api));
        }

 
        

        

        /// <summary>
        /// Obtiene y guarda el usuario de la cuenta con la que se inicia la sesión.
        /// </summary>
        /// <param name="access_token"></param>
        private void GetUserEmail(string access_token)
        {
            // No access token means no user lookup and nothing is saved.
            if (string.IsNullOrEmpty(access_token)) return;
              string requestUrl = "https://www.googleapis.com/oauth2/v1/userinfo?alt=json&access_token=" + access_token;  
              WebRequest request = WebRequest.Create(requestUrl);  
              WebResponse response = request.GetResponse();  

             using (var reader = new StreamReader(response.GetResponseStream()))  
             {  
                  string responseText = reader.ReadToEnd();  
                   userinfo result=JsonConvert.DeserializeObject<userinfo>(responseText);
                    // An empty e-mail leaves the stored account unchanged.
                    if(!string.IsNullOrEmpty(result.email))
                    {
                        if(tipoApi==googleApi.Drive)
                        ObtenerConfiguracion.cambiarParametro(instancia, "cuentaGoogleDocs", result.email);
                        else if(tipoApi==googleApi.Calendar)
                        {
                            confagenda conf = servicioComun.obtenerConfiguracionAgenda(instancia, CodOpe, ObtenerConfiguracion.version.abogados);
                            conf.syncGoogleCuenta = result.email;
                            servicioComun.actualizarConfiguracionAgenda(instancia, conf);
                        }
                    }
             }  
        }
        /// <summary>
        /// Shape of the userinfo JSON; only email is read.
        /// </summary>
        private class userinfo
        {
            public string id {get;set;}
            public string email {get;set;}
            public bool verified_email {get;set;}
            public string name {get;set;}
            public string given_name {get;set;}
            public string family_name {get;set;}
            public string picture {get;set;}
        }

        public NativeApplicationClient provider;
        public Google.Apis.Services.BaseClientService.Initializer getGoogleAuthentication()
        {
          
            Google.Apis.Services.BaseClientService.Initializer initializer = new Google.Apis.Services.BaseClientService.Initializer();
            // Creates a new client on every call and keeps it in provider, which the
            // GoogleCalendarV3 constructor uses to build AuthURI.
            provider = new NativeApplicationClient(GoogleAuthenticationServer.Description);
            provider.ClientIdentifier = CLIENT_ID;
            provider.ClientSecret = "YOUR_CLIENT_SECRET";
            // GetAuthentication runs whenever the authenticator needs a token, so it can throw
            // NoGoogleAuthCodeException during any API request.
            initializer.Authenticator = new OAuth2Authenticator<NativeApplicationClient>(provider, GetAuthentication);
            return initializer;
        }

        /// <summary>
        /// Obtiene la URL a la que redirigir al usuario para que acceda a los datos de google.
        /// </summary>
        /// <param name="tipoApi"></param>
        /// <returns></returns>
        public Uri GetAuthURI(googleApi tipoApi= googleApi.Calendar)
        {
            string strScopes;

            var RedirectUri = "urn:ietf:wg:oauth:2.0:oob"; //with this value, google api returns the code to enter manually in a textbox

            
            switch(tipoApi)
            {
                case googleApi.Drive:
                    strScopes = string.Join(" ", driveScopes.ToList());						
				    break;
                default:
                    strScopes = string.Join(" ", calendarScopes.ToList());						
				    break;
            }
            // Scopes are joined with spaces and not URL-encoded here; encoding is left to the Uri
            // constructor.
            string _authUri =string.Format(
                "https://accounts.google.com/o/oauth2/auth?client_id={0}&scope={1}&redirect_uri={2}&response_type=code",
                CLIENT_ID, strScopes, RedirectUri);
            return new Uri(_authUri);
        }
        
        
    }
}
