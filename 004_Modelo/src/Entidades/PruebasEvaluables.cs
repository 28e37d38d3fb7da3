/*
 * Describes one assessed test keyed by inumexp and iyear, with a period and a description. Its
 * date, weighting, type, order and width are nullable, so each may be absent.
 */
using System;

namespace Modelo.Entidades
{
    public class PruebasEvaluables
    {
        public int id { get; set; }
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public string periodolectivo { get; set; }
        public string descripcion { get; set; }
        public Nullable<DateTime> fecha { get; set; }
        public Nullable<decimal> ponderacion { get; set; }
        public Nullable<int> tipoprueba { get; set; }
        public Nullable<int> orden { get; set; }
        public Nullable<int> ancho { get; set; }
       
    }
}
