/*
 * Commission recipient record with an identity key id, an amount, an ordering value and a
 * restoprevias flag. Its amount kind and settlement kind are enums taken from ServicioComisiones.
 * The nested TipoCobroComisionista enum numbers IMPORTE as 1 and PORCENTAJE as 2. No member has
 * the value 0, so a default value of that type matches neither name.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.UsuX
{
    public class comisionista : IGenericEntity
    {
        public string concepto { get; set; }
        public int icodcli { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public decimal importe { get; set; }
        public int inumexp { get; set; }
        public int? iyear { get; set; }
        public string tipocomision { get; set; }
        public int? orden { get; set; }
        public bool restoprevias { get; set; }
        public Modelo.Servicios.ServicioComisiones.ServicioComisiones.TipoImporte TipoImporte { get; set; }
        public Servicios.ServicioComisiones.ServicioComisiones.TipoLiquidacion TipoLiquidacion { get; set; }

        public enum TipoCobroComisionista
        {
            IMPORTE = 1,
            PORCENTAJE = 2
        }
    }
}
