/*
 * Record of five members: an id and the strings tabla, llave, dato and valor.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorvalores
    {
        public string dato { get; set; }
        public int id { get; set; }
        public string llave { get; set; }
        public string tabla { get; set; }
        public string valor { get; set; }
    }
}
