/*
 * Adds to the partial ICuenta more nullable columns: totals, proforma links, and fields suffixed
 * FR, Prov or PrevPain. It also has a static helper that fills in empty account fields and the
 * exchange rate from caller values, the cueconta accounts and the configuration.
 */
using System;

namespace Modelo.Entidades
{
    public abstract partial class ICuenta
    {
        public string tipoFinal { get; set; }
        public decimal? TotalIvaEuro { get; set; }
        public decimal? TotalIrpfEuro { get; set; }
        public string nombrePac { get; set; }
        public int? inumproformarel { get; set; }
        public int? yearproformarel { get; set; }
        public string tipoproftexto { get; set; }

        public string ctaCajaProv { get; set; }
        public string ctagastoFR { get; set; }
        public string ctairpfFR { get; set; }
        public string ctaivasopFR { get; set; }
        public string documentoFR { get; set; }
        public DateTime? fechaPrevPain { get; set; }
        public string formaPagoProv { get; set; }
        public short? generarAsientoSupProv { get; set; }
        public short? generarFRProv { get; set; }
        public short? enviarDiarioFRProv { get; set; }
        public int? icodcliFR { get; set; }
        public int? icodprovFR { get; set; }
        public int? idFactRec { get; set; }
        public int? lineaPrevPain { get; set; }
        public int? tipoPrevPain { get; set; }

        /// <summary>
        /// Fills the ledger accounts the line leaves empty: the counterpart with the client's bank
        /// or cash account, the provision/disbursement account, and the sales account (the
        /// client's, else the company's default for fees or articles); the exchange rate from the
        /// company configuration.
        /// </summary>
        public static void rellenarValoresDefecto(ICuenta cuenta, config configuracion, cueconta cuentasContables,
            string ctaBancoCaja, string ctaProvSupl, string ctaVentas)
        {
            // Each rule fills only a null or empty value, so accounts already on the line are
            // never overwritten. A null cuenta throws on this first read. If the caller passes no
            // account and cuentasContables is null, the field stays null.
            if (string.IsNullOrEmpty(cuenta.contpar1))
                cuenta.contpar1 = string.IsNullOrEmpty(ctaBancoCaja) ? cuentasContables?.contprsu : ctaBancoCaja;
            if (string.IsNullOrEmpty(cuenta.CtaProvSupl))
                cuenta.CtaProvSupl = string.IsNullOrEmpty(ctaProvSupl) ? cuentasContables?.provsupl : ctaProvSupl;
            if (string.IsNullOrEmpty(cuenta.CtaServArt))
            {
                // A non-empty ctaVentas always wins. Otherwise bhonoarticulo 1 with a non-empty
                // Articulos gives Articulos, and every other case falls back to derechos,
                // including a null bhonoarticulo or an empty Articulos.
                if (!string.IsNullOrEmpty(ctaVentas))
                    cuenta.CtaServArt = ctaVentas;
                else
                    cuenta.CtaServArt = (cuenta.bhonoarticulo ?? 0) == 1 && !string.IsNullOrEmpty(cuentasContables?.Articulos)
                        ? cuentasContables.Articulos : cuentasContables?.derechos;
            }
            // Only a null fcambio is replaced, so an explicit 0 is kept; with no configuracion,
            // the rate stays null.
            if (cuenta.fcambio == null && configuracion != null)
                cuenta.fcambio = configuracion.ftipocambio;
        }
    }
}
