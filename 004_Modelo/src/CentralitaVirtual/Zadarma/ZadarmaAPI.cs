using Modelo.CentralitaVirtual.Helper;
using Modelo.CentralitaVirtual.Zadarma.Modelo;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Modelo.CentralitaVirtual.Zadarma
{
    /// <Summary>
    /// Implementa el protocolo Json-RPC para Zadarma API.
    /// </Summary>
    internal class ZadarmaAPI
    {
        public string ClaveApi { get; set; }
        public string ClaveSecreta { get; set; }

        private readonly string UrlBase = "https://api.zadarma.com";
        private readonly string VersionApi = "v1";

        public ZadarmaAPI(string claveApi, string claveSecreta)
        {
            this.ClaveApi = claveApi;
            this.ClaveSecreta = claveSecreta;
        }

        #region Action Svc Controller
        /// <Summary>
        /// Permite realizar una llamada mediante un callback (la prioridad en la llamada es para el cliente que llama, una vez ocurre los dos clientes son conectados, el cliente llamante y el cliente llamado).
        /// </Summary>
        /// <param name="datosLlamada">Datos de la llamada que se desea realizar</param>
        /// <returns>Mensaje de error</returns>
        internal string Callback(CallbackPeticion datosLlamada)
        {
            string mensajeError = string.Empty;
            string metodo = @"request/callback";
            try
            {
                string parametros = Adaptador.DeCallbackAString(datosLlamada);
                string respuesta = RealizarPeticion(metodo, "GET", parametros);
                CallbackRespuesta callbackRespuesta = JsonConvert.DeserializeObject<CallbackRespuesta>(respuesta);
                mensajeError = callbackRespuesta.ValidarRespuesta();
            }
            catch (System.Exception ex)
            {
                // Only an HTTP 400 gets a message naming the destination number; every other
                // failure returns the raw exception text.
                if (ex.Message.Contains("400"))
                {
                    mensajeError = string.Format("No ha sido posible comunicarse con el número solicitado {0}.", datosLlamada.To);
                }
                else
                {
                    mensajeError = ex.Message;
                }
            }
            return mensajeError;
        }

        internal decimal Balance(out string mensajeDeError)
        {
            string metodo = @"info/balance";
            string parametros = string.Empty;
            BalanceRespuesta balanceRespuesta = new BalanceRespuesta();
            try
            {
                string respuesta = RealizarPeticion(metodo, "GET", parametros);
                balanceRespuesta = JsonConvert.DeserializeObject<BalanceRespuesta>(respuesta);
                mensajeDeError = balanceRespuesta.ValidarRespuesta();
            }
            catch (Exception ex)
            {
                mensajeDeError = ex.Message;
            }
            // On failure the balance is 0, or whatever was deserialised, so callers must check
            // mensajeDeError before trusting the value.
            return balanceRespuesta.balance;
        }
        #endregion

        #region Metodos privados
        /// <Summary>
        /// Permite realizar una petición HTTP para los diferentes métodos de Zadarma API.
        /// </Summary>
        /// <param name="metodo">Nombre del método de Zadarma API</param>
        /// <param name="tipoPeticion">Tipo de petición HTTP (GET o POST)</param>
        /// <param name="parametros">Parámetros del método</param>
        /// <returns>Respuesta del servidor</returns>
        private string RealizarPeticion(string metodo, string tipoPeticion, string parametros)
        {
            // This sets the process-wide protocol and replaces any other protocols enabled
            // elsewhere in the application.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The query string is appended even when it is empty, giving a URL that ends in "?".
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format("{0}/{1}/{2}?{3}", UrlBase, VersionApi, metodo, parametros));
            webRequest.Method = tipoPeticion;
            webRequest.Timeout = 10000; //10 segundos de timeOut
            //Se añade el Header de autorización.
            webRequest.Headers.Add("Authorization", ObtenerAutorizacion(metodo, parametros));
            // GetResponse throws WebException on non-success HTTP status, so error bodies are
            // never read here; callers look for "400" in the exception message.
            using (WebResponse response = webRequest.GetResponse())
            {
                Stream dataStream = response.GetResponseStream();
                using (StreamReader reader = new StreamReader(dataStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <Summary>
        /// Permite obtener la autorización para realizar una petición a la Api de Zadarma.
        /// </Summary>
        /// <param name="metodo">Método de Zadarma</param>
        /// <param name="parametros">Parámetros del método</param>
        /// <returns>Datos de autorización</returns>
        private string ObtenerAutorizacion(string metodo, string parametros)
        {
            string firmaStringMD5 = Encriptacion.MD5(parametros);
            // The signed text is "/v1/" + method + query + MD5 hex of the query, e.g.
            // "/v1/info/balance" followed by the MD5 of the empty string.
            string firmaHMACSHA1 = Encriptacion.HMACSHA1(string.Format("/{0}/{1}{2}{3}", VersionApi, metodo, parametros, firmaStringMD5), ClaveSecreta);
            // The Base64 encodes the hex text of the HMAC, not its raw bytes, so the result is 56
            // characters from 40 hex digits.
            string firmaBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(firmaHMACSHA1));
            return string.Format("{0}:{1}", ClaveApi, firmaBase64);
        }
        #endregion

    }
}
