using System.Web;

namespace Modelo.CentralitaVirtual.Zadarma
{
    /// <summary>
    /// Call events; start and end come separately for inbound and outbound calls.
    /// </summary>
    public enum EventosZadarma
    {
        NotifyStart,      // Start incoming call
        NotifyOutStart,   // Start outbound call
        NotifyEnd,        // End  call
        NotifyOutEnd,  // End  outbound call
        NotifyRecord
    }
}
