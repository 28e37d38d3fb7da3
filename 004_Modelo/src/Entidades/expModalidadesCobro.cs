/*
 * Record with nombre, Importe, an optional NumPlazos and two periodicity integers, plus an enum of
 * the allowed periodicities.
 */
using System;

namespace Modelo.Entidades
{
    public class expModalidadesCobro
    {
        public int id { get; set; }
        public int itipoexp { get; set; }
        public string nombre { get; set; }
        public int Periodicidad { get; set; }
        public int PeriodicidadMeses { get; set; }
        public int? NumPlazos { get; set; }
        public decimal Importe { get; set; }

        /// <summary>
        /// The first six values match the months per period their names give (Mensual 1, Semestral
        /// 6, Anual 12). Repetitivo and Otros jump to 100 and 101, and each Description repeats the
        /// member name as display text.
        /// </summary>
        public enum PeriodicidadesCobros
        {
            [System.ComponentModel.Description("Mensual")] Mensual = 1,
            [System.ComponentModel.Description("Bimestral")] Bimestral = 2,
            [System.ComponentModel.Description("Trimestral")] Trimestral = 3,
            [System.ComponentModel.Description("Cuatrimestral")] Cuatrimestral = 4,
            [System.ComponentModel.Description("Semestral")] Semestral = 6,
            [System.ComponentModel.Description("Anual")] Anual = 12,
            [System.ComponentModel.Description("Repetitivo")] Repetitivo = 100,
            [System.ComponentModel.Description("Otros")] Otros = 101
        }
    }
}
