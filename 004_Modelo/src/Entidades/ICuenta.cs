/*
 * Declares the core columns of the partial ICuenta: dates, amounts in plain, euro and ext forms,
 * tax rates, stock, kit and accounting links, and free campo slots. Concrete subclasses must
 * supply vOrigen. The static parsers turn a DataRow into a cuencli or a cuenexpe through
 * GenericEntityHelper.
 */
using System;
using System.Data;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    [Serializable]
    public abstract partial class ICuenta
    {
        public int? asiento { get; set; }
        /// <summary>
        /// Read by rellenarValoresDefecto, where 1 selects the Articulos sales account; null counts
        /// as 0 there.
        /// </summary>
        public short? bhonoarticulo { get; set; }
        public short? bhonodcto { get; set; }
        public short? bhonoKit { get; set; }
        public short? bhonoproducto { get; set; }
        public short? bselloteauto { get; set; }
        public int? codsubusu { get; set; }
        public string ctairpf { get; set; }
        public string ctaiva { get; set; }
        /// <summary>
        /// rellenarValoresDefecto fills CtaProvSupl, CtaServArt, contpar1 and fcambio, but only
        /// while they are null or empty.
        /// </summary>
        public string CtaProvSupl { get; set; }
        public string CtaServArt { get; set; }
        public decimal? dcto { get; set; }
        public decimal? dctolinea { get; set; }
        public DateTime dfecha { get; set; }
        public string diario { get; set; }
        public string facturado { get; set; }
        public short? facturar { get; set; }
        public decimal? fcambio { get; set; }
        public DateTime? FechaSeg { get; set; }
        public DateTime? fechastock { get; set; }
        /// <summary>
        /// Entries and exits each come in plain, euro and ext forms, all nullable; nothing here
        /// keeps the three in step.
        /// </summary>
        public decimal? fentradas { get; set; }
        public decimal? fentradaseuro { get; set; }
        public decimal? fentradasext { get; set; }
        public decimal? fpreciounitario { get; set; }
        public decimal? fsalidas { get; set; }
        public decimal? fsalidaseuro { get; set; }
        public decimal? fsalidasext { get; set; }
        public short? honogasto { get; set; }
        public int? idalmacen { get; set; }
        public int? idartstock { get; set; }
        public int? inumfactura { get; set; }
        public decimal? irpf { get; set; }
        public short? isubtipo { get; set; }
        public decimal? iva { get; set; }
        public int linea { get; set; }
        public int? lineacobro { get; set; }
        public int? lineaimpagado { get; set; }
        public int? LineaSeg { get; set; }
        public int? lineastock { get; set; }
        public string lote { get; set; }
        public string notas { get; set; }
        public int? numero { get; set; }
        public decimal? poriva { get; set; }
        public decimal? porrecargo { get; set; }
        public string sdescripcion { get; set; }
        public string serie { get; set; }
        public string stipo { get; set; }
        public int subusu { get; set; }
        public int? tipoprof { get; set; }
        public string tipounidad { get; set; }
        public decimal? TotalDctoEuro { get; set; }
        /// <summary>
        /// The only non-nullable total, so a new line reads 0 here rather than null, unlike
        /// TotalDctoEuro.
        /// </summary>
        public decimal TotalEuro { get; set; }
        public decimal? totalportotales { get; set; }
        public double? unidades { get; set; }
        public int? yearconta { get; set; }
        public int? yearfact { get; set; }
        public string calculo { get; set; }
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public DateTime? campofecha1 { get; set; }
        public DateTime? campofecha2 { get; set; }
        public DateTime? campofecha3 { get; set; }
        /// <summary>
        /// When empty, rellenarValoresDefecto fills this with ctaBancoCaja or cueconta.contprsu.
        /// </summary>
        public string contpar1 { get; set; }
        public string contpar2 { get; set; }
        public short? cuenrealizada { get; set; }
        public decimal? dctolinea2 { get; set; }
        public DateTime? dfechaKit { get; set; }
        public string documento { get; set; }
        public DateTime? fecharealizada { get; set; }
        public int? idcierrecaja { get; set; }
        public int? idkit { get; set; }
        public int? idlineKit { get; set; }
        public int? lineaKit { get; set; }
        public string me { get; set; }
        public string observaciones { get; set; }
        public short? publicar { get; set; }

        /// <summary>
        /// Each concrete subclass must report its OrigenCuenta; the property is read-only on the
        /// base.
        /// </summary>
        public abstract OrigenCuenta vOrigen { get; }

        /// <summary>
        /// Static on the base, so a caller holding only a DataRow gets a typed cuencli. The mapping
        /// is delegated to GenericEntityHelper, as in the other entities.
        /// </summary>
        public static cuencli parsearFilaCuencli(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<cuencli>(fila);
        }

        /// <summary>
        /// Same pattern as parsearFilaCuencli, returning a cuenexpe.
        /// </summary>
        public static cuenexpe parsearFilaCuenexpe(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<cuenexpe>(fila);
        }
    }
}
