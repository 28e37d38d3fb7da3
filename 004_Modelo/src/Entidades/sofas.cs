/*
 * Plain record with numsofa, tiposofa, a habilitada flag and an optional id_habitacion link.
 */
using System;

namespace Modelo.Entidades
{
    public class sofas
    {
        public bool habilitada { get; set; }
        public int id { get; set; }
        public int? id_habitacion { get; set; }
        public string numsofa { get; set; }
        public string tiposofa { get; set; }
    }
}
