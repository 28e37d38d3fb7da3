/*
 * Plain holder of bank fields as strings, plus an int icodcli and a nullable int principal.
 */
using System;

namespace Modelo.Entidades
{
    public class clibancos
    {
        public string BicSwift { get; set; }
        public string CuentaBanco { get; set; }
        public string IBAN { get; set; }
        public int icodcli { get; set; }
        public int? principal { get; set; }
    }
}
