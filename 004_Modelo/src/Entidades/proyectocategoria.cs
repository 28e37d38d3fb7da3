/*
 * Plain record with id, descripcion, an optional orden and a tipo string.
 */
using System;

namespace Modelo.Entidades
{
    public class proyectocategoria
    {
        public string descripcion { get; set; }
        public int id { get; set; }
        public int? orden { get; set; }
        public string tipo { get; set; }
    }
}
