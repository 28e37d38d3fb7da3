/*
 * Data holder linking a client code, an activity date and a line number to a contact code; every
 * field except id is nullable.
 */
namespace Modelo.Entidades {
    using System;

    public class ContactosHistorialCli
    {
        public int id { get; set; }
        public Nullable<int> icodcli { get; set; }
        public Nullable<System.DateTime> dfechaact { get; set; }
        public Nullable<int> linea { get; set; }
        public Nullable<int> icodcon { get; set; }
    }
}
