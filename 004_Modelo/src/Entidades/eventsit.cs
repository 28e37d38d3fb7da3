/*
 * Holds a lighter events row: the id and non-nullable start and end dates, plus subusu, tipo and
 * origen. It also carries the same nullable inumexp, iyear, dfechaact and lineaact link and _per
 * link that events has.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Data.SqlTypes;

namespace Modelo.Entidades
{
    // tabla events
    public class eventsit 
    {
        public string eventid { get; set; }
        public DateTime eventdate { get; set; }
        public DateTime enddate { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public DateTime? dfechaact { get; set; }
        public int? lineaact { get; set; }
        public int? subusu { get; set; }
        public string tipo { get; set; }
        public int? origen { get; set; }
        public int? inumexp_per { get; set; }
        public int? iyear_per { get; set; }
        public DateTime? dfechaact_per { get; set; }
        public int? linea_per { get; set; }
    }
}
