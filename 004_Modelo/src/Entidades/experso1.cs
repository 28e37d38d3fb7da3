/*
 * Holds one row of numbered custom fields for an inumexp, iyear and linea. These are twenty
 * strings perso1 to perso20, three optional dates, five optional doubles, six optional short
 * flags, an optional subusu and ten strings perso90 to perso99. Every member is a get/set property
 * with no logic. The string numbering jumps from perso20 to perso90, so code that builds these
 * names in a loop must cover both ranges.
 */
using System;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class experso1
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public string perso1 { get; set; }
        public string perso2 { get; set; }
        public string perso3 { get; set; }
        public string perso4 { get; set; }
        public string perso5 { get; set; }
        public string perso6 { get; set; }
        public string perso7 { get; set; }
        public string perso8 { get; set; }
        public string perso9 { get; set; }
        public string perso10 { get; set; }
        public string perso11 { get; set; }
        public string perso12 { get; set; }
        public string perso13 { get; set; }
        public string perso14 { get; set; }
        public string perso15 { get; set; }
        public string perso16 { get; set; }
        public string perso17 { get; set; }
        public string perso18 { get; set; }
        public string perso19 { get; set; }
        public string perso20 { get; set; }
        public DateTime? PersoFecha1 { get; set; }
        public DateTime? PersoFecha2 { get; set; }
        public DateTime? PersoFecha3 { get; set; }
        public double? PersoNum1 { get; set; }
        public double? PersoNum2 { get; set; }
        public double? PersoNum3 { get; set; }
        public double? PersoNum4 { get; set; }
        public double? PersoNum5 { get; set; }
        /// <summary>
        /// These flags are short? rather than bool, so values other than 0 and 1 fit and null stays
        /// distinct from zero.
        /// </summary>
        public short? PersoLogic1 { get; set; }
        public short? PersoLogic2 { get; set; }
        public short? PersoLogic3 { get; set; }
        public short? PersoLogic4 { get; set; }
        public short? PersoLogic5 { get; set; }
        public short? PersoLogic6 { get; set; }
        public int? subusu { get; set; }
        public string perso90 { get; set; }
        public string perso91 { get; set; }
        public string perso92 { get; set; }
        public string perso93 { get; set; }
        public string perso94 { get; set; }
        public string perso95 { get; set; }
        public string perso96 { get; set; }
        public string perso97 { get; set; }
        public string perso98 { get; set; }
        public string perso99 { get; set; }
    }
}
