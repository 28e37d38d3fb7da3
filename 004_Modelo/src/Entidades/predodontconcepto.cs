/*
 * Plain record of one concept line keyed by idconcepto and idpredodont. precio is a non-nullable
 * decimal that defaults to 0, while descuento, importe, precioUnidad and unidades start null; no
 * code here derives one from another.
 */
using System;

namespace Modelo.Entidades
{
    public class predodontconcepto
    {
        public int? codusu { get; set; }
        public string concepto { get; set; }
        public string descripcion { get; set; }
        public decimal? descuento { get; set; }
        public int? idarticulo { get; set; }
        public int idconcepto { get; set; }
        public int idpredodont { get; set; }
        public decimal? importe { get; set; }
        public string notas { get; set; }
        public decimal precio { get; set; }
        public decimal? precioUnidad { get; set; }
        public string tipounidad { get; set; }
        public decimal? unidades { get; set; }
    }
}
