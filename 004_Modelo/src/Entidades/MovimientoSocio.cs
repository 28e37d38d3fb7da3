/*
 * One share movement for a client line: the number of shares, their unit value and premium, the
 * running total of shares, dates, type and a total value that is computed on request.
 */
using System;

namespace Modelo.Entidades
{
    public class MovimientoSocio
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public string descripcion { get; set; }
        public int acciones { get; set; }
        public int accionestotales { get; set; }
        public double valorAcc { get; set; }
        public double prima { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fecha_old { get; set; }
        public string tipo { get; set; }
        public double valAccTotal { get; set; }
        /// <summary>
        /// valAccTotal is not kept up to date automatically, so this must be called after acciones,
        /// valorAcc or prima change. Example: 10 shares at 6.5 with a 1.5 premium give 10 × 8 = 80.
        /// </summary>
        public void CalcularValorTotal()
        {
            valAccTotal = acciones * (valorAcc + prima);
        }
    }
}
