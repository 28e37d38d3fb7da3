/*
 * Plain record pairing idpredperiodont with idtarifa; unlike predodonttarifa, precio here is
 * non-nullable and defaults to 0.
 */
using System;

namespace Modelo.Entidades
{
    public class predperiodonttarifa
    {
        public int idpredperiodont { get; set; }
        public int idtarifa { get; set; }
        public decimal precio { get; set; }
        public string sdescripcion { get; set; }
    }
}
