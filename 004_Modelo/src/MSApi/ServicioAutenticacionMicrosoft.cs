/*
 * Runs the app's side of Microsoft sign-in. AUTH_URI_BASE gives the authorization address.
 * IntercambiarTokenDeAcceso trades the returned code, or a refresh token, for an access token
 * through MSOAuth2ApiHelper. The new refresh token is handed to ObtenerConfiguracion for the given
 * instancia. Helper errors are translated into ServicioAuthMicrosoftException with a narrower
 * CodigoError.
 */
using Modelo.MSApi.Entidades;
using Modelo.MSApi.Helpers;
using System;
using Modelo.Configuracion;
namespace Modelo.MSApi
{
    public static class ServicioAutenticacionMicrosoft
    {
        /// <summary>
        /// Format slots: {0} app id, {1} redirect address, {2} caller's state value, {3}
        /// space-separated scopes.
        /// </summary>
        public const string AUTH_URI_BASE = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize?client_id={0}&redirect_uri={1}&response_type=code&state={2}&scope={3}";
        public const string APP_ID = "YOUR_APP_ID";
        private const string APP_SECRET = "YOUR_APP_SECRET";
        /// <summary>
        /// offline_access is the scope that makes the token endpoint also return a refresh_token,
        /// which IntercambiarTokenDeAcceso reads unconditionally.
        /// </summary>
        public const string driveScopes = "User.Read Files.ReadWrite.All offline_access";
        private const string REDIRECT_URI = "https://www.app.example/Sugerencias/MSApiRedirection.aspx";

        #region Publics methods

        public static MSTokenDeAcceso IntercambiarTokenDeAcceso(
            string instancia,
            string token, 
            TipoToken tipoToken)
        {

            try
            {
                // The cast relies on TipoToken and MSApiTipoToken having matching numeric values:
                // Code is 0 and RefreshToken is 1 in both.
                var respuesta = MSOAuth2ApiHelper.intercambiarTokenDeAcceso(APP_ID, APP_SECRET, driveScopes, REDIRECT_URI, token, (MSOAuth2ApiHelper.MSApiTipoToken)tipoToken);

                MSTokenDeAcceso tokenDeAcceso = new MSTokenDeAcceso();
                tokenDeAcceso.token = respuesta["access_token"];
                // expires_in counts seconds from now. A reply of "3600" sets the expiry one hour
                // after this call, in UTC.
                tokenDeAcceso.fechaDeCaducidadUtc = DateTime.UtcNow.AddSeconds(Convert.ToDouble(respuesta["expires_in"]));
                
                // Every successful exchange stores the refresh token under contrasenaSkydrive for
                // the instancia. A reply without one throws KeyNotFoundException, which is not
                // caught here.
                ObtenerConfiguracion.cambiarParametro(instancia,"contrasenaSkydrive",respuesta["refresh_token"]);

                return tokenDeAcceso;
            }
            catch (MSOAuth2ApiHelper.MSOAuth2ApiErrorException e)
            {
                ServicioAuthMicrosoftException exception = new ServicioAuthMicrosoftException();
                exception.error = parsearError(e);
                throw exception;
            }
        }

        #endregion

        /// <summary>
        /// Only invalid_grant, unauthorized_client, invalid_client, interaction_required and
        /// temporarily_unavailable get their own code. invalid_request, unsupported_grant_type,
        /// invalid_resource and error_desconocido all become ErrorDesconocido.
        /// </summary>
        private static CodigoError parsearError(MSOAuth2ApiHelper.MSOAuth2ApiErrorException excepcion)
        {
            CodigoError error;

            switch (excepcion.error)
            {
                case MSOAuth2ApiHelper.MSOAuth2ApiError.invalid_grant:
                    error = CodigoError.CodigoDeAutorizacionInvalido;
                    break;
                case MSOAuth2ApiHelper.MSOAuth2ApiError.unauthorized_client:
                    error = CodigoError.AppNoAutorizada;
                    break;
                case MSOAuth2ApiHelper.MSOAuth2ApiError.invalid_client:
                    error = CodigoError.CredencialesDeAppClienteInvalidas;
                    break;
                case MSOAuth2ApiHelper.MSOAuth2ApiError.interaction_required:
                    error = CodigoError.InteraccionRequerida;
                    break;
                case MSOAuth2ApiHelper.MSOAuth2ApiError.temporarily_unavailable:
                    error = CodigoError.ServicioTemporalmenteNoDisponible;
                    break;
                default:
                    error = CodigoError.ErrorDesconocido;
                    break;
            }

            return error;
        }

        public class ServicioAuthMicrosoftException : Exception
        {
            public CodigoError error { get; set; }
        }

        public enum CodigoError
        {
            CodigoDeAutorizacionInvalido,
            AppNoAutorizada,
            CredencialesDeAppClienteInvalidas,
            InteraccionRequerida,
            ServicioTemporalmenteNoDisponible,
            ErrorDesconocido
        }

        public enum TipoToken
        {
            Code,
            RefreshToken
        }
    }
}
