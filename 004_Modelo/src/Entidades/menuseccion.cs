/*
 * Record placing an elemento string in a seccion with an orden and idEscritorio.
 */
using System;

namespace Modelo.Entidades
{
    public class menuseccion
    {
        public string elemento { get; set; }
        public int idEscritorio { get; set; }
        public int orden { get; set; }
        public int seccion { get; set; }
    }
}
