/*
 * Plain record with Clave, Codusu, Nombre, icodempresa and a set of numbered integer members.
 */
using System;

namespace Modelo.Entidades
{
    public class usuarios
    {
        public string Clave { get; set; }
        public int Codusu { get; set; }
        /// <summary>
        /// E0, V4, V7, V8 and X1 are non-nullable ints that default to 0; the other E and V members
        /// are nullable and start null.
        /// </summary>
        public int E0 { get; set; }
        public int? E1 { get; set; }
        public int? E2 { get; set; }
        public int? E3 { get; set; }
        public int? E4 { get; set; }
        public int? E5 { get; set; }
        public int? E6 { get; set; }
        public int? E7 { get; set; }
        public int icodempresa { get; set; }
        public string Nombre { get; set; }
        public int? V1 { get; set; }
        public int? V2 { get; set; }
        public int? V3 { get; set; }
        public int V4 { get; set; }
        public int? V5 { get; set; }
        public int V7 { get; set; }
        public int V8 { get; set; }
        public int? V9 { get; set; }
        public int X1 { get; set; }
    }
}
