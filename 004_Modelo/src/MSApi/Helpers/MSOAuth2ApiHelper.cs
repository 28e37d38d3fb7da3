/*
 * Exchanges an authorization code or a refresh token for tokens at the Microsoft identity
 * platform's OAuth2 token endpoint. intercambiarTokenDeAcceso posts the app credentials, scopes
 * and redirect URI, plus the token under the parameter name its type requires, then returns the
 * JSON reply as a string dictionary. obtenerExcepcion and parsearError turn a WebException into
 * MSOAuth2ApiErrorException. It carries one of the standard OAuth2 error codes, or
 * error_desconocido when the reply has no code or an unlisted one.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Modelo.MSApi.Helpers
{
    public class MSOAuth2ApiHelper
    {
        #region Constantes

        private const String EXCHANGE_CODE_URI_BASE = "https://login.microsoftonline.com/common/oauth2/v2.0/token";

        #endregion

        #region Public methods

        /// <summary>
        /// Returns each top-level reply field as a string keyed by its JSON name. Numeric fields
        /// such as expires_in come back as their text.
        /// </summary>
        public static Dictionary<string, string> intercambiarTokenDeAcceso(
            string appId, 
            string appSecret,
            string scopes,
            string redirectUri, 
            string token,
            MSApiTipoToken tipoToken)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    var parameters = new System.Collections.Specialized.NameValueCollection();
                    parameters["client_id"] = appId;
                    parameters["scope"] = scopes;
                    parameters["redirect_uri"] = redirectUri;
                    parameters["client_secret"] = appSecret;

                    string tipoTokenString = null;
                    string grantType = null;

                    // The type decides both grant_type and the name of the field that carries
                    // token. Code sends grant_type=authorization_code with code=token.
                    // RefreshToken sends grant_type=refresh_token with refresh_token=token.
                    switch (tipoToken)
                    {
                        case MSApiTipoToken.Code:
                            tipoTokenString = "code";
                            grantType = "authorization_code";
                            break;
                        case MSApiTipoToken.RefreshToken:
                            tipoTokenString = "refresh_token";
                            grantType = "refresh_token";
                            break;
                    }

                    parameters["grant_type"] = grantType;
                    parameters[tipoTokenString] = token;

                    // UploadValues form-encodes the collection. A non-success status throws
                    // WebException, which is handled below.
                    byte[] respuesta = webClient.UploadValues(EXCHANGE_CODE_URI_BASE, "POST", parameters);

                    string respuestaCodificada = System.Text.Encoding.UTF8.GetString(respuesta);

                    var parsedRequest = JsonConvert.DeserializeObject<Dictionary<string, string>>(respuestaCodificada);

                    return parsedRequest;
                }
            }
            catch (WebException e)
            {
                throw obtenerExcepcion(e);
            }
          
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Throws instead of returning, so the throw in the caller is never reached. A WebException
        /// with no response, such as a timeout, gives error_desconocido.
        /// </summary>
        private static Exception obtenerExcepcion(WebException webException)
        {
            if (webException.Response == null)
            {
                throw new MSOAuth2ApiErrorException { error = MSOAuth2ApiError.error_desconocido };
            }
            // The error body is JSON from the token endpoint; parsearError uses only its error
            // field.
            string respuesta = (new StreamReader(webException.Response.GetResponseStream()).ReadToEnd());
            MSOAuth2ApiErrorException excepcion = new MSOAuth2ApiErrorException();
            excepcion.error = parsearError(respuesta);
            throw excepcion;
        }

        /// <summary>
        /// Maps the error field of a JSON error body to the enum. A missing field, or any string
        /// not listed, gives error_desconocido.
        /// </summary>
        private static MSOAuth2ApiError parsearError(string respuesta)
        {
            JObject parse = (JObject)JsonConvert.DeserializeObject(respuesta);

            JToken errorJSon = parse["error"];

            if (errorJSon == null)
            {
                return MSOAuth2ApiError.error_desconocido;
            }


            string error = errorJSon.Value<string>();

            MSOAuth2ApiError enumError;

            switch (error)
            {
                case "invalid_request":
                    enumError = MSOAuth2ApiError.invalid_request;
                    break;
                case "invalid_grant":
                    enumError = MSOAuth2ApiError.invalid_grant;
                    break;
                case "unauthorized_client":
                    enumError = MSOAuth2ApiError.unauthorized_client;
                    break;
                case "invalid_client":
                    enumError = MSOAuth2ApiError.invalid_client;
                    break;
                case "unsupported_grant_type":
                    enumError = MSOAuth2ApiError.unsupported_grant_type;
                    break;
                case "invalid_resource":
                    enumError = MSOAuth2ApiError.invalid_resource;
                    break;
                case "interaction_required":
                    enumError = MSOAuth2ApiError.interaction_required;
                    break;
                case "temporarily_unavailable":
                    enumError = MSOAuth2ApiError.temporarily_unavailable;
                    break;
                default:
                    enumError = MSOAuth2ApiError.error_desconocido;
                    break;
            }

            return enumError;
        }

        #endregion

        /// <summary>
        /// Carries the mapped code in error; ServicioAutenticacionMicrosoft switches on it.
        /// </summary>
        public class MSOAuth2ApiErrorException : Exception
        {
            public MSOAuth2ApiError error { get; set; }
        }

        /// <summary>
        /// Member names match the OAuth2 error strings parsearError recognises. Each member except
        /// error_desconocido comes from the identical text.
        /// </summary>
        public enum MSOAuth2ApiError
        {
            invalid_request,
            invalid_grant,
            unauthorized_client,
            invalid_client,
            unsupported_grant_type,
            invalid_resource,
            interaction_required,
            temporarily_unavailable,
            error_desconocido
        }

        /// <summary>
        /// ServicioAutenticacionMicrosoft casts its TipoToken to this type, so both enums must keep
        /// the same order and numeric values.
        /// </summary>
        public enum MSApiTipoToken
        {
            Code,
            RefreshToken
        }
    }
}
