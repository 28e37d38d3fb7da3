/*
 * Extends the clipersX line with more numbered fields of each kind: PersoFecha4 to 6, Perso21 to
 * 26, PersoNum6 to 10 and PersoLogic7. It also adds six notas strings, an optional idarticulo and
 * three stock values.
 */
using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Inherits CodCli, Linea and the lower-numbered Perso fields from clipersX, so a clipers3 can
    /// be used wherever a clipersX is expected.
    /// </summary>
    public class clipers3:clipersX
    {
        public DateTime? PersoFecha4 { get; set; }
        public DateTime? PersoFecha5 { get; set; }
        public DateTime? PersoFecha6 { get; set; }
        public string Perso21 { get; set; }
        public string Perso22 { get; set; }
        public string Perso23 { get; set; }
        public string Perso24 { get; set; }
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        /// <summary>
        /// Continues the numbering of PersoLogic1 to 6 in the base class and keeps the same
        /// nullable short type.
        /// </summary>
        public short? PersoLogic7 { get; set; }
        public int? idarticulo { get; set; }
        /// <summary>
        /// stockMax, stockMin and stockReal are independent nullable doubles, and nothing here
        /// checks how they relate to each other.
        /// </summary>
        public double? stockMax { get; set; }
        public double? stockMin { get; set; }
        public double? stockReal { get; set; }
        public double? PersoNum6 { get; set; }
        public double? PersoNum7 { get; set; }
        public double? PersoNum8 { get; set; }
        public double? PersoNum9 { get; set; }
        public double? PersoNum10 { get; set; }
        public string Perso25 { get; set; }
        public string Perso26 { get; set; }


    }
}
