/*
 * Holds one dated Irfp value of a client, keyed by icodcli and linea.
 */
using System;

namespace Modelo.Entidades
{
    public class cliirpf
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public double? Irfp { get; set; }
        public string tipo { get; set; }
    }
}
