using Modelo.CentralitaVirtual.Helper;
using System;
using System.Text;

namespace Modelo.CentralitaVirtual.Zadarma.Modelo.Eventos
{
    /// <summary>
    /// Incoming-call event; its signature covers caller_id, called_did and call_start in that
    /// order.
    /// </summary>
    public class NotifyStart : IEvento
    {
        /// <Summary>
        /// Date start
        /// </Summary>
        public string call_start { get; set; }

        /// <Summary>
        /// PBX ID of call
        /// </Summary>
        public string pbx_call_id { get; set; }

        /// <Summary>
        /// Caller ID
        /// </Summary>
        public string caller_id { get; set; }

        /// <Summary>
        /// Own Zadarma number to which the call was received in incoming call
        /// </Summary>
        public string called_did { get; set; }

        /// <Summary>
        /// Comprueba si un evento de llamada tiene una firma válida.
        /// </Summary>
        /// <param name="firmaEnviada">Firma recibida del evento</param>
        /// <param name="secretApi">ApiSecret de la cuenta</param>
        /// <returns>True si la firma del evento es válida, false en caso contrario.</returns>
        public bool EsFirmaValida(string firmaEnviada, string secretApi)
        {
            // Concatenated with no separators; the order must match the sender's.
            string firmaCalculada = Encriptacion.HMACSHA1(string.Format("{0}{1}{2}", caller_id, called_did, call_start), secretApi);
            string firmaBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(firmaCalculada));
            return SonIguales(firmaBase64, firmaEnviada);
        }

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
