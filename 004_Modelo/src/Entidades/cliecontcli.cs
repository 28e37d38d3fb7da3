/*
 * Declares an attribute-mapped shape with the table string "cliecontPerso1", keyed by icodclicon
 * and icodcli. Each EntidadCampo name matches its property, using the otros1 prefix for seven
 * nullable decimals, seven strings and seven nullable dates. It has no behaviour; the mapping lies
 * in the attributes read through Entidad.
 */
using System;

namespace Modelo.Entidades
{
    [EntidadClase("cliecontPerso1")]
    public class cliecontcli : Entidad
    {
        #region Propiedades
        [EntidadCampo("icodclicon")]
        public int icodclicon { get; set; }

        /// <summary>
        /// Non-nullable, so this key reads 0 until set, unlike the nullable extras below it.
        /// </summary>
        [EntidadCampo("icodcli")]
        public int icodcli { get; set; }

        /// <summary>
        /// The extra columns are numbered 1 to 7 for each of the three value types.
        /// </summary>
        [EntidadCampo("otros1num1")]
        public decimal? otros1num1 { get; set; }

        [EntidadCampo("otros1num2")]
        public decimal? otros1num2 { get; set; }

        [EntidadCampo("otros1num3")]
        public decimal? otros1num3 { get; set; }

        [EntidadCampo("otros1num4")]
        public decimal? otros1num4 { get; set; }

        [EntidadCampo("otros1num5")]
        public decimal? otros1num5 { get; set; }

        [EntidadCampo("otros1num6")]
        public decimal? otros1num6 { get; set; }

        [EntidadCampo("otros1num7")]
        public decimal? otros1num7 { get; set; }

        [EntidadCampo("otros1texto1")]
        public string otros1texto1 { get; set; }

        [EntidadCampo("otros1texto2")]
        public string otros1texto2 { get; set; }

        [EntidadCampo("otros1texto3")]
        public string otros1texto3 { get; set; }

        [EntidadCampo("otros1texto4")]
        public string otros1texto4 { get; set; }

        [EntidadCampo("otros1texto5")]
        public string otros1texto5 { get; set; }

        [EntidadCampo("otros1texto6")]
        public string otros1texto6 { get; set; }

        [EntidadCampo("otros1texto7")]
        public string otros1texto7 { get; set; }

        [EntidadCampo("otros1fecha1")]
        public DateTime? otros1fecha1 { get; set; }

        [EntidadCampo("otros1fecha2")]
        public DateTime? otros1fecha2 { get; set; }

        [EntidadCampo("otros1fecha3")]
        public DateTime? otros1fecha3 { get; set; }

        [EntidadCampo("otros1fecha4")]
        public DateTime? otros1fecha4 { get; set; }

        [EntidadCampo("otros1fecha5")]
        public DateTime? otros1fecha5 { get; set; }

        [EntidadCampo("otros1fecha6")]
        public DateTime? otros1fecha6 { get; set; }

        [EntidadCampo("otros1fecha7")]
        public DateTime? otros1fecha7 { get; set; }
        #endregion // Propiedades
    }
}
