/*
 * Holds one dated resultado value of a client, keyed by icodcli and linea.
 */
using System;

namespace Modelo.Entidades
{
    public class cliresult
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public double? resultado { get; set; }
    }
}
