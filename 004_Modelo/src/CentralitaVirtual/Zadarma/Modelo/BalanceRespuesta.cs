/*
 * Holds the JSON reply to a balance query. ValidarRespuesta returns an empty string on "success"
 * and otherwise returns the server's message.
 */
using Newtonsoft.Json;

namespace Modelo.CentralitaVirtual.Zadarma.Modelo
{
    public class BalanceRespuesta
    {
        [JsonProperty]
        public string status { get; set; }
        [JsonProperty]
        public string message { get; set; }
        [JsonProperty]
        public decimal balance { get; set; }
        [JsonProperty]
        public string currency { get; set; }

        public string ValidarRespuesta()
        {
            // A missing status leaves it null, and calling Equals on it then throws
            // NullReferenceException.
            if (status.Equals("success"))
            {
                return string.Empty;
            }
            else
            {
                return message;
            }
        }
    }
}
