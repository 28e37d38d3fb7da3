/*
 * Models one invoice or proforma line and moves it between ADO.NET data and account entries.
 * `crearParametrosLinea` turns a line into an ordered list of typed `Parametro` values.
 * `parsearLineaFactura` and `parsearLineaProforma` build the concrete `linefact` or `lineprof`
 * from a `DataRow`, and both share `parsearLinea` for the common columns.
 * `cubrirLinefactConDatosDeCuenta` fills a line from an `ICuenta` account entry and then sets its
 * tax, discount and total amounts from the entry's `stipo`, either line by line or by working back
 * from a stated total. The parameter builder and the row parser branch on the concrete subtype to
 * add the columns only that subtype carries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Factoria = Modelo.Factorias;
using Servicios = Modelo.Factorias.Servicios;
using Conversores = Modelo.Conversores;

namespace Modelo.Entidades
{
    /// <summary>
    /// Abstract base holding the columns shared by `linefact` and `lineprof`; the static helpers
    /// below check for those two subtypes by type to handle their extra fields.
    /// </summary>
    public abstract class ILinefact
    {
        /// <summary>
        /// `yearfact`, `inumfactura`, `codsubusu`, `fechaconcep` and `linea` are the only fields
        /// `parsearLinea` reads with direct casts, so a row where any of them is DBNull makes the
        /// parse throw `InvalidCastException`.
        /// </summary>
        public int yearfact { get; set; }
        public int inumfactura { get; set; }
        public int codsubusu { get; set; }
        public DateTime fechaconcep { get; set; }
        public int linea { get; set; }
        public string tipo { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// Filled from the account entry with null replaced by 0; GASTO lines take `Total` from
        /// `salida` and PROVISION lines take it from `entrada`.
        /// </summary>
        public decimal? entrada { get; set; }
        public decimal? salida { get; set; }
        public int? inumexpexho { get; set; }
        public int? iyear { get; set; }
        public int? lineacuentas { get; set; }
        /// <summary>
        /// The euro amounts are computed alongside the plain amounts: the per-line branch computes
        /// both columns in parallel, while the total-by-totals branch derives the plain columns
        /// from the euro ones.
        /// </summary>
        public decimal? entradaeuro { get; set; }
        public decimal? salidaeuro { get; set; }
        public decimal? Iva { get; set; }
        public decimal? Irpf { get; set; }
        public decimal? Dcto { get; set; }
        /// <summary>
        /// Line-level discount percentage; in the total-by-totals calculation it is applied to the
        /// base before `Dcto`, which then acts on what remains.
        /// </summary>
        public decimal? DctoLinea { get; set; }
        public decimal? TotalIva { get; set; }
        public decimal? TotalIvaEuro { get; set; }
        public decimal? TotalIrpf { get; set; }
        public decimal? TotalIrpfEuro { get; set; }
        public decimal? TotalDcto { get; set; }
        public decimal? TotalDctoEuro { get; set; }
        public decimal? TotalEuro { get; set; }
        public decimal? Total { get; set; }
        public string CtaProvSupl { get; set; }
        public string Origen { get; set; }
        public short? Agrupacion { get; set; }
        public DateTime? fechaseg { get; set; }
        public int? lineaseg { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        /// <summary>
        /// The `ext` amounts are copied from the account, and their tax totals are plain products
        /// with no rounding, so they stay null whenever `salidaext` or the rate is null.
        /// </summary>
        public decimal? entradaext { get; set; }
        public decimal? salidaext { get; set; }
        public decimal? fcambio { get; set; }
        public decimal? totalivaext { get; set; }
        public decimal? totalirpfext { get; set; }
        public double? unidades { get; set; }
        public decimal? fpreciounitario { get; set; }
        public string notas { get; set; }
        public string CtaServArt { get; set; }
        public decimal? porrecargo { get; set; }
        public decimal? poriva { get; set; }
        /// <summary>
        /// These `proformarel` fields are saved and parsed but never set by
        /// `cubrirLinefactConDatosDeCuenta`, so a line filled from an account keeps whatever values
        /// it already had here.
        /// </summary>
        public int? inumproformarel { get; set; }
        public int? yearproformarel { get; set; }
        public int? codsubusuproformarel { get; set; }
        public int? tipoproformarel { get; set; }
        public DateTime? fechaconcepproformarel { get; set; }
        public int? lineaproformarel { get; set; }
        public string tipounidad { get; set; }
        public int? pedidor { get; set; }
        public int? numero { get; set; }

        /// <summary>
        /// Null `Dcto` or `DctoLinea` counts as 0 before both are handed to the facturation
        /// service, so this getter never passes a null and always yields a non-null decimal.
        /// </summary>
        public decimal DctoGeneral
        {
            get
            {
                decimal dcto = this.Dcto ?? 0;
                decimal dctoLinea = this.DctoLinea ?? 0;
                return Factoria.Servicios.ServicioFacturacion.calcularDescuentoLinea(dcto, dctoLinea);
            }
        }

        /// <summary>
        /// Parameters are added in a fixed order with the subtype-specific ones placed between
        /// `poriva` and `DctoLinea`; any SQL that binds them by position depends on that order. A
        /// line that is neither `linefact` nor `lineprof` gets only the common parameters.
        /// </summary>
        public static List<Parametro> crearParametrosLinea(ILinefact lineaFactura)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", lineaFactura.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineaFactura.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", lineaFactura.codsubusu));
            // Only the date part is sent, so any time of day on `fechaconcep` is dropped when
            // stored.
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", lineaFactura.fechaconcep.Date));
            parametros.Add(new Parametro(DbType.Int32, "linea", lineaFactura.linea));
            parametros.Add(new Parametro(DbType.String, "tipo", lineaFactura.tipo));
            parametros.Add(new Parametro(DbType.String, "descripcion", lineaFactura.descripcion));
            parametros.Add(new Parametro(DbType.Decimal, "entrada", lineaFactura.entrada));
            parametros.Add(new Parametro(DbType.Decimal, "salida", lineaFactura.salida));
            parametros.Add(new Parametro(DbType.Int32, "inumexpexho", lineaFactura.inumexpexho));
            parametros.Add(new Parametro(DbType.Int32, "iyear", lineaFactura.iyear));
            parametros.Add(new Parametro(DbType.Int32, "lineacuentas", lineaFactura.lineacuentas));
            parametros.Add(new Parametro(DbType.Decimal, "entradaeuro", lineaFactura.entradaeuro));
            parametros.Add(new Parametro(DbType.Decimal, "salidaeuro", lineaFactura.salidaeuro));
            parametros.Add(new Parametro(DbType.Decimal, "Iva", lineaFactura.Iva));
            parametros.Add(new Parametro(DbType.Decimal, "Irpf", lineaFactura.Irpf));
            parametros.Add(new Parametro(DbType.Decimal, "Dcto", lineaFactura.Dcto));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIva", lineaFactura.TotalIva));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIvaEuro", lineaFactura.TotalIvaEuro));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIrpf", lineaFactura.TotalIrpf));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIrpfEuro", lineaFactura.TotalIrpfEuro));
            parametros.Add(new Parametro(DbType.Decimal, "TotalDcto", lineaFactura.TotalDcto));
            parametros.Add(new Parametro(DbType.Decimal, "TotalDctoEuro", lineaFactura.TotalDctoEuro));
            parametros.Add(new Parametro(DbType.Decimal, "TotalEuro", lineaFactura.TotalEuro));
            parametros.Add(new Parametro(DbType.Decimal, "Total", lineaFactura.Total));
            parametros.Add(new Parametro(DbType.String, "CtaProvSupl", lineaFactura.CtaProvSupl));
            parametros.Add(new Parametro(DbType.String, "Origen", lineaFactura.Origen));
            parametros.Add(new Parametro(DbType.Int16, "Agrupacion", lineaFactura.Agrupacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", lineaFactura.fechaseg));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", lineaFactura.lineaseg));
            parametros.Add(new Parametro(DbType.String, "ctaiva", lineaFactura.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", lineaFactura.ctairpf));
            parametros.Add(new Parametro(DbType.Decimal, "entradaext", lineaFactura.entradaext));
            parametros.Add(new Parametro(DbType.Decimal, "salidaext", lineaFactura.salidaext));
            parametros.Add(new Parametro(DbType.Decimal, "fcambio", lineaFactura.fcambio));
            parametros.Add(new Parametro(DbType.Decimal, "totalivaext", lineaFactura.totalivaext));
            parametros.Add(new Parametro(DbType.Decimal, "totalirpfext", lineaFactura.totalirpfext));
            parametros.Add(new Parametro(DbType.Double, "unidades", lineaFactura.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", lineaFactura.fpreciounitario));
            parametros.Add(new Parametro(DbType.String, "notas", lineaFactura.notas));
            parametros.Add(new Parametro(DbType.String, "CtaServArt", lineaFactura.CtaServArt));
            parametros.Add(new Parametro(DbType.Decimal, "porrecargo", lineaFactura.porrecargo));
            parametros.Add(new Parametro(DbType.Decimal, "poriva", lineaFactura.poriva));

            // `linefact` contributes only `serie`, while `lineprof` contributes seven extra
            // parameters; the `is` checks also accept subclasses of either type.
            if (lineaFactura is linefact) parametros.Add(new Parametro(DbType.String, "serie", ((linefact) lineaFactura).serie));
            else if (lineaFactura is lineprof)
            {
                lineprof liprof = (lineprof) lineaFactura;
                parametros.Add(new Parametro(DbType.Int32, "tipoprof", liprof.tipoprof));
                parametros.Add(new Parametro(DbType.Int16, "facturada", liprof.facturada));
                parametros.Add(new Parametro(DbType.Int32, "tipofactfacturada", liprof.tipofactfacturada));
                parametros.Add(new Parametro(DbType.Int32, "inumfacturada", liprof.inumfacturada));
                parametros.Add(new Parametro(DbType.Int32, "yearfacturada", liprof.yearfacturada));
                parametros.Add(new Parametro(DbType.Int32, "codsubusufacturada", liprof.codsubusufacturada));
                parametros.Add(new Parametro(DbType.String, "seriefacturada", liprof.seriefacturada));
            }
            parametros.Add(new Parametro(DbType.Decimal, "DctoLinea", lineaFactura.DctoLinea));
            parametros.Add(new Parametro(DbType.Int32, "inumproformarel", lineaFactura.inumproformarel));
            parametros.Add(new Parametro(DbType.Int32, "yearproformarel", lineaFactura.yearproformarel));
            parametros.Add(new Parametro(DbType.Int32, "codsubusuproformarel", lineaFactura.codsubusuproformarel));
            parametros.Add(new Parametro(DbType.Int32, "tipoproformarel", lineaFactura.tipoproformarel));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcepproformarel", lineaFactura.fechaconcepproformarel));
            parametros.Add(new Parametro(DbType.Int32, "lineaproformarel", lineaFactura.lineaproformarel));
            parametros.Add(new Parametro(DbType.String, "tipounidad", lineaFactura.tipounidad));
            parametros.Add(new Parametro(DbType.Int32, "pedidor", lineaFactura.pedidor));
            parametros.Add(new Parametro(DbType.Int32, "numero", lineaFactura.numero));
            return parametros;
        }

        /// <summary>
        /// The shared columns are filled first through `parsearLinea`, which fills and returns the
        /// same instance it is given, and only then is the invoice-specific `serie` set.
        /// </summary>
        public static linefact parsearLineaFactura(DataRow fila)
        {
            linefact l = new linefact();
            parsearLinea(l, fila);
            // Concatenating with an empty string gives a string even when the cell holds DBNull,
            // instead of throwing as a cast would.
            l.serie = fila["serie"] + "";
            return l;
        }

        /// <summary>
        /// `tipoprof` uses `Convert.ToInt32`, which throws on DBNull, so proforma rows must carry
        /// it; the remaining proforma fields go through the nullable helpers.
        /// </summary>
        public static lineprof parsearLineaProforma(DataRow fila)
        {
            lineprof l = new lineprof();
            parsearLinea(l, fila);
            l.tipoprof = Convert.ToInt32(fila["tipoprof"]);
            l.facturada = fila["facturada"].getNullableShort();
            l.tipofactfacturada = fila["tipofactfacturada"].getNullableInt();
            l.inumfacturada = fila["inumfacturada"].getNullableInt();
            l.yearfacturada = fila["yearfacturada"].getNullableInt();
            l.codsubusufacturada = fila["codsubusufacturada"].getNullableInt();
            l.seriefacturada = fila["seriefacturada"].getNullableString();
            return l;
        }

        /// <summary>
        /// String columns use the concatenation form and so never come back null, the key columns
        /// use direct casts, and every other column goes through a `getNullable` extension on the
        /// cell value.
        /// </summary>
        private static ILinefact parsearLinea(ILinefact lineaFactura, DataRow fila)
        {
            lineaFactura.yearfact = (int) fila["yearfact"];
            lineaFactura.inumfactura = (int) fila["inumfactura"];
            lineaFactura.codsubusu = (int) fila["codsubusu"];
            lineaFactura.fechaconcep = (DateTime) fila["fechaconcep"];
            lineaFactura.linea = (int) fila["linea"];
            lineaFactura.tipo = fila["tipo"] + "";
            lineaFactura.descripcion = fila["descripcion"] + "";
            lineaFactura.entrada = fila["entrada"].getNullableDecimal();
            lineaFactura.salida = fila["salida"].getNullableDecimal();
            lineaFactura.inumexpexho = fila["inumexpexho"].getNullableInt();
            lineaFactura.iyear = fila["iyear"].getNullableInt();
            lineaFactura.lineacuentas = fila["lineacuentas"].getNullableInt();
            lineaFactura.entradaeuro = fila["entradaeuro"].getNullableDecimal();
            lineaFactura.salidaeuro = fila["salidaeuro"].getNullableDecimal();
            lineaFactura.Iva = fila["Iva"].getNullableDecimal();
            lineaFactura.Irpf = fila["Irpf"].getNullableDecimal();
            lineaFactura.Dcto = fila["Dcto"].getNullableDecimal();
            lineaFactura.TotalIva = fila["TotalIva"].getNullableDecimal();
            lineaFactura.TotalIvaEuro = fila["TotalIvaEuro"].getNullableDecimal();
            lineaFactura.TotalIrpf = fila["TotalIrpf"].getNullableDecimal();
            lineaFactura.TotalIrpfEuro = fila["TotalIrpfEuro"].getNullableDecimal();
            lineaFactura.TotalDcto = fila["TotalDcto"].getNullableDecimal();
            lineaFactura.TotalDctoEuro = fila["TotalDctoEuro"].getNullableDecimal();
            lineaFactura.TotalEuro = fila["TotalEuro"].getNullableDecimal();
            lineaFactura.Total = fila["Total"].getNullableDecimal();
            lineaFactura.CtaProvSupl = fila["CtaProvSupl"] + "";
            lineaFactura.Origen = fila["Origen"] + "";
            lineaFactura.Agrupacion = fila["Agrupacion"].getNullableShort();
            lineaFactura.fechaseg = fila["fechaseg"].getNullableDateTime();
            lineaFactura.lineaseg = fila["lineaseg"].getNullableInt();
            lineaFactura.ctaiva = fila["ctaiva"] + "";
            lineaFactura.ctairpf = fila["ctairpf"] + "";
            lineaFactura.entradaext = fila["entradaext"].getNullableDecimal();
            lineaFactura.salidaext = fila["salidaext"].getNullableDecimal();
            lineaFactura.fcambio = fila["fcambio"].getNullableDecimal();
            lineaFactura.totalivaext = fila["totalivaext"].getNullableDecimal();
            lineaFactura.totalirpfext = fila["totalirpfext"].getNullableDecimal();
            lineaFactura.unidades = fila["unidades"].getNullableDouble();
            lineaFactura.fpreciounitario = fila["fpreciounitario"].getNullableDecimal();
            lineaFactura.notas = fila["notas"] + "";
            lineaFactura.CtaServArt = fila["CtaServArt"] + "";
            lineaFactura.porrecargo = fila["porrecargo"].getNullableDecimal();
            lineaFactura.poriva = fila["poriva"].getNullableDecimal();
            lineaFactura.DctoLinea = fila["dctolinea"].getNullableDecimal();
            lineaFactura.inumproformarel = fila["inumproformarel"].getNullableInt();
            lineaFactura.yearproformarel = fila["yearproformarel"].getNullableInt();
            lineaFactura.codsubusuproformarel = fila["codsubusuproformarel"].getNullableInt();
            lineaFactura.tipoproformarel = fila["tipoproformarel"].getNullableInt();
            lineaFactura.fechaconcepproformarel = fila["fechaconcepproformarel"].getNullableDateTime();
            lineaFactura.lineaproformarel = fila["lineaproformarel"].getNullableInt();
            // Unlike the other text columns, `tipounidad` goes through `getNullableString` rather
            // than concatenation.
            lineaFactura.tipounidad = fila["tipounidad"].getNullableString();
            lineaFactura.pedidor = fila["pedidor"].getNullableInt();
            lineaFactura.numero = fila["numero"].getNullableInt();
            return lineaFactura;
        }

        /// <summary>
        /// Convenience overload that always takes the per-line calculation path by passing `false`
        /// for `bCalculoPorTotal`.
        /// </summary>
        public static void cubrirLinefactConDatosDeCuenta(ILinefact lineaFactura, ICuenta cuenta)
        {
            cubrirLinefactConDatosDeCuenta(lineaFactura, cuenta, false);
        }

        /// <summary>
        /// Copies identity, text and amount fields from the account entry first, then fills tax,
        /// discount and total fields according to `cuenta.stipo`: GASTO and PROVISION zero every
        /// tax and discount field, HONORARIO, SERVICIO and ANTICIPO compute them, and any other
        /// `stipo` leaves those fields as they were on the line.
        /// </summary>
        public static void cubrirLinefactConDatosDeCuenta(ILinefact lineaFactura, ICuenta cuenta, bool bCalculoPorTotal)
        {
            lineaFactura.fechaconcep = cuenta.dfecha.Date;
            // The check compares exact types, so a subclass of `cuencli` goes to the else branch,
            // and any entry that is not a `cuencli` must be a `cuenexpe` or the cast throws
            // `InvalidCastException`.
            if (cuenta.GetType() == typeof(cuencli))
            {
                cuencli c = (cuencli) cuenta;
                lineaFactura.inumexpexho = c.icodcli;
                // Client entries carry no year, so `iyear` is set to 0 rather than left null.
                lineaFactura.iyear = 0;
            }
            else
            {
                cuenexpe c = (cuenexpe) cuenta;
                lineaFactura.inumexpexho = c.inumexp;
                lineaFactura.iyear = c.iyear;
            }
            lineaFactura.lineacuentas = cuenta.linea;
            lineaFactura.tipo = cuenta.stipo;
            lineaFactura.descripcion = cuenta.sdescripcion;
            // Null amounts become 0 here, which is why `salida` and `salidaeuro` are non-null in
            // the calculations further down.
            lineaFactura.entrada = cuenta.fentradas ?? 0;
            lineaFactura.salida = cuenta.fsalidas ?? 0;
            lineaFactura.entradaeuro = cuenta.fentradaseuro ?? 0;
            lineaFactura.salidaeuro = cuenta.fsalidaseuro ?? 0;
            lineaFactura.tipounidad = cuenta.tipounidad;
            lineaFactura.unidades = cuenta.unidades;
            lineaFactura.fpreciounitario = cuenta.fpreciounitario;
            lineaFactura.notas = cuenta.notas;
            lineaFactura.CtaServArt = cuenta.CtaServArt;
            lineaFactura.fcambio = cuenta.fcambio ?? 0;
            lineaFactura.entradaext = cuenta.fentradasext;
            lineaFactura.salidaext = cuenta.fsalidasext;
            lineaFactura.CtaProvSupl = cuenta.CtaProvSupl ?? "";
            lineaFactura.entradaext = cuenta.fentradasext;
            lineaFactura.salidaext = cuenta.fsalidasext;
            lineaFactura.numero = cuenta.numero;
            // The follow-up fields are copied only when the entry has a `FechaSeg`; otherwise the
            // line keeps its previous `fechaseg` and `lineaseg`.
            if (cuenta.FechaSeg != null)
            {
                lineaFactura.fechaseg = cuenta.FechaSeg;
                lineaFactura.lineaseg = cuenta.LineaSeg;
            }
            // A GASTO line carries no tax or discount, so its totals equal its outgoing amount.
            if (cuenta.stipo == "GASTO")
            {
                lineaFactura.Iva = 0;
                lineaFactura.Irpf = 0;
                lineaFactura.Dcto = 0;
                lineaFactura.TotalIva = 0;
                lineaFactura.TotalIvaEuro = 0;
                lineaFactura.TotalIrpf = 0;
                lineaFactura.TotalIrpfEuro = 0;
                lineaFactura.TotalDcto = 0;
                lineaFactura.TotalDctoEuro = 0;
                lineaFactura.totalivaext = 0;
                lineaFactura.totalirpfext = 0;
                lineaFactura.Total = lineaFactura.salida ?? 0;
                lineaFactura.TotalEuro = lineaFactura.salidaeuro ?? 0;
            }
            else if (cuenta.stipo == "HONORARIO" || cuenta.stipo == "SERVICIO" || cuenta.stipo == "ANTICIPO")
            {
                // Account codes are trimmed, and the IVA rate and its account are taken only when
                // the entry names an IVA account, so without one `Iva` keeps its earlier value and
                // may stay null.
                if (!String.IsNullOrEmpty(cuenta.CtaServArt)) lineaFactura.CtaServArt = cuenta.CtaServArt.Trim();
                if (!String.IsNullOrEmpty(cuenta.ctaiva))
                {
                    lineaFactura.Iva = cuenta.iva ?? 0;
                    lineaFactura.ctaiva = cuenta.ctaiva.Trim();
                    lineaFactura.porrecargo = cuenta.porrecargo;
                    lineaFactura.poriva = cuenta.poriva;
                }
                lineaFactura.Irpf = cuenta.irpf ?? 0;
                lineaFactura.ctairpf = cuenta.ctairpf;
                lineaFactura.Dcto = cuenta.dcto ?? 0;
                lineaFactura.DctoLinea = cuenta.dctolinea ?? 0;
                // The reverse calculation runs only when asked for, when the entry states a total,
                // and when the euro amount is non-zero; otherwise the amounts are computed forward
                // from `salida`.
                if (bCalculoPorTotal && cuenta.totalportotales != null && lineaFactura.salidaeuro != 0)
                {
                    var servicioFacturacion = Factoria.Servicios.ServicioFacturacion;
                    decimal totalPorTotales = cuenta.totalportotales ?? 0;
                    decimal iva = lineaFactura.Iva ?? 0;
                    decimal irpf = lineaFactura.Irpf ?? 0;
                    decimal dcto = lineaFactura.Dcto ?? 0;
                    decimal dctoLinea = lineaFactura.DctoLinea ?? 0;
                    // The facturation service recovers a taxable base from the stated total and
                    // the four rates, and the discounts and taxes are then recomputed from that
                    // base.
                    decimal baseImponible = servicioFacturacion.ObtenerBaseImpPorTotales(totalPorTotales, iva, irpf, dcto, dctoLinea);
                    // The line discount comes off first and the general discount applies to the
                    // rest; with base 100, `DctoLinea` 10 and `Dcto` 5 this gives 10 + 90 × 5 /
                    // 100 = 14.5.
                    decimal baseLineaDcto = baseImponible*(dctoLinea/100);
                    decimal dctoEuro = Conversores.Contabilidad.redondearEuros(
                        (baseLineaDcto + (baseImponible - baseLineaDcto)*(dcto/100)));
                    // IVA and IRPF are taken on the base after discount; in the example (100 −
                    // 14.5) × 21 / 100 = 17.955 before `redondearEuros`.
                    decimal ivaEuro = Conversores.Contabilidad.redondearEuros((baseImponible - dctoEuro)*(iva/100));
                    decimal irpfEuro = Conversores.Contabilidad.redondearEuros((baseImponible - dctoEuro)*(irpf/100));
                    // The rounded euro amounts are passed back to the service so the base can be
                    // adjusted to fit the stated total after rounding.
                    decimal baseImponibleReal = servicioFacturacion.AjustarBaseImpPorTotales(
                        cuenta.totalportotales ?? 0, ivaEuro, irpfEuro, dctoEuro);
                    // The non-euro columns are derived from the euro amounts by multiplying by the
                    // fixed factor 166.386 and rounding with `redondear`.
                    lineaFactura.TotalDcto = Conversores.Contabilidad.redondear(dctoEuro*166.386M);
                    lineaFactura.TotalDctoEuro = dctoEuro;
                    lineaFactura.TotalIva = Conversores.Contabilidad.redondear(ivaEuro*166.386M);
                    lineaFactura.TotalIvaEuro = ivaEuro;
                    lineaFactura.TotalIrpf = Conversores.Contabilidad.redondear(irpfEuro*166.386M);
                    lineaFactura.TotalIrpfEuro = irpfEuro;
                    lineaFactura.salidaeuro = Conversores.Contabilidad.redondearEuros(baseImponibleReal);
                    lineaFactura.salida = Conversores.Contabilidad.redondear(baseImponibleReal*166.386M);
                    // Zero units keep the account's own unit price and avoid a division by zero;
                    // otherwise the price is the adjusted base divided by the units.
                    if (cuenta.unidades == 0) lineaFactura.fpreciounitario = cuenta.fpreciounitario;
                    else lineaFactura.fpreciounitario = Conversores.Contabilidad.redondearEuros( baseImponibleReal / (decimal)cuenta.unidades);
                }
                else
                {
                    // The per-line path applies the combined discount percentage from
                    // `calcularDescuentoLinea` to the amounts. If that percentage were 10 with
                    // `salida` 100, `Iva` 21 and `Irpf` 15, `TotalDcto` is 10, `TotalIva` is 90 ×
                    // 21 / 100 = 18.9 and `TotalIrpf` is 13.5.
                    decimal dcto = Factoria.Servicios.ServicioFacturacion.calcularDescuentoLinea(lineaFactura.Dcto ?? 0, lineaFactura.DctoLinea ?? 0);
                    lineaFactura.TotalDcto = (lineaFactura.salida*dcto/100) ?? 0;
                    lineaFactura.TotalDctoEuro = (lineaFactura.salidaeuro*dcto/100) ?? 0;
                    // When `Iva` or `Irpf` is null the product is null, and `??` stores 0, so
                    // these totals are never null after this block.
                    lineaFactura.TotalIva = ((lineaFactura.salida-lineaFactura.TotalDcto)*lineaFactura.Iva/100) ?? 0;
                    lineaFactura.TotalIvaEuro = ((lineaFactura.salidaeuro - lineaFactura.TotalDctoEuro) * lineaFactura.Iva / 100) ?? 0;
                    lineaFactura.TotalIrpf = ((lineaFactura.salida-lineaFactura.TotalDcto)*lineaFactura.Irpf/100) ?? 0;
                    lineaFactura.TotalIrpfEuro = ((lineaFactura.salidaeuro - lineaFactura.TotalDctoEuro)*lineaFactura.Irpf/100) ?? 0;
                }
                // The total adds IVA and subtracts IRPF and discount; in the example above, 100 +
                // 18.9 − 13.5 − 10 = 95.4 before rounding.
                lineaFactura.Total = Conversores.Contabilidad.redondear(lineaFactura.salida+lineaFactura.TotalIva-lineaFactura.TotalIrpf-lineaFactura.TotalDcto);
                lineaFactura.TotalEuro = Conversores.Contabilidad.redondearEuros(lineaFactura.salidaeuro + lineaFactura.TotalIvaEuro - lineaFactura.TotalIrpfEuro - lineaFactura.TotalDctoEuro);
                // The external-currency taxes use `salidaext` with no discount and no rounding.
                lineaFactura.totalivaext = lineaFactura.salidaext*lineaFactura.Iva/100;
                lineaFactura.totalirpfext = lineaFactura.salidaext*lineaFactura.Irpf/100;
            }
            else if (cuenta.stipo == "PROVISION")
            {
                lineaFactura.Iva = 0;
                lineaFactura.Irpf = 0;
                lineaFactura.Dcto = 0;
                lineaFactura.TotalIva = 0;
                lineaFactura.TotalIvaEuro = 0;
                lineaFactura.TotalIrpf = 0;
                lineaFactura.TotalIrpfEuro = 0;
                lineaFactura.TotalDcto = 0;
                lineaFactura.TotalDctoEuro = 0;
                lineaFactura.totalivaext = 0;
                lineaFactura.totalirpfext = 0;
                lineaFactura.Total = lineaFactura.entrada ?? 0;
                lineaFactura.TotalEuro = lineaFactura.entradaeuro ?? 0;
            }
            // Applied after every `stipo` branch, so `fcambio` always ends as the account's
            // exchange value, or 0 when that is null.
            lineaFactura.fcambio = cuenta.fcambio ?? 0;
        }
    }
}
