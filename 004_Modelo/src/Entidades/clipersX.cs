/*
 * Holds one line of per-client custom fields, keyed by CodCli and Linea. It offers twenty text
 * fields, three dates, five numbers and six nullable shorts. clipers3 derives from it to add
 * higher-numbered fields of the same kinds.
 */
using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Has no members beyond auto-properties, so every value-type field except the two keys
    /// defaults to null.
    /// </summary>
    public class clipersX
    {
        /// <summary>
        /// CodCli and Linea are non-nullable ints, so an unset key reads as 0 rather than null.
        /// </summary>
        public int CodCli { get; set; }
        public int Linea { get; set; }
        public string Perso1 { get; set; }
        public string Perso2 { get; set; }
        public string Perso3 { get; set; }
        public string Perso4 { get; set; }
        public string Perso5 { get; set; }
        public string Perso6 { get; set; }
        public string Perso7 { get; set; }
        public string Perso8 { get; set; }
        public string Perso9 { get; set; }
        public string Perso10 { get; set; }
        public string Perso11 { get; set; }
        public string Perso12 { get; set; }
        public string Perso13 { get; set; }
        public string Perso14 { get; set; }
        public string Perso15 { get; set; }
        public string Perso16 { get; set; }
        public string Perso17 { get; set; }
        public string Perso18 { get; set; }
        public string Perso19 { get; set; }
        public string Perso20 { get; set; }
        /// <summary>
        /// The dates are nullable, and the numbering continues in clipers3 from PersoFecha4.
        /// </summary>
        public DateTime? PersoFecha1 { get; set; }
        public DateTime? PersoFecha2 { get; set; }
        public DateTime? PersoFecha3 { get; set; }
        public double? PersoNum1 { get; set; }
        public double? PersoNum2 { get; set; }
        public double? PersoNum3 { get; set; }
        public double? PersoNum4 { get; set; }
        public double? PersoNum5 { get; set; }
        /// <summary>
        /// These are nullable shorts, not bools, so any value in the short range can be stored.
        /// </summary>
        public short? PersoLogic1 { get; set; }
        public short? PersoLogic2 { get; set; }
        public short? PersoLogic3 { get; set; }
        public short? PersoLogic4 { get; set; }
        public short? PersoLogic5 { get; set; }
        public short? PersoLogic6 { get; set; }

    }
}
