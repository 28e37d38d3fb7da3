/*
 * Holds a bono issued to a client (icodcliClientes), optionally based on a predefined bono, with
 * its amounts, dates, notes and recharge settings. Its one computed member, ImporteReal, derives
 * the price to charge from total, Importe and descuento.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class bonos
    {
        public enum _Fields { id }


        public int id { get; set; }
        public int icodcliClientes { get; set; }
        public Nullable<int> idBonosPredef { get; set; }
        public int TipoBono { get; set; }
        public string Descripcion { get; set; }
        public Nullable<decimal> Importe { get; set; }
        public int NumBono { get; set; }
        public bool Realizado { get; set; }
        public DateTime FechaAlta { get; set; }
        public DateTime? FechaCaducidad { get; set; }
        public string estado { get; set; }
        public int? duracion { get; set; }
        public int? unidades { get; set; }
        public decimal? saldo { get; set; }
        public decimal? descuento { get; set; }
        public decimal? total {get; set;}
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public bool recargable { get; set; }
        public int? duracionRecarga { get; set; }
        public int? unidadesRecarga { get; set; }
        public decimal? saldoRecarga { get; set; }
        public decimal? comision { get; set; }
        public bool descatalogado { get; set; }

        /// <summary>
        /// Because ?? binds looser than arithmetic, a stored total wins outright; only when total
        /// is null is Importe reduced by descuento percent, with each missing operand taken as 0.
        /// Example: total null, Importe 50, descuento 10 gives 50 - 50*10/100 = 45; Importe null
        /// gives 0.
        /// </summary>
        public decimal ImporteReal
        {
            get
            {
                return total ?? (Importe ?? 0.0m) - ((Importe ?? 0.0m)*(descuento ?? 0.0m))/100.0m;
            }
        }
    }
}
