using System;

namespace Modelo.Entidades
{
    public class recibos
    {
        public string BicSwift { get; set; }
        public short? bproformarel { get; set; }
        public string codpostal { get; set; }
        public int codsubusu { get; set; }
        public int? codsubusuproformarel { get; set; }
        public string concepto { get; set; }
        public string cuentabanco { get; set; }
        public string domicilio { get; set; }
        public DateTime? flibramiento { get; set; }
        public DateTime? fmandato { get; set; }
        public DateTime? fvencimiento { get; set; }
        public string IBAN { get; set; }
        public int? icodcli { get; set; }
        public int? idcentros { get; set; }
        public int? idprevcobros { get; set; }
        public decimal? importe { get; set; }
        public int? inumproformarel { get; set; }
        public string nif { get; set; }
        public string nmandato { get; set; }
        public string nombre { get; set; }
        public string nrecibo { get; set; }
        public int? numfactura { get; set; }
        public string poblacion { get; set; }
        public short? remesar { get; set; }
        public string serie { get; set; }
        public string tadeudo { get; set; }
        public string tipologia1 { get; set; }
        public string tipologia2 { get; set; }
        public string tipologia3 { get; set; }
        public int? tipoproformarel { get; set; }
        public int yearfact { get; set; }
        public int? yearproformarel { get; set; }
    }
}
