/*
 * Record with required icodcli and id and nullable estatura, peso, perimetro, IMC, meses, fecha
 * and icodsubusu.
 */
using System;

namespace Modelo.Entidades
{
    public class pesosEstaturas
    {
        public decimal? estatura { get; set; }
        public DateTime? fecha { get; set; }
        public int icodcli { get; set; }
        public int? icodsubusu { get; set; }
        public int id { get; set; }
        /// <summary>
        /// IMC is stored, not computed from peso and estatura here, so the values can disagree.
        /// </summary>
        public decimal? IMC { get; set; }
        public int? meses { get; set; }
        public string notas { get; set; }
        public decimal? perimetro { get; set; }
        public decimal? peso { get; set; }
    }
}
