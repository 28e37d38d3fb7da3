/*
 * Holds one dated iva value of a client, keyed by icodcli and linea.
 */
using System;

namespace Modelo.Entidades
{
    public class cliiva
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public double? iva { get; set; }
        public string tipo { get; set; }
    }
}
