/*
 * Property bag with no logic, holding idremesa, IBAN, BicSwift, nmandato, fmandato and the other
 * fields of one row. Both dates are nullable, and no value is checked.
 */
using System;

namespace Modelo.Entidades
{
    public class AgrLinereme
    {
        public string BicSwift { get; set; }
        public DateTime? fechaven { get; set; }
        public DateTime? fmandato { get; set; }
        public string IBAN { get; set; }
        public int id { get; set; }
        public int idremesa { get; set; }
        public string nAgr { get; set; }
        public string nmandato { get; set; }
        public string nombre { get; set; }
        public string tadeudo { get; set; }
    }
}
