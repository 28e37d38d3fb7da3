using System;

namespace Modelo.GoogleApi
{
    /// <summary>
    /// Excepción que se lanza cuando, en el Calendario o en Docs, se produce el error 400BadRequest.
    /// En estos casos, el acceso token no se puede obtener porque el refresh token no está bien o el contraseña auth code se ha utilizado para generar el refreshtoken anteriormente.
    /// En estos casos, se informa del error o se redirecciona al usuario para solicitar una nueva autenticación.
    /// </summary>
    public class NoGoogleAuthCodeException : Exception
    {
        public string AuthURI { get; set; }
        /// <summary>
        /// Message is overridden because the base constructor gets no text.
        /// </summary>
        private string _mensaje;

        public NoGoogleAuthCodeException(string AuthURI,string mensaje)
        {
            // AuthURI lets the catcher send the user to sign in again.
            this.AuthURI=AuthURI;
            _mensaje = mensaje;
        }

        public override string Message
        {
            get 
            {
                return _mensaje;
            }
        }
    }
}
