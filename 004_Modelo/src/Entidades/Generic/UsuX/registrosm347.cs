/*
 * Stores one declared party's amounts per quarter and derives two annual totals. Null quarters
 * count as zero. Unlike modelosEAT, these sums are not rounded.
 */
namespace Modelo.Entidades.Generic.UsuX
{
    /// <summary>
    /// Declarado del modelo 347: importes por trimestre (t1 a t4) de operaciones y de arrendamientos
    /// de inmuebles; los totales anuales son su suma.
    /// </summary>
    public class registrosm347 : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int? ejercicio { get; set; }
        public string nifdeclarado { get; set; }
        public string razonsocial { get; set; }
        public string codprovincia { get; set; }
        public string claveop { get; set; }
        public decimal? importemetalico { get; set; }
        public decimal? importet1 { get; set; }
        public decimal? importet2 { get; set; }
        public decimal? importet3 { get; set; }
        public decimal? importet4 { get; set; }
        public decimal? importeinmt1 { get; set; }
        public decimal? importeinmt2 { get; set; }
        public decimal? importeinmt3 { get; set; }
        public decimal? importeinmt4 { get; set; }

        /// <summary>
        /// For example, quarters of 100, null, 250.50 and 0 give 350.50.
        /// </summary>
        public decimal IMPORTEANUAL { get { return (importet1 ?? 0) + (importet2 ?? 0) + (importet3 ?? 0) + (importet4 ?? 0); } }

        /// <summary>
        /// Adds only importeinmt1 to importeinmt4. importemetalico is in neither total.
        /// </summary>
        public decimal IMPORTEinmANUAL { get { return (importeinmt1 ?? 0) + (importeinmt2 ?? 0) + (importeinmt3 ?? 0) + (importeinmt4 ?? 0); } }
    }
}
