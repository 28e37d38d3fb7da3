using Modelo.CentralitaVirtual.Zadarma.Modelo;
using Modelo.CentralitaVirtual.Zadarma.Modelo.Eventos;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.CentralitaVirtual.Zadarma
{
    public class Adaptador
    {
        /// <Summary>
        /// Transforma un CallbackPeticion en un diccionario de parámetros (ordenados alfabeticamente).
        /// </Summary>
        /// <param name="callback">Petición de un callback</param>
        /// <returns>Diccionario de parámetros</returns>
        internal static Dictionary<string, string> DeCallbackAParametros(CallbackPeticion callback)
        {
            // The keys are sorted after insertion, so the result keeps the alphabetical order that
            // the query string and its signature are built from.
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            parametros.Add("from", callback.From);
            parametros.Add("to", callback.To);
            // ToDictionary over the sorted keys depends on Dictionary keeping insertion order,
            // which holds only while no entry has been removed.
            return parametros.Keys.OrderBy(parametro => parametro).ToDictionary(key => key, key => parametros[key]);
        }

        /// <Summary>
        /// Transforma un CallbackPeticion en un parámetro tipo string.
        /// </Summary>
        /// <param name="datosLlamada">Petición de un callback</param>
        /// <returns>string de parámetros</returns>
        internal static string DeCallbackAString(CallbackPeticion datosLlamada)
        {
            Dictionary<string, string> parametros = DeCallbackAParametros(datosLlamada);
            // The extra keys are added after sorting, so the explicit OrderBy below is what makes
            // the final string alphabetical, e.g. "format=json&from=...&predicted=true&to=...".
            parametros.Add("format", "json");
            parametros.Add("predicted", "true");
            // Values are joined without URL encoding, so the same raw text is both sent and
            // signed; a "+" or "&" in a number would change the request.
            return string.Join("&", parametros.OrderBy(p => p.Key).Select(p => string.Format("{0}={1}", p.Key, p.Value)));
        }

        /// <Summary>
        /// Transforma un evento de Zadarma, en el evento que se envía desde la plataforma Zadarma cuando termina una llamada.
        /// </Summary>
        /// <param name="propiedadesDelEvento">Evento de Zadarma</param>
        /// <returns>NotifyOutEnd</returns>
        public static NotifyOutEnd EventoZadarmaANotifyOutEnd(Dictionary<string, string> propiedadesDelEvento)
        {
            // Any missing key throws KeyNotFoundException, so an event lacking one of these ten
            // fields never reaches the signature check.
            NotifyOutEnd notifyOutEnd = new NotifyOutEnd();
            notifyOutEnd.caller_id = propiedadesDelEvento["caller_id"];
            notifyOutEnd.call_id_with_rec = propiedadesDelEvento["call_id_with_rec"];
            notifyOutEnd.call_start = propiedadesDelEvento["call_start"];
            notifyOutEnd.destination = propiedadesDelEvento["destination"];
            notifyOutEnd.disposition = propiedadesDelEvento["disposition"];
            notifyOutEnd.duration = propiedadesDelEvento["duration"];
            // The event key "internal" maps to the property extension, which EsFirmaValida uses as
            // the first part of the signed text.
            notifyOutEnd.extension = propiedadesDelEvento["internal"];
            notifyOutEnd.is_recorded = propiedadesDelEvento["is_recorded"];
            notifyOutEnd.pbx_call_id = propiedadesDelEvento["pbx_call_id"];
            notifyOutEnd.status_code = propiedadesDelEvento["status_code"];
            return notifyOutEnd;
        }

        /// <Summary>
        /// Transforma un evento de Zadarma, en el evento que se envía desde la plataforma Zadarma cuando se recibe una llamada.
        /// </Summary>
        /// <param name="propiedadesDelEvento">Evento de Zadarma</param>
        /// <returns>NotifyStart</returns>
        public static NotifyStart EventoZadarmaANotifyStart(Dictionary<string, string> propiedadesDelEvento)
        {
            return new NotifyStart()
            {
                caller_id = propiedadesDelEvento["caller_id"],
                call_start = propiedadesDelEvento["call_start"],
                called_did = propiedadesDelEvento["called_did"],
                pbx_call_id = propiedadesDelEvento["pbx_call_id"]
            };
        }
    }
}
