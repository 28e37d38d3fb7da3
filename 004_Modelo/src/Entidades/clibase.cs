/*
 * Plain data holder: icodcli, linea and fecha always hold a value, and baseimp may be null.
 */
using Modelo.Factorias;
using System;

namespace Modelo.Entidades
{
    public class clibase
    {
        public int icodcli { get; set; }

        public int linea { get; set; }

        public DateTime fecha { get; set; }

        public double? baseimp { get; set; }
    }
}
