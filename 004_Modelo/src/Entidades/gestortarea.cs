/*
 * Record with optional codcli, codexp, yearexp and idPadre, nullable fechaActu, fechaEstimada and
 * lineaActu, and an origen string.
 */
using System;

namespace Modelo.Entidades
{
    public class gestortarea
    {
        public int? codcli { get; set; }
        public int? codexp { get; set; }
        public DateTime? fechaActu { get; set; }
        public DateTime? fechaEstimada { get; set; }
        public int id { get; set; }
        public int? idPadre { get; set; }
        public int? lineaActu { get; set; }
        /// <summary>
        /// orden, ordenlocal and porciento are decimal, so an order value can be fractional, such
        /// as 1.5 between 1 and 2.
        /// </summary>
        public decimal orden { get; set; }
        public decimal ordenlocal { get; set; }
        public string origen { get; set; }
        public decimal porciento { get; set; }
        public int? yearexp { get; set; }
    }
}
