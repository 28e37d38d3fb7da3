/*
 * Wraps the remote configuration endpoint. Each method fills the base address with a numeric
 * operation code as the t parameter, appends its own query values, and hands the URL to
 * RequestHandler as a GET or a JSON POST. Searching, saving, loading by id, finding or setting the
 * default recommended configuration and validating an access key all use the same address. They
 * differ only in operation code, parameters and verb. No state is kept between calls.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Requests;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Comun.ElmeRel.Clases.Auxiliar
{
    /// <summary>
    /// Clase de ayuda a la comunicación con la API
    /// </summary>
    public static class APIHelper
    {

        #region Constante
        /// <summary>
        /// Base address with one placeholder, filled with the integer value of a
        /// ConfiguracionesOperacion member. The format already opens the query with '?', so every
        /// method adds further parameters with '&amp;'.
        /// </summary>
        const string URL_API = "https://configuraciones.example/API/Configuraciones.ashx?t={0}";
        #endregion

        #region Públicos
        /// <summary>
        /// Recupera una lista de configuraciones recomendadas según los criterios pasados
        /// </summary>
        /// <param name="colectivo"></param>
        /// <param name="version"></param>
        public static List<configuracionMNRecomendada> ObtenerConfiguracionesRecomendadas(string colectivo, string version)
        {
            var url = string.Format(URL_API, (int)ConfiguracionesOperacion.Busqueda);
                    // Values are appended exactly as passed; for example colectivo "A" and version
                    // "2" add "&c=A&v=2" after the operation code.
                    url += $"&c={colectivo}&v={version}";
            return RequestHandler.GetRequest<List<configuracionMNRecomendada>>(url,true);
        }

        /// <summary>
        /// Guarda una configuración recomendada y devuelve su identificador
        /// </summary>
        public static int GuardarConfiguracionesRecomendadas(configuracionMNRecomendada configuracion)
        {
            var json = JsonHelper.SerializeWithJsonNet(configuracion);
            var url = string.Format(URL_API, (int)ConfiguracionesOperacion.Guardado);
            // The argument is replaced by the object the endpoint sends back, so the returned id
            // comes from the reply rather than from what was sent.
            configuracion = RequestHandler.PostRequest<configuracionMNRecomendada>(url,json, null);

            return configuracion.id;
        }


        /// <summary>
        /// Valida la clave de acceso al panel de administración
        /// </summary>
        public static bool ValidarAcceso(string clave)
        {
            var url = string.Format(URL_API, (int)ConfiguracionesOperacion.ValidarClave);
            // The key is serialized as a JSON string, so it reaches the endpoint quoted, and the
            // reply is deserialized straight to a bool.
            return RequestHandler.PostRequest<bool>(url, JsonHelper.SerializeWithJsonNet(clave),null);
        }

        /// <summary>
        /// Recupera una configuración recomendada por su identificador
        /// </summary>

        public static configuracionMNRecomendada BuscarConfiguracion(int id)
        {
            var url = string.Format(URL_API, (int)ConfiguracionesOperacion.BuscarPorId);
            url += $"&i={id}";
            return RequestHandler.GetRequest<configuracionMNRecomendada>(url,true);
        }

        public static configuracionMNRecomendada BuscarConfiguracionPredeterminada(string colectivo, string version, bool esGeneral)
        {
            var url = string.Format(URL_API, (int)ConfiguracionesOperacion.BuscarPredeterminado);
            // A bool interpolates as "True" or "False", so esGeneral reaches the query in that
            // form.
            url += $"&c={colectivo}&v={version}&g={esGeneral}";
            return RequestHandler.GetRequest<configuracionMNRecomendada>(url,true);
        }

        public static void EstablecerPredeterminado(int id, string colectivo, string version, bool esGeneral)
        {
            var url = string.Format(URL_API, (int)ConfiguracionesOperacion.EstablecerPredeterminado);
            url += $"&i={id}&c={colectivo}&v={version}&g={esGeneral}";
            // A GET is used for this change, and the returned configuration is discarded; only the
            // request's effect on the server matters.
            RequestHandler.GetRequest<configuracionMNRecomendada>(url,true);
        }
        #endregion
    }

}
