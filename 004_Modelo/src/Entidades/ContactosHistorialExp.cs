/*
 * Data holder linking a file, identified by number and year, plus an activity date and line, to a
 * contact code; all fields except id may be null.
 */
namespace Modelo.Entidades {
    using System;

    public class ContactosHistorialExp
    {
        public int id { get; set; }
        public Nullable<int> inumexp { get; set; }
        public Nullable<int> iyear { get; set; }
        public Nullable<System.DateTime> dfechaact { get; set; }
        public Nullable<int> linea { get; set; }
        public Nullable<int> icodcon { get; set; }
    }
}
