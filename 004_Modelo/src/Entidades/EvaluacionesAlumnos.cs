/*
 * Plain data holder that pairs icodcli with idpruebaevaluable and adds nullable idcalificacion,
 * fnota, dfecha, idfase, orden and idobjetivo values.
 */
using System;

namespace Modelo.Entidades
{
    public class EvaluacionesAlumnos
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public int idpruebaevaluable { get; set; }
        public int? idcalificacion { get; set; }
        public decimal? fnota { get; set; }
        public string notas { get; set; }
        public DateTime? dfecha { get; set; }
        public int? idfase { get; set; }
        public int? orden { get; set; }
        /// <summary>
        /// PruebaEvaluable, Calificacion, PeriodoLectivo and Objetivo are text properties stored
        /// alongside the ids. The class has no method that fills them.
        /// </summary>
        public string PruebaEvaluable { get; set; }  
        public string Calificacion { get; set; }
        public string PeriodoLectivo { get; set; }
        public int? idobjetivo { get; set; }
        public string Objetivo { get; set; }
    }
}
