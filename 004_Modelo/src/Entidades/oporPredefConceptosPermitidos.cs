/*
 * Data holder tied to icodopor that points to an article and carries the hono index, order and
 * description plus an account type; every field except id is nullable.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;
    using System;

    public class oporPredefConceptosPermitidos
    {
        public int id { get; set; }
        public Nullable<int> icodopor { get; set; }
        public Nullable<int> idarticulo { get; set; }
        public Nullable<int> indicehono { get; set; }
        public Nullable<int> ordenhono { get; set; }
        public string descriphono { get; set; }
        public string tipocuenta { get; set; }
        
    }
}
