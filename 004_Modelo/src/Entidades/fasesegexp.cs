/*
 * Data holder linking the entry id_segfase to a file, by number and year, with an activity date
 * and line; all fields except id are nullable.
 */
namespace Modelo.Entidades {
    using System;

    public class fasesegexp
    {
        public int id { get; set; }
        public Nullable<int> id_segfase { get; set; }
        public Nullable<int> inumexp { get; set; }
        public Nullable<int> iyear { get; set; }
        public Nullable<System.DateTime> dfechaact { get; set; }
        public Nullable<int> ilinea { get; set; }
    }
}
