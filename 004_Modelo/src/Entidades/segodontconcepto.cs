/*
 * Plain record of a concept line keyed by idconcepto and idsegodont, shaped like
 * predodontconcepto, with precio as the only non-nullable amount.
 */
using System;

namespace Modelo.Entidades
{
    public class segodontconcepto
    {
        public int? codusu { get; set; }
        public string concepto { get; set; }
        public string descripcion { get; set; }
        public decimal? descuento { get; set; }
        public int? idarticulo { get; set; }
        public int idconcepto { get; set; }
        public int idsegodont { get; set; }
        public decimal? importe { get; set; }
        public string notas { get; set; }
        public decimal precio { get; set; }
        public decimal? precioUnidad { get; set; }
        /// <summary>
        /// The five presu members are all nullable, so a line may carry none, some or all of them;
        /// nothing here requires them to be set together.
        /// </summary>
        public int? presucodusu { get; set; }
        public DateTime? presufecha { get; set; }
        public int? presulinea { get; set; }
        public int? presunum { get; set; }
        public int? presuyear { get; set; }
        public string tipounidad { get; set; }
        public decimal? unidades { get; set; }
    }
}
