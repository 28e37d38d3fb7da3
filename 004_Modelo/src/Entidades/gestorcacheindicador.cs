/*
 * Record pairing an idIndicador and a desde–hasta DateTime span with one decimal valor; no member
 * is nullable.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorcacheindicador
    {
        public DateTime desde { get; set; }
        public DateTime hasta { get; set; }
        public int id { get; set; }
        public int idIndicador { get; set; }
        public decimal valor { get; set; }
    }
}
