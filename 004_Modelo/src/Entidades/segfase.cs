/*
 * Plain record with planned and actual dates and times, planned and actual income, time counters
 * and a porcentaje. id is the only key and the only name in _Fields.
 */
using System;

namespace Modelo.Entidades
{
    public class segfase
    {
        /// <summary>
        /// _Fields has a single name, id, with implicit value 0.
        /// </summary>
        public enum _Fields { id }

        public int? backcolor { get; set; }
        public string estado { get; set; }
        public string fase { get; set; }
        public DateTime? fechafin { get; set; }
        public DateTime? fechafinreal { get; set; }
        public DateTime? fechaini { get; set; }
        public DateTime? fechainireal { get; set; }
        public DateTime? horafin { get; set; }
        public DateTime? horaini { get; set; }
        public int? icodcli { get; set; }
        public int? icodsubusu { get; set; }
        public int id { get; set; }
        public decimal? ingresoprevisto { get; set; }
        public decimal? ingresoreal { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public string notas { get; set; }
        public decimal? otrosgastosprevistos { get; set; }
        public double? porcentaje { get; set; }
        public short principal { get; set; }
        /// <summary>
        /// private_ ends in an underscore because private is a C# keyword. principal is a
        /// non-nullable short, while private_ and realizada are nullable.
        /// </summary>
        public short? private_ { get; set; }
        public short? realizada { get; set; }
        public int? tiempoprevisto { get; set; }
        public int? tiempoPrevistoTR { get; set; }
        public int? tiemporeal { get; set; }
        public string tipo { get; set; }
    }
}
