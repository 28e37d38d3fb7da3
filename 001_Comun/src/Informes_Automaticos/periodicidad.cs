/*
 * Holds the schedule of an automatic send: the date range and time of day, a frequency code,
 * optional repeat values, and one flag per weekday.
 */
using System;

namespace Comun.Informes_Automaticos
{
    /// <summary>
    /// Periodicidad de un envío automático. frecuencia: 0 diaria, 1 semanal, 2 mensual, 3 anual.
    /// </summary>
    public class periodicidad
    {
        public DateTime fechaini { get; set; }
        public DateTime fechafin { get; set; }
        public DateTime hora { get; set; }
        public int frecuencia { get; set; }
        public int? repetirCada { get; set; }
        public int? repetirmeses { get; set; }
        public int? mesrepeticion { get; set; }
        public bool lunes { get; set; }
        public bool martes { get; set; }
        public bool miercoles { get; set; }
        public bool jueves { get; set; }
        public bool viernes { get; set; }
        public bool sabado { get; set; }
        public bool domingo { get; set; }
    }
}
