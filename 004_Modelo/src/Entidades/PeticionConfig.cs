/*
 * Data holder for a configuration row with optional office and medical-centre codes and an
 * optional decimal value porguardia.
 */
namespace Modelo.Entidades {
    using System;

    public class PeticionConfig
    {
        public int id { get; set; }
        public Nullable<int> icodconsultorio { get; set; }
        public Nullable<int> icodcentromedico { get; set; }
        public Nullable<decimal> porguardia { get; set; }
               
    }
}
