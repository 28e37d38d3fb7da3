/*
 * Plain record with a nombre, a colour, counters and cost and rate settings; every amount is a
 * nullable decimal.
 */
using System;

namespace Modelo.Entidades
{
    public class subusu
    {
        public bool noModificarNumopor { get; set; }
        public int? backcolor { get; set; }
        public int? ContExh { get; set; }
        public int? ContExp { get; set; }
        public int? ContVar { get; set; }
        public decimal? costehora { get; set; }
        public decimal? costehoraextra { get; set; }
        public decimal? costekm { get; set; }
        public decimal? costemaxdietas { get; set; }
        public decimal? honohora { get; set; }
        /// <summary>
        /// HonoHora10 is declared before HonoHora2, and the single honohora uses lower case; C#
        /// names are case-sensitive, so each is a separate member.
        /// </summary>
        public decimal? HonoHora10 { get; set; }
        public decimal? HonoHora2 { get; set; }
        public decimal? HonoHora3 { get; set; }
        public decimal? HonoHora4 { get; set; }
        public decimal? HonoHora5 { get; set; }
        public decimal? HonoHora6 { get; set; }
        public decimal? HonoHora7 { get; set; }
        public decimal? HonoHora8 { get; set; }
        public decimal? HonoHora9 { get; set; }
        public int icodsubusu { get; set; }
        public string nombre { get; set; }
        public int? pordesviacion { get; set; }
    }
}
