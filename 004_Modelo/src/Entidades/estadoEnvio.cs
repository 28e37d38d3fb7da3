/*
 * Eleven short-backed states with explicit values 0 to 10. Each Description holds display text,
 * mostly Spanish; for example, Pendiente shows as "No Enviado" and Sent as "Enviado".
 */
using System.ComponentModel;

namespace Modelo.Entidades
{
    public enum estadoEnvio : short
    {
        [Description("No Enviado")] Pendiente = 0,
        [Description("Enviado")] Sent = 1,
        [Description("En cola")] Queued = 2,
        [Description("Rechazado")] Rejected = 3,
        [Description("Incorrecto")] Invalid = 4,
        [Description("Programado")] Scheduled = 5,
        [Description("Rebotado (Hard)")] Hard_Bounced = 6,
        [Description("Rebotado (Soft)")] Soft_bounced = 7,
        [Description("Spam")] Spam = 8,
        [Description("Solicitud de baja")] Unsub = 9,
        /// <summary>
        /// Deferred keeps its English name as its Description text.
        /// </summary>
        [Description("Deferred")] Deferred = 10,
    }

}
