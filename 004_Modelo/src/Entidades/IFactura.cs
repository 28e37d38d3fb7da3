/*
 * Abstract, serializable base for invoice data: it holds the header, customer, payment, totals,
 * notes and delivery fields of an invoice as plain properties, most of them nullable, and derives
 * a few values from them. getFormaPago turns a payment-method text into an fFormaPago value, and
 * ClaseCuenta supplies an account class that subclasses may override. The two computed properties
 * at the end read the stored fields each time they are accessed and cache nothing. No member
 * validates or recalculates the stored totals, so derived values reflect whatever the totals hold
 * at the moment of reading.
 */
using Modelo.Servicios;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion;
using System;

namespace Modelo.Entidades {
    /// <summary>
    /// The attribute makes the auto-property backing fields part of the binary-serialized form, so
    /// renaming or removing a property changes what older serialized data can be read back into.
    /// </summary>
    [Serializable]
    public abstract class IFactura {

        /// <summary>
        /// Maps a payment-method text to fFormaPago with an exact, case-sensitive match, for
        /// example "Tarjeta" gives Tarjeta but "tarjeta" or "Tarjeta " does not. The method never
        /// throws.
        /// </summary>
        public static fFormaPago getFormaPago(string formapago) {

            switch (formapago) {
                case "Cheque":
                    return fFormaPago.Cheque;
                case "Contado":
                    return fFormaPago.Contado;
                case "Pagaré":
                    return fFormaPago.Contado;
                case "Recibo":
                    return fFormaPago.Recibo;
                case "Tarjeta":
                    return fFormaPago.Tarjeta;
                case "Transferencia":
                    return fFormaPago.Transferencia;

                // A null string also lands here, because a switch on a null string with no null
                // case goes to default.
                default:
                    return fFormaPago.OTRAS_FORMAS_DE_PAGO;
            }
        }

        public int yearfact { get; set; }
        public int inumfactura { get; set; }
        public int codsubusu { get; set; }
        public DateTime? fecha { get; set; }
        public DateTime? fechaEnvio { get; set; }
        public string origen { get; set; }
        public string nombrecli { get; set; }
        public string domiciliocli { get; set; }
        public string poblacioncli { get; set; }
        public string provinciacli { get; set; }
        public string codpostalcli { get; set; }
        public string nifcli { get; set; }
        public decimal? iva { get; set; }
        public decimal? irpf { get; set; }
        public decimal? totalsuplidos { get; set; }
        public decimal? totalderechos { get; set; }
        public decimal? totalprovisiones { get; set; }
        public string cueconcli { get; set; }
        public decimal? totalsuplidoseuro { get; set; }
        public decimal? totalderechoseuro { get; set; }
        public decimal? totalprovisioneseuro { get; set; }
        public decimal? dcto { get; set; }
        public string formapago { get; set; }
        public int? numrecibos { get; set; }
        public DateTime? fechainirecibo { get; set; }
        public DateTime? fecharestorecibo { get; set; }
        public string conceptorecibo { get; set; }
        public string cuentabanco { get; set; }
        public string IBAN { get; set; }
        public string BicSwift { get; set; }
        public DateTime? fmandato { get; set; }
        public string nmandato { get; set; }
        public string reffactu { get; set; }
        public string ctahono { get; set; }
        public decimal? TotalIva { get; set; }
        public decimal? TotalIRPF { get; set; }
        public decimal? TotalDcto { get; set; }
        public decimal? Total { get; set; }
        public decimal? TotalIvaEuro { get; set; }
        public decimal? TotalIrpfeuro { get; set; }
        public decimal? TotalDctoEuro { get; set; }
        public decimal? TotalEuro { get; set; }
        public string dctoimpresion { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public decimal? totalsuplidosext { get; set; }
        public decimal? totalderechosext { get; set; }
        public decimal? totalivaext { get; set; }
        public decimal? totalirpfext { get; set; }
        public decimal? totalprovisionesext { get; set; }
        public decimal? totalext { get; set; }
        public decimal? totalhonoeuro { get; set; }
        public decimal? totalhonoext { get; set; }
        public decimal? totarticuloeuro { get; set; }
        public decimal? totarticuloext { get; set; }
        public decimal? totalgastoeuro { get; set; }
        public decimal? totalgastoext { get; set; }
        public decimal? totaldctoext { get; set; }
        public string tipoBs { get; set; }
        public short? usarplazosfechafija { get; set; }
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public decimal? porrecargo { get; set; }
        public decimal? poriva { get; set; }
        public int? inumexprelacionado { get; set; }
        public int? iyearrelacionado { get; set; }
        public short? bcalculoportotal { get; set; }
        public string rutaFirma { get; set; }
        public string rutaFirmaTrabajador { get; set; }
        public string dniClienteFirma { get; set; }
        public string nombreClienteFirma { get; set; }
        public string relCliFirma { get; set; }
        public string tipologia1 { get; set; }
        public string tipologia2 { get; set; }
        public string tipologia3 { get; set; }
        public int? idiafechaprevcobro { get; set; }
        public string sDirEntrega { get; set; }
        public string sPobDirEn { get; set; }
        public string sCPDirEn { get; set; }
        public string sProvDirEn { get; set; }
        public string sConDirEn { get; set; }
        public string sTelConDirEn { get; set; }
        public string sEmailConDirEn { get; set; }
        public int? idplazos { get; set; }
        public int? iddiascobro { get; set; }
        public short? fracobrada { get; set; }
        public int? icodcliopor { get; set; }
        public DateTime? dfechaopor { get; set; }
        public int? lineaopor { get; set; }
        public DateTime? fechacobro { get; set; }
        public string descripOpor { get; set; }
        public decimal? totanticipos { get; set; }

        /// <summary>
        /// Subclasses can override this to pick another account class. Without an override, every
        /// invoice reports COBRO_DESCUENTO.
        /// </summary>
        public virtual ServicioFacturacion.ClaseCuenta ClaseCuenta
        {
            get => ServicioFacturacion.ClaseCuenta.COBRO_DESCUENTO;
        }

        /// <summary>
        /// Both values are nullable ints, so a null in either one makes its lifted comparison
        /// false, and the result is false. Example: 15 and null gives false, and 15 and 2023 gives
        /// true.
        /// </summary>
        public bool TieneExpedienteRelacionado { get { return inumexprelacionado > 0 && iyearrelacionado > 0; } }

        /// <summary>
        /// Null totals count as 0, and Math.Round with no mode uses banker's rounding to 2
        /// decimals. Example: 100.005 with no discount gives 100.00, because the midpoint rounds to
        /// the even digit, and 250.40 minus 25.04 gives 225.36.
        /// </summary>
        public decimal BaseImponible { get { return Math.Round((totalderechoseuro ?? 0) - (TotalDctoEuro ?? 0), 2); } }
    }

}
