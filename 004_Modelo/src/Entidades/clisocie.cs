/*
 * Holds one dated impsocie value of a client with a tipo, keyed by icodcli and linea.
 */
using System;

namespace Modelo.Entidades
{
    public class clisocie
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public double? impsocie { get; set; }
        public string tipo { get; set; }
    }
}
