/*
 * Mutable record with no behaviour: every member is an auto-property that callers fill and read
 * directly. Non-nullable members such as asientodev, codsubusu, linea, inumfactura, yearfact and
 * fecha always hold a value, defaulting to zero or DateTime.MinValue when unset, while the
 * nullable ones can report absence.
 */
using System;

namespace Modelo.Entidades
{
    public class fradevol
    {
        /// <summary>
        /// Flag-like members here (alcobro, bproformarel, impagado) are short?, so they hold
        /// numbers or null rather than true or false.
        /// </summary>
        public short? alcobro { get; set; }
        public int? asientocobimp { get; set; }
        public int asientodev { get; set; }
        public short? bproformarel { get; set; }
        public int codsubusu { get; set; }
        public int? codsubusuproformarel { get; set; }
        public string concepto { get; set; }
        public string conceptocobimp { get; set; }
        public string ctacajban { get; set; }
        public string ctacobrardenuevo { get; set; }
        public string ctacontra { get; set; }
        public string diario { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fechacobimp { get; set; }
        public DateTime? fechacobro { get; set; }
        public short? impagado { get; set; }
        /// <summary>
        /// importe and importecobimp are double?, so stored amounts carry binary floating-point
        /// rounding; 0.1 is not held exactly.
        /// </summary>
        public double? importe { get; set; }
        public double? importecobimp { get; set; }
        public int inumfactura { get; set; }
        public int? inumproformarel { get; set; }
        public int linea { get; set; }
        public int? lineacobimp { get; set; }
        public int? lineacobro { get; set; }
        public string observaciones { get; set; }
        public string observacionescobimp { get; set; }
        public string serie { get; set; }
        public string tipoimpago { get; set; }
        public int? tipoproformarel { get; set; }
        public int yearfact { get; set; }
        public int? yearproformarel { get; set; }
    }
}
