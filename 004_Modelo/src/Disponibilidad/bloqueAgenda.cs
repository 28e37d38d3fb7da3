using System;

namespace Modelo.Disponibilidad
{
    /// <summary>
    /// Representa un bloque de agenda: fecha, hora de inicio y duración en minutos.
    /// </summary>
    public class bloqueAgenda
    {
        /// <summary>
        /// Fecha del evento.
        /// </summary>
        public DateTime fecha { get; set; }

        /// <summary>
        /// Hora de comienzo del evento.
        /// </summary>
        public DateTime horaInicio { get; set; }

        /// <summary>
        /// Minutos de duración del evento.
        /// </summary>
        public int minutos { get; set; }

        /// <summary>
        /// Usuario asociado al bloque de agenda.
        /// </summary>
        public int usuario { get; set; }
    }
}
