/*
 * Holds one dated iae line of a client, keyed by icodcli and linea, with an optional fechaBaja.
 */
using System;

namespace Modelo.Entidades
{
    public class cliiae
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fechaBaja { get; set; }
        public string iae { get; set; }
        public string estado { get; set; }
        public string tipo { get; set; }
    }
}
