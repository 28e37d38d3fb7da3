/*
 * Plain record with an id, index and order, descriptive text, a tooth and face, price and cost
 * amounts, generic decimal slots and flags; it has no logic. segodont carries many of the same
 * fields plus an idpredodont value.
 */
namespace Modelo.Entidades
{
    public class predodont
    {
        public int id { get; set; }
        public int indice { get; set; }
        public int orden { get; set; }
        public string descripcion { get; set; }
        public string concepto { get; set; }
        public decimal? importe { get; set; }
        public string notas { get; set; }
        public int? tiempoPrevisto { get; set; }
        public string codigo { get; set; }
        public string referencia { get; set; }
        public int? diente { get; set; }
        public int? cara { get; set; }
        public int? idArticulo { get; set; }
        public short? agenda { get; set; }
        public decimal? importefinal { get; set; }
        public decimal? fcostemateriales { get; set; }
        public decimal? fcosteamortizacion { get; set; }
        public decimal? fcosteterceros { get; set; }
        public decimal? fcosteotros { get; set; }
        /// <summary>
        /// Generic decimal slots numbered 6 to 10 sit beside the four named cost fields, matching
        /// the same set in segodont.
        /// </summary>
        public decimal? fcampolibre6 { get; set; }
        public decimal? fcampolibre7 { get; set; }
        public decimal? fcampolibre8 { get; set; }
        public decimal? fcampolibre9 { get; set; }
        public decimal? fcampolibre10 { get; set; }
        public string aplicarcoste { get; set; }
        public decimal? preciocoste { get; set; }
        public int? codusu { get; set; }
        public string info { get; set; }
        public int? AltaBloque { get; set; }
        /// <summary>
        /// EsPrivada is non-nullable, so it reads false until assigned, unlike the nullable short
        /// agenda flag.
        /// </summary>
        public bool EsPrivada { get; set; }
        public string TipoOdontograma { get; set; }
    }
}
