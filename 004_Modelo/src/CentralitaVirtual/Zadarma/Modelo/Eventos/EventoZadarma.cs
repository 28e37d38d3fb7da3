using System.Collections.Generic;

namespace Modelo.CentralitaVirtual.Zadarma.Modelo.Eventos
{
    /// <Summary>
    /// Representación en el modelo de aplicación de los eventos de Zadarma.
    /// </Summary>
    public class EventoZadarma
    {
        /// <Summary>
        /// Nombre del evento; en Zadarma los eventos pueden ser ["NotifyOutEnd" o "NotifyStart"]
        /// </Summary>
        public string Nombre { get; set; }

        /// <Summary>
        /// Información del evento, en Zadarma estos parámetros varian según el tipo de evento.
        /// </Summary>
        public Dictionary<string, string> Parametros { get; set; }

        /// <Summary>
        /// Firma del evento.
        /// </Summary>
        public string Firma { get; set; }
    }
}
