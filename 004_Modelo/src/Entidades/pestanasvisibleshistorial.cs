/*
 * Record with id, campo and descripcion strings and optional icodope, iorden and tipobd.
 */
using System;

namespace Modelo.Entidades
{
    public class pestanasvisibleshistorial
    {
        public string campo { get; set; }
        public string descripcion { get; set; }
        public int? icodope { get; set; }
        public int id { get; set; }
        public int? iorden { get; set; }
        public int? tipobd { get; set; }
    }
}
