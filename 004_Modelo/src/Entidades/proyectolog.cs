/*
 * Plain record of one accion with codusu and non-nullable inicio and final timestamps.
 */
using System;

namespace Modelo.Entidades
{
    public class proyectolog
    {
        public string accion { get; set; }
        public int codusu { get; set; }
        public DateTime final { get; set; }
        public int id { get; set; }
        public DateTime inicio { get; set; }
    }
}
