/*
 * Record implementing IRecibo, with non-nullable fecha, fechaven, linea and idRecibo. Two optional
 * groups sit side by side: cobrado with asientocobro, lineacobro, ctacobrado and fechacobro, and
 * impagado with asientoimpagado, lineaimpagado, ctaimpagado, fechaimpagado and importeimpagado.
 */
using System;

namespace Modelo.Entidades
{
    public class linereme : IRecibo
    {
        public int? asientocobro { get; set; }
        public int? asientoimpagado { get; set; }
        /// <summary>
        /// cobrado and impagado are short?, holding numbers or null rather than booleans.
        /// </summary>
        public short? cobrado { get; set; }
        public string ctacobrado { get; set; }
        public string ctaimpagado { get; set; }
        public int? factura { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fechacobro { get; set; }
        public DateTime? fechaimpagado { get; set; }
        public DateTime? fechalib { get; set; }
        public DateTime fechaven { get; set; }
        public int? idAgrLineReme { get; set; }
        public int idRecibo { get; set; }
        public int? idremesa { get; set; }
        public short? impagado { get; set; }
        public decimal? importeimpagado { get; set; }
        public int linea { get; set; }
        public int? lineacobro { get; set; }
        public int? lineaimpagado { get; set; }
        public string observaciones { get; set; }
        public string tipoimpago { get; set; }
        public string tipologiarecibo { get; set; }
    }
}
