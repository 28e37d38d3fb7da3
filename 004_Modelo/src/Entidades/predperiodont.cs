/*
 * Plain record of one line with codigo, concepto, diente and cara numbers, amounts and cost
 * fields. Only id, indice and orden are non-nullable ints defaulting to 0; every other number
 * starts null.
 */
using System;

namespace Modelo.Entidades
{
    public class predperiodont
    {
        /// <summary>
        /// agenda is a nullable short rather than a bool.
        /// </summary>
        public short? agenda { get; set; }
        public string aplicarcoste { get; set; }
        public int? cara { get; set; }
        public string codigo { get; set; }
        public string concepto { get; set; }
        public string descripcion { get; set; }
        public int? diente { get; set; }
        /// <summary>
        /// The fcampolibre members are nullable decimals numbered 6 to 10 and declared out of
        /// numeric order.
        /// </summary>
        public decimal? fcampolibre10 { get; set; }
        public decimal? fcampolibre6 { get; set; }
        public decimal? fcampolibre7 { get; set; }
        public decimal? fcampolibre8 { get; set; }
        public decimal? fcampolibre9 { get; set; }
        /// <summary>
        /// The four fcoste values, preciocoste, importe and importefinal are stored independently;
        /// nothing here computes a total from them.
        /// </summary>
        public decimal? fcosteamortizacion { get; set; }
        public decimal? fcostemateriales { get; set; }
        public decimal? fcosteotros { get; set; }
        public decimal? fcosteterceros { get; set; }
        public int id { get; set; }
        public int? idArticulo { get; set; }
        public decimal? importe { get; set; }
        public decimal? importefinal { get; set; }
        public int indice { get; set; }
        public string notas { get; set; }
        public int orden { get; set; }
        public decimal? preciocoste { get; set; }
        public string referencia { get; set; }
        public int? tiempoPrevisto { get; set; }
    }
}
