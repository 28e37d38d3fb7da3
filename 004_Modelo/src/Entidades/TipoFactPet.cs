/*
 * Holds one record as plain auto-properties: four ints, a short and three strings. All are
 * nullable, so every member starts null, and nothing validates them.
 */
using System;

namespace Modelo.Entidades
{
    public class TipoFactPet
    {
        public int? icodcliR { get; set; }
        public int? id { get; set; }
        public short? ifrecibida { get; set; }
        public int? itipoE { get; set; }
        public int? itipoR { get; set; }
        public string sdescripcion { get; set; }
        public string stextoE { get; set; }
        public string stextoR { get; set; }
    }
}
