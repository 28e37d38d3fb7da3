/*
 * Holds the data of a receipt: its number and year, the payer's name, tax id and address, bank
 * account with IBAN and BicSwift, amount and concept, plus optional links to a related proforma
 * and several nullable ids. It has no behaviour. Every member is an auto-property, so each value
 * is only what a caller assigns.
 */
using System;

namespace Modelo.Entidades
{
    public abstract class IRecibo
    {
        public string nrecibo { get; set; }
        public int yearfact { get; set; }
        public string nombre { get; set; }
        public string nif { get; set; }
        public string domicilio { get; set; }
        public string poblacion { get; set; }
        public string codpostal { get; set; }
        public string cuentabanco { get; set; }
        public decimal? importe { get; set; }
        public string concepto { get; set; }
        public int codsubusu { get; set; }
        public int? icodcli { get; set; }
        public string tipologia1 { get; set; }
        public string tipologia2 { get; set; }
        public string tipologia3 { get; set; }
        public string serie { get; set; }
        public int? idprevcobros { get; set; }
        public short? bproformarel { get; set; }
        public int? inumproformarel { get; set; }
        public int? yearproformarel { get; set; }
        public int? codsubusuproformarel { get; set; }
        public int? tipoproformarel { get; set; }
        public string IBAN { get; set; }
        public string BicSwift { get; set; }
        public DateTime? fmandato { get; set; }
        public string nmandato { get; set; }
        public string tadeudo { get; set; }
        public int? idcentros { get; set; }
    }
}
