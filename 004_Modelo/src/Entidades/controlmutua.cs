/*
 * Data carrier with no behaviour that links a client (icodcli, snombrecli) to icodmutua and
 * snombremutua. It also holds dates, amounts, account strings and invoice references.
 */
using System;

namespace Modelo.Entidades
{
    public class controlmutua
    {
        public bool bSaldoOdontograma { get; set; }
        /// <summary>
        /// The flag-like fields use different types: cobrado and facturar are short?, cobrar is
        /// int? and facturado is a string, so they cannot be compared as one type.
        /// </summary>
        public short? cobrado { get; set; }
        public int? cobrar { get; set; }
        public int? codsubusu { get; set; }
        public string ctaingreso { get; set; }
        public string ctairpf { get; set; }
        public string ctaiva { get; set; }
        public DateTime? dfecha { get; set; }
        public DateTime? dfechaact { get; set; }
        public DateTime? dfechacobro { get; set; }
        public DateTime? dfechafact { get; set; }
        public string facturado { get; set; }
        public short? facturar { get; set; }
        public decimal? fimporte { get; set; }
        public int? icodcli { get; set; }
        public int? icodmutua { get; set; }
        /// <summary>
        /// id is the only non-nullable integer, so every other number or date read from this row
        /// may be null.
        /// </summary>
        public int id { get; set; }
        public int? idBonos { get; set; }
        public int? idarticulo { get; set; }
        public int? inumfactura { get; set; }
        public int? lineaact { get; set; }
        public int? linefact { get; set; }
        public string numvolante { get; set; }
        public string sactuacion { get; set; }
        public string serie { get; set; }
        public string snombrecli { get; set; }
        public string snombremutua { get; set; }
        public int? subusu { get; set; }
        public string tipoOdontograma { get; set; }
        public decimal? unidades { get; set; }
        public int? yearfact { get; set; }
    }
}
