/*
 * Serializable record of one entry linked to an odontogram and a periodontogram. It holds dates,
 * times, prices, a cost breakdown, and keys to budget, invoice, collection and plan records. The
 * presu* and fact* groups each hold date, line, number, year and user fields that point at another
 * record. Presupuestado is true only when all five presu* fields are set. cuencli refers to an
 * instance of this type through segodontorigen.
 */
using System;

namespace Modelo.Entidades
{
    [Serializable()]
    public class segodont
    {
        public int id { get; set; }
        public int idOdontograma { get; set; }
        public int idPeriodontograma { get; set; }
        public string referencia { get; set; }
        public DateTime fechaAlta { get; set; }
        public DateTime? horaInicio { get; set; }
        public DateTime? horaFinal { get; set; }
        public string concepto { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// diente is a plain int, so an entry always carries a tooth number, which is 0 if never
        /// set; cara is nullable and dientes is separate text.
        /// </summary>
        public int diente { get; set; }
        public int? cara { get; set; }
        public string notas { get; set; }
        public decimal? precioUnidad { get; set; }
        public decimal? precio { get; set; }
        public decimal? importe { get; set; }
        public int tipoHistorial { get; set; }
        public int? tiempo { get; set; }
        public int? tiempoPrevisto { get; set; }
        /// <summary>
        /// realizado and fechaRealizado are set independently; nothing here keeps the date in step
        /// with the flag.
        /// </summary>
        public bool realizado { get; set; }
        public DateTime? fechaRealizado { get; set; }
        public int? icodcli { get; set; }
        public DateTime? dfechaact { get; set; }
        public int? linea { get; set; }
        public string color { get; set; }
        public int codusu { get; set; }
        public string codGrafico { get; set; }
        public int? idArticulo { get; set; }
        public int? idcomision { get; set; }
        public int? idTipoComision { get; set; }
        public short? modoComision { get; set; }
        public short? agenda { get; set; }
        public short? facturable { get; set; }
        public int? facturado { get; set; }
        public int? numfactura { get; set; }
        public string serie { get; set; }
        public int? subusufact { get; set; }
        public int? yearfact { get; set; }
        public string origenfact { get; set; }
        public string info { get; set; }
        public DateTime? presufecha { get; set; }
        public int? presulinea { get; set; }
        public int? presunum { get; set; }
        public int? presuyear { get; set; }
        public int? presucodusu { get; set; }
        public DateTime? factfecha { get; set; }
        public int? factlinea { get; set; }
        public int? factnum { get; set; }
        public int? factyear { get; set; }
        public int? factusu { get; set; }
        public string factserie { get; set; }
        public int? idlineprevcobro { get; set; }
        public int? presupuestado { get; set; }
        public int? cobrado { get; set; }
        public string usuario { get; set; }
        public decimal? fcostemateriales { get; set; }
        public decimal? fcosteamortizacion { get; set; }
        public decimal? fcosteterceros { get; set; }
        public decimal? fcosteotros { get; set; }
        public decimal? fcampolibre6 { get; set; }
        public decimal? fcampolibre7 { get; set; }
        public decimal? fcampolibre8 { get; set; }
        public decimal? fcampolibre9 { get; set; }
        public decimal? fcampolibre10 { get; set; }
        /// <summary>
        /// These totals and the percentage are stored, not computed here, so they can disagree with
        /// the cost fields above unless whoever sets them keeps them in step.
        /// </summary>
        public decimal? fcostetotalcoste { get; set; }
        public decimal? fcostetotalbeneficio { get; set; }
        public decimal? fcosteporbeneficio { get; set; }
        public string aplicarcoste { get; set; }
        public decimal? preciocoste { get; set; }
        public int? idCobroMutua { get; set; }
        public string tipounidad { get; set; }
        public string dientes { get; set; }
        public string recurso { get; set; }
        public int? idActuPresupuesto { get; set; }
        /// <summary>
        /// traspasada is non-nullable and reads false until it is set.
        /// </summary>
        public bool traspasada { get; set; }
        public decimal? descuento { get; set; }
        public decimal? importeBase { get; set; }
        public int? idpredodont { get; set; }
        public int? idplantratamiento { get; set; }
        public string tipoOdontograma { get; set; }
        public decimal? dctoGeneralPresupuesto { get; set; }
        public int? Orden { get; set; }
        /// <summary>
        /// New instances start at 1, but because the field is nullable it can still be set to null.
        /// </summary>
        public int? unidades { get; set; } = 1;


        public bool Presupuestado
        {
            // All five presu* fields must be non-null. For example, with presuyear, presunum,
            // presucodusu and presufecha set but presulinea null, the result is false. The int?
            // presupuestado field above is not consulted.
            get { return presuyear == null || presunum == null || presucodusu == null || presulinea == null || presufecha == null ? false : true; }
        }
    }
}
