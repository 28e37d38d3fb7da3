/*
 * Plain property bag with no behavior: id is the only non-nullable value, and every other member
 * is a nullable number, nullable date or string, so an instance can hold a partly filled row.
 * Quantities and margins use double, while preciovenSI, preciovenI, preciocoste, PUMP and iva use
 * decimal.
 */
using System;
namespace Modelo.Entidades
{
    public class articulos
    {
        public int id { get; set; }
        public int? indice { get; set; }
        public int? orden { get; set; }
        public string descripcion { get; set; }
        public string codigo { get; set; }
        public string referencia { get; set; }
        public short? descatalogado { get; set; }
        public int? codprove { get; set; }
        /// <summary>
        /// margen and pormargen are double? while the prices are decimal?, so C# needs an explicit
        /// cast to combine them, as in preciocoste * (decimal)margen.
        /// </summary>
        public double? margen { get; set; }
        public decimal? preciovenSI { get; set; }
        public decimal? preciovenI { get; set; }
        public decimal? preciocoste { get; set; }
        /// <summary>
        /// familia is a string while idfamilia and idsubfamilia at the end are int?; nothing here
        /// keeps them consistent.
        /// </summary>
        public string familia { get; set; }
        public string unidad { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// ctaArt, ctaiva and ctairpf are matched by ctafrArt, ctafriva and ctafrirpf further down;
        /// all six are free strings.
        /// </summary>
        public string ctaArt { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public DateTime? fecha { get; set; }
        public decimal? iva { get; set; }
        public string notas { get; set; }
        public string ubicacion { get; set; }
        /// <summary>
        /// stockR, stockV, stockM, stockMax and stockkit are double?, so fractional quantities are
        /// allowed and null stays distinct from 0.
        /// </summary>
        public double? stockR { get; set; }
        public double? stockV { get; set; }
        public double? stockM { get; set; }
        public decimal? PUMP { get; set; }
        public double? PedProv { get; set; }
        public double? PedClie { get; set; }
        public string talla { get; set; }
        public string color { get; set; }
        /// <summary>
        /// campo1 to campo8 together with campofecha1 to campofecha4 give eight string and four
        /// date slots.
        /// </summary>
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public string campo6 { get; set; }
        public string campo7 { get; set; }
        public string campo8 { get; set; }
        public DateTime? campofecha1 { get; set; }
        public DateTime? campofecha2 { get; set; }
        public DateTime? campofecha3 { get; set; }
        public DateTime? campofecha4 { get; set; }
        public string ctafrArt { get; set; }
        public string ctafriva { get; set; }
        public string ctafrirpf { get; set; }
        public double? stockMax { get; set; }
        public int? idalmacen { get; set; }
        public string tipounidad { get; set; }
        public int? tipomargen { get; set; }
        public double? pormargen { get; set; }
        public double? stockkit { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public int? codificacion { get; set; }
        public string codigobarras { get; set; }
        public string tipomedicacion { get; set; }
        public string tipoalmacen { get; set; }
        public string tipoenvase { get; set; }
        /// <summary>
        /// notasmed to notasmed6 mirror notas to notas6 above as a second run of six strings.
        /// </summary>
        public string notasmed { get; set; }
        public string notasmed2 { get; set; }
        public string notasmed3 { get; set; }
        public string notasmed4 { get; set; }
        public string notasmed5 { get; set; }
        public string notasmed6 { get; set; }
        public int? idpactivos { get; set; }
        public int? idPestana { get; set; }
        /// <summary>
        /// propiedad1 to propiedad4 pair by number with propfecha1 to propfecha4.
        /// </summary>
        public string propiedad1 { get; set; }
        public string propiedad2 { get; set; }
        public string propiedad3 { get; set; }
        public string propiedad4 { get; set; }
        public DateTime? propfecha1 { get; set; }
        public DateTime? propfecha2 { get; set; }
        public DateTime? propfecha3 { get; set; }
        public DateTime? propfecha4 { get; set; }
        public string tipodosis { get; set; }
        public string vendidoen { get; set; }
        public int? idfamilia { get; set; }
        public int? idsubfamilia { get; set; }
    }
}
