/*
 * Holds one dated iva value keyed by icodcli and linea, with no tipo.
 */
using System;

namespace Modelo.Entidades
{
    public class cliivaco
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public double? iva { get; set; }
    }
}
