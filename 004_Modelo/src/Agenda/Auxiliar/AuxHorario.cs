/*
 * Carries one schedule row as nullable fields: codsubusu, a date, a day number, start and end
 * times and a short disponibilidad value.
 */
using System;

namespace Modelo.Agenda.Auxiliar
{
    public class AuxHorario
    {
        public int? codsubusu { get; set; }
        public DateTime? fecha { get; set; }
        public int? dia { get; set; }
        public DateTime? horainicio { get; set; }
        public DateTime? horafinal { get; set; }
        public short? disponibilidad { get; set; }
    }
}
