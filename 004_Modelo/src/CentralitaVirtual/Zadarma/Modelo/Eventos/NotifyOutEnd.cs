using Modelo.CentralitaVirtual.Helper;
using Newtonsoft.Json;
using System;
using System.Text;

namespace Modelo.CentralitaVirtual.Zadarma.Modelo.Eventos
{
    /// <summary>
    /// End-of-call event sent by the phone platform; fields stay as raw strings and are parsed by
    /// the caller.
    /// </summary>
    public class NotifyOutEnd : IEvento
    {
        /// <Summary>
        /// Date start
        /// </Summary>
        public string call_start { get; set; }

        /// <Summary>
        /// PBX call id
        /// </Summary>
        public string pbx_call_id { get; set; }

        /// <Summary>
        /// Internal phone number - Caller ID
        /// </Summary>
        public string caller_id { get; set; }

        /// <Summary>
        /// External number - Destination
        /// </Summary>
        public string destination { get; set; }

        /// <Summary>
        /// PBX internal phone number
        /// </Summary>
        [JsonProperty(PropertyName = "internal")]
        public string extension { get; set; }

        /// <Summary>
        /// Call duration in sec
        /// </Summary>
        public string duration { get; set; }

        /// <Summary>
        /// Call's finish reason:
        /// answered - answered call,
        /// busy - busy,
        /// cancel - dropped before call's connection,
        /// no answer - no answer,
        /// failed - call is rejected,
        /// no money, no limit - insufficient funds on Your PBX account,
        /// unallocated number - Phone number is out of service,
        /// no day route - it's impossible to call to this phone number today,
        /// no route - it's impossible to call to this phone number at all.
        /// </Summary>
        public string disposition { get; set; }

        /// <Summary>
        /// SIP code of status
        /// </Summary>
        public string status_code { get; set; }

        /// <Summary>
        /// Record's file name
        /// </Summary>
        public string is_recorded { get; set; }

        /// <Summary>
        /// The file name of the recording of the conversation for specification within the request
        /// </Summary>
        public string call_id_with_rec { get; set; }

        /// <Summary>
        /// Comprueba si un evento de llamada tiene una firma válida.
        /// </Summary>
        /// <param name="firmaEnviada">Firma recibida del evento</param>
        /// <param name="secretApi">ApiSecret de la cuenta</param>
        /// <returns>True si la firma del evento es válida, false en caso contrario.</returns>
        public bool EsFirmaValida(string firmaEnviada, string secretApi)
        {
            // Signed text is extension + destination + call_start concatenated with no separators,
            // so this field order must not change.
            string firmaCalculada = Encriptacion.HMACSHA1(string.Format("{0}{1}{2}", extension, destination, call_start), secretApi);
            // Like the API request signature, the Base64 is taken over the lowercase hex text of
            // the HMAC.
            string firmaBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(firmaCalculada));
            return SonIguales(firmaBase64, firmaEnviada);
        }

        /// <summary>
        /// Compares every character regardless of where the first mismatch is, so the time taken
        /// does not depend on how many leading characters match; null or differing lengths fall
        /// back to ordinary equality.
        /// </summary>
        private static bool SonIguales(string a, string b)
        {
            if (a == null || b == null || a.Length != b.Length)
                return a == b;
            int diferencia = 0;
            for (int i = 0; i < a.Length; i++)
                diferencia |= a[i] ^ b[i];
            return diferencia == 0;
        }
    }
}
