using System;

namespace Modelo.GoogleApi
{
    /// <summary>
    /// Clase auxiliar para almacenar información referente a eventos del calendario de google
    /// </summary>
    public class GoogleCalendarEventInfo
    {
        /// <summary>
        /// Google event id together with its last-update time.
        /// </summary>
        public string googleid { get; set; }
        public DateTime updated { get; set; }
    }
}
