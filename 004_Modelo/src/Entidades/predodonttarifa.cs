/*
 * Plain record pairing idpredodont with idtarifa, plus an optional precio and a description.
 */
using System;

namespace Modelo.Entidades
{
    public class predodonttarifa
    {
        public int idpredodont { get; set; }
        public int idtarifa { get; set; }
        public decimal? precio { get; set; }
        public string sdescripcion { get; set; }
    }
}
