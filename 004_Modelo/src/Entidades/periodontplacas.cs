/*
 * Record for one pieza within an idPeriodontograma, with an exploracion flag and two sets of four
 * numbered booleans, placas1 to placas4 and gengivitis1 to gengivitis4, all false by default.
 */
using System;

namespace Modelo.Entidades
{
    public class periodontplacas
    {
        public bool exploracion { get; set; }
        public bool gengivitis1 { get; set; }
        public bool gengivitis2 { get; set; }
        public bool gengivitis3 { get; set; }
        public bool gengivitis4 { get; set; }
        public int idPeriodontograma { get; set; }
        public int pieza { get; set; }
        public bool placas1 { get; set; }
        public bool placas2 { get; set; }
        public bool placas3 { get; set; }
        public bool placas4 { get; set; }
    }
}
