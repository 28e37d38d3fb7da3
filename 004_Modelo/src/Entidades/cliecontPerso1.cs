/*
 * Maps a table row through attributes. EntidadClase on the class gives the table name
 * "cliecontPerso1", and each EntidadCampo gives a column name identical to its property name.
 * Besides the two int keys, icodclicon and Codigo, there are seven nullable decimals, seven
 * strings and seven nullable dates. The class has no behaviour of its own; anything that reads or
 * writes these values works through Entidad and the attributes.
 */
using System;

namespace Modelo.Entidades
{
    [EntidadClase("cliecontPerso1")]
    public class cliecontPerso1 : Entidad
    {
        #region Propiedades
        /// <summary>
        /// icodclicon and Codigo are the only non-nullable members, so both read 0 until they are
        /// set.
        /// </summary>
        [EntidadCampo("icodclicon")]
        public int icodclicon { get; set; }

        [EntidadCampo("Codigo")]
        public int Codigo { get; set; }

        /// <summary>
        /// The numeric extras are decimal?, so an unset value stays null instead of turning into 0.
        /// </summary>
        [EntidadCampo("otrosnum1")]
        public decimal? otrosnum1 { get; set; }

        [EntidadCampo("otrosnum2")]
        public decimal? otrosnum2 { get; set; }

        [EntidadCampo("otrosnum3")]
        public decimal? otrosnum3 { get; set; }

        [EntidadCampo("otrosnum4")]
        public decimal? otrosnum4 { get; set; }

        [EntidadCampo("otrosnum5")]
        public decimal? otrosnum5 { get; set; }

        [EntidadCampo("otrosnum6")]
        public decimal? otrosnum6 { get; set; }

        [EntidadCampo("otrosnum7")]
        public decimal? otrosnum7 { get; set; }

        [EntidadCampo("otrostexto1")]
        public string otrostexto1 { get; set; }

        [EntidadCampo("otrostexto2")]
        public string otrostexto2 { get; set; }

        [EntidadCampo("otrostexto3")]
        public string otrostexto3 { get; set; }

        [EntidadCampo("otrostexto4")]
        public string otrostexto4 { get; set; }

        [EntidadCampo("otrostexto5")]
        public string otrostexto5 { get; set; }

        [EntidadCampo("otrostexto6")]
        public string otrostexto6 { get; set; }

        [EntidadCampo("otrostexto7")]
        public string otrostexto7 { get; set; }

        /// <summary>
        /// The date extras are DateTime? for the same reason: no value stays null rather than
        /// becoming DateTime.MinValue.
        /// </summary>
        [EntidadCampo("otrosfecha1")]
        public DateTime? otrosfecha1 { get; set; }

        [EntidadCampo("otrosfecha2")]
        public DateTime? otrosfecha2 { get; set; }

        [EntidadCampo("otrosfecha3")]
        public DateTime? otrosfecha3 { get; set; }

        [EntidadCampo("otrosfecha4")]
        public DateTime? otrosfecha4 { get; set; }

        [EntidadCampo("otrosfecha5")]
        public DateTime? otrosfecha5 { get; set; }

        [EntidadCampo("otrosfecha6")]
        public DateTime? otrosfecha6 { get; set; }

        [EntidadCampo("otrosfecha7")]
        public DateTime? otrosfecha7 { get; set; }
        #endregion // Propiedades
    }
}
