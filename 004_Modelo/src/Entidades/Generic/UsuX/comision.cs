/*
 * Commission record with an identity key id, a base amount, tax percentages and totals, references
 * to a related invoice and settlement data. Estado is a typed view over the nullable estado
 * integer and is flagged Ignore, so the mappers skip it. It reads null as the enum value 0 and
 * always writes a non-null integer back.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.UsuX
{
    public class comision : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public decimal baseimponible { get; set; }
        public string concepto { get; set; }
        public DateTime fecha { get; set; }
        public int icodcli { get; set; }
        public int idcomisionista { get; set; }
        public int idprevcobros { get; set; }
        public int inumexp { get; set; }
        public int? inumfacturarelacionado { get; set; }
        public int? iyear { get; set; }
        public decimal? porirpf { get; set; }
        public decimal? poriva { get; set; }
        public string serierelacionado { get; set; }
        public int? subusufactrelacionado { get; set; }
        public string tipocomision { get; set; }
        /// <summary>
        /// Unlike Estado, TipoLiquidacion is itself an enum property that is mapped directly.
        /// GenericEntityHelper builds it from the stored number with Enum.ToObject.
        /// </summary>
        public Servicios.ServicioComisiones.ServicioComisiones.TipoLiquidacion TipoLiquidacion { get; set; }
        public decimal? totalirpf { get; set; }
        public decimal? totaliva { get; set; }
        public int? yearfactrelacionado { get; set; }
        public int? estado { get; set; }
        [DAOs.Attributes.Campo(Ignore = true)]
        public Servicios.ServicioComisiones.ServicioComisiones.Estado Estado
        {
            // A null estado reads as the member with value 0. Setting Estado always stores a
            // number, so a null cannot be restored through it.
            get { return (Servicios.ServicioComisiones.ServicioComisiones.Estado)(estado ?? 0); }
            set { estado = (int)value; }
        }
        public DateTime? fechaliquidacion { get; set; }
        public string formapago { get; set; }
        public string ctacajban { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
    }
}
