/*
 * Flat data row with no logic: id is the only non-nullable value type, so every other number or
 * date reads as null rather than zero when unset. Money values are Decimal, while margen and
 * stockMax are Double and the stock counts are Int32.
 */
using System;

namespace Modelo.Entidades {//no modificar por Modelo.DAOs.Entidades!!!
    public class kits {
        public Int32 id { get; set; }
        public Int32? orden { get; set; }
        public String descripcion { get; set; }
        public String codigo { get; set; }
        public String referencia { get; set; }
        public Int16? descatalogado { get; set; }
        public Decimal? pormargen { get; set; }
        /// <summary>
        /// Double, unlike the Decimal pormargen and prices, so mixing it with them needs an
        /// explicit cast in C#.
        /// </summary>
        public Double? margen { get; set; }
        public Decimal? preciovenSI { get; set; }
        public Decimal? preciovenI { get; set; }
        public Decimal? preciocoste { get; set; }
        public String familia { get; set; }
        public String unidad { get; set; }
        public String tipo { get; set; }
        public String talla { get; set; }
        public String color { get; set; }
        public DateTime? fecha { get; set; }
        public String notas { get; set; }
        public String ubicacion { get; set; }
        public Int32? stockR { get; set; }
        public Int32? stockV { get; set; }
        public Int32? stockM { get; set; }
        public Decimal? PUMP { get; set; }
        public Int32? PedProv { get; set; }
        public Int32? PedClie { get; set; }
        /// <summary>
        /// campo1 to campo8 and campofecha1 to campofecha4 are generic text and date slots whose
        /// meaning this class does not fix.
        /// </summary>
        public String campo1 { get; set; }
        public String campo2 { get; set; }
        public String campo3 { get; set; }
        public String campo4 { get; set; }
        public String campo5 { get; set; }
        public String campo6 { get; set; }
        public String campo7 { get; set; }
        public String campo8 { get; set; }
        public DateTime? campofecha1 { get; set; }
        public DateTime? campofecha2 { get; set; }
        public DateTime? campofecha3 { get; set; }
        public DateTime? campofecha4 { get; set; }
        /// <summary>
        /// Three cta text fields, followed by three matching ones with fr inserted in the name.
        /// </summary>
        public String ctaKit { get; set; }
        public String ctaiva { get; set; }
        public String ctairpf { get; set; }
        public String ctafrKit { get; set; }
        public String ctafriva { get; set; }
        public String ctafrirpf { get; set; }
        public Double? stockMax { get; set; }
        public Int32? idalmacen { get; set; }
        public Int32? idtab { get; set; }
    }
}
