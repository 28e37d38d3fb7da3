/*
 * Carries one row of the events table as plain properties. startdate, enddate, startdatetime,
 * enddatetime, duedate, createdon, eventrealizado and idEstadoActuacion are non-nullable. They
 * read as DateTime.MinValue or 0 when never set. The inumexp, iyear, dfechaact and lineaact link
 * and its _per counterpart are nullable, so an event can exist without either link.
 */
using System;

namespace Modelo.Entidades
{
    // tabla events
    /// <summary>
    /// Clase Events
    /// </summary>
    public class events
    {
        public string eventid { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public DateTime? dfechaact { get; set; }
        public int? lineaact { get; set; }
        public string subject { get; set; }
        public string location { get; set; }
        public DateTime startdate { get; set; }
        public DateTime enddate { get; set; }
        /// <summary>
        /// Times are kept a second time as strings beside the DateTime fields; nothing in this
        /// class keeps startdate, starttime and startdatetime in agreement.
        /// </summary>
        public string starttime { get; set; }
        public string endtime { get; set; }
        public DateTime startdatetime { get; set; }
        public DateTime enddatetime { get; set; }
        public DateTime duedate { get; set; }
        public DateTime createdon { get; set; }
        public string eventtypename { get; set; }
        public string tipo { get; set; }
        public decimal? iconindex { get; set; }
        public decimal? backcolor { get; set; }
        public DateTime? reminderdate { get; set; }
        public string remindertime { get; set; }
        public Int16? reminder { get; set; }
        public decimal? alarmleadindex { get; set; }
        public string showtimeas { get; set; }
        public string notes { get; set; }
        public int? subusu { get; set; }
        public int? origen { get; set; }
        /// <summary>
        /// The leading underscore is needed because private is a C# keyword and cannot be used as a
        /// plain identifier.
        /// </summary>
        public Int16? _private { get; set; }
        public DateTime? horaentrada { get; set; }
        public DateTime? horasalida { get; set; }
        public int? tiempoconsulta { get; set; }
        public int? tiemposalaespera { get; set; }
        public int? iestado { get; set; }
        public int? inumexp_per { get; set; }
        public int? iyear_per { get; set; }
        public DateTime? dfechaact_per { get; set; }
        public int? linea_per { get; set; }
        public DateTime? modified_on { get; set; }
        /// <summary>
        /// fechaGoogle and googleid are nullable and separate from eventid, so an event can carry
        /// both ids or only its own.
        /// </summary>
        public DateTime? fechaGoogle { get; set; }
        public string googleid { get; set; }
        public Int16 eventrealizado { get; set; }
        public int idEstadoActuacion { get; set; }
    }
}
