/*
 * Holds the data sent for a callback call and the JSON reply it gets back. ValidarRespuesta turns
 * the reply into an error text: an empty string means success, and anything else is a Spanish
 * message for the user.
 */
using Newtonsoft.Json;

namespace Modelo.CentralitaVirtual.Zadarma.Modelo
{
    internal class CallbackPeticion
    {
        internal string From { get; set; }

        internal string To { get; set; }

        internal string Sip { get; set; }

        internal bool Predicted { get; set; }
    }

    /// <summary>
    /// Reply fields are bound to the JSON by JsonProperty, which lets Newtonsoft.Json fill these
    /// internal properties.
    /// </summary>
    internal class CallbackRespuesta
    {
        [JsonProperty]
        internal string status { get; set; }

        [JsonProperty]
        internal string message { get; set; }

        [JsonProperty]
        internal string from { get; set; }

        [JsonProperty]
        internal string to { get; set; }

        [JsonProperty]
        internal long time { get; set; }

        internal string ValidarRespuesta()
        {
            string errro = string.Empty;
            // A status other than "success" is treated as an error. A null status throws
            // NullReferenceException.
            if (status.Equals("success"))
                return string.Empty;
            else
            {
                // Only exact, case-sensitive English messages are translated. The two similar
                // phone texts tell a wrong calling number apart from a wrong called number. Any
                // other text is passed on inside a generic message.
                switch (message)
                {
                    case "Check your phone number":
                        errro = "El número desde el que intenta llamar es incorrecto.";
                        break;
                    case "Check your phone's number":
                        errro = "El número al que intenta llamar no existe o es incorrecto.";
                        break;
                    case "Not authorized":
                        errro = "No autorizado.";
                        break;
                    case "You exceeded the rate limit":
                        errro = "Se ha superado el limite de solicitudes por minuto.";
                        break;
                    default:
                        errro = string.Format("Se ha producido un error no controlado: {0}", message);
                        break;
                }
                return errro;
            }
        }
    }
}
