/*
 * Creates files on the signed-in user's OneDrive through Microsoft Graph. crearArchivo builds a
 * drive path URL, attaches the caller's bearer token through anadirAutenticacion, sends a PUT and
 * returns the parsed JSON reply. The token must already be valid, since nothing here refreshes it.
 */
using Modelo.MSApi.Entidades;
using Newtonsoft.Json.Linq;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Modelo.MSApi.Helpers
{
    internal class MSGraphApiHelper
    {
        #region Constantes

        private const string MICROSOFT_GRAPH_API_BASE_URI = "https://graph.microsoft.com/v1.0";
        private const string ONE_DRIVE_END_POINT = "/me/drive/";

        #endregion

        #region Public methods

        /// <summary>
        /// Example: nombre "a.docx" and ruta "carpeta/temp" give the path
        /// me/drive/root:/carpeta/temp/a.docx:/content appended to the v1.0 base.
        /// </summary>
        public static JObject crearArchivo(string nombre, string ruta, MSTokenDeAcceso tokenDeAcceso)
        {
            //path/to/the/file.txt:/content
            
            string endpoint = "root:/" + ruta + "/" + nombre;
            string uri = MICROSOFT_GRAPH_API_BASE_URI + ONE_DRIVE_END_POINT + endpoint + ":/content";

            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // A using variable is read-only and cannot be passed by ref, so it is copied
                    // to a local first.
                    WebClient cliente = webClient;
                    anadirAutenticacion(ref cliente, tokenDeAcceso); 
                    NameValueCollection parametros = new NameValueCollection();
                    // The empty collection yields an empty form-encoded body. A non-success status
                    // surfaces as WebException.
                    byte[] respuesta = cliente.UploadValues(uri, "PUT", parametros);

                    string respuestaCodificada = Encoding.UTF8.GetString(respuesta);
                    JObject jObj = JObject.Parse(respuestaCodificada);

                    return jObj;
                }
            }
            catch (WebException e)
            {
                throw e;
            }
        }

        private static void anadirAutenticacion(ref WebClient webClient, MSTokenDeAcceso tokenDeAcceso)
        {
            webClient.Headers["Authorization"] = "Bearer " + tokenDeAcceso.token;
        }

        #endregion
    }
}
