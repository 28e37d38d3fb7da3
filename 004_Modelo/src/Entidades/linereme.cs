using System;

namespace Modelo.Entidades
{
    public class linereme
    {
        public int? asientocobro { get; set; }
        public int? asientoimpagado { get; set; }
        public string BicSwift { get; set; }
        public short? bproformarel { get; set; }
        public short? cobrado { get; set; }
        public string codpostal { get; set; }
        public int codsubusu { get; set; }
        public int? codsubusuproformarel { get; set; }
        public string concepto { get; set; }
        public string ctacobrado { get; set; }
        public string ctaimpagado { get; set; }
        public string cuentabanco { get; set; }
        public string domicilio { get; set; }
        public int? factura { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fechacobro { get; set; }
        public DateTime? fechaimpagado { get; set; }
        public DateTime? fechalib { get; set; }
        public DateTime fechaven { get; set; }
        public DateTime? fmandato { get; set; }
        public string IBAN { get; set; }
        public int? icodcli { get; set; }
        public int? idAgrLineReme { get; set; }
        public int? idcentros { get; set; }
        public int? idprevcobros { get; set; }
        public int idRecibo { get; set; }
        public int? idremesa { get; set; }
        public short? impagado { get; set; }
        public decimal? importe { get; set; }
        public decimal? importeimpagado { get; set; }
        public int? inumproformarel { get; set; }
        public int linea { get; set; }
        public int? lineacobro { get; set; }
        public int? lineaimpagado { get; set; }
        public string nif { get; set; }
        public string nmandato { get; set; }
        public string nombre { get; set; }
        public string nrecibo { get; set; }
        public string observaciones { get; set; }
        public string poblacion { get; set; }
        public string serie { get; set; }
        public string tadeudo { get; set; }
        public string tipoimpago { get; set; }
        public string tipologia1 { get; set; }
        public string tipologia2 { get; set; }
        public string tipologia3 { get; set; }
        public string tipologiarecibo { get; set; }
        public int? tipoproformarel { get; set; }
        public int yearfact { get; set; }
        public int? yearproformarel { get; set; }
    }
}
