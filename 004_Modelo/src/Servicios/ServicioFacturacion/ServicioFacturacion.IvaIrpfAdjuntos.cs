using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Conversores;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.ProformasDao;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Incrementa o decrementa el importe indicado al total devolución de la factura especificada, según si se trata de
        /// una eliminación o no.
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="factura">La factura</param>
        /// <param name="importe">El importe a incrementar o decrementar en el total devolución de la factura</param>
        /// <param name="esEliminacion">Indica si se trata de una eliminación, en este caso se decrementará el total devolución</param>
        public void actualizarTotalesDevolucionFactura(string instancia, int numEmpresa, facturas factura, double? importe, bool esEliminacion)
        {
            int esEliminacionInt;
            if (esEliminacion)
            {
                esEliminacionInt = -1;
            }
            else
            {
                esEliminacionInt = 1;
            }
            // The amount is added, or subtracted when deleting, and a missing amount counts as
            // zero. Total 50 with importe 20 gives 70, or 30 on deletion.
            factura.totaldevolucion = factura.totaldevolucion.GetValueOrDefault() + esEliminacionInt * importe.GetValueOrDefault();
            // Settled (1) when rounded collections minus rounded refunds reach the rounded invoice
            // total, otherwise 0. Collections 100 with refunds 10 settle a total of 90 but not one
            // of 95. A refund can therefore turn a settled invoice back to unsettled.
            factura.fracobrada = Convert.ToInt16(Modelo.Conversores.Contabilidad.redondearEuros(factura.totalcobros.GetValueOrDefault()) - Modelo.Conversores.Contabilidad.redondearEuros(factura.totaldevolucion.GetValueOrDefault()) >= Modelo.Conversores.Contabilidad.redondearEuros(factura.TotalEuro.GetValueOrDefault()));
            // The flag and the refund total are written together, so they change only when the
            // invoice is saved.
            Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
        }

        /// <summary>
        /// Calcula el importe en euros de IVAs o IRPFs a partir de una factura.
        /// </summary>
        /// <param name="instancia">La instancia de base de datos a la que se desea acceder.</param>
        /// <param name="numEmpresa">La empresa a la que se desea acceder.</param>
        /// <param name="inumfactura">El número de la factura.</param>
        /// <param name="yearfact">El año de la factura.</param>
        /// <param name="codsubusu">El subusuario asociado.</param>
        /// <param name="serie">La serie de la factura</param>
        /// <param name="esIrpf">Indica si el cálculo se desea hacer a partir de los IRPFs</param>
        /// <returns>Devuelve el importe en euros de los IRPFs o IVAs de la factura solicitada.</returns>
        private decimal CalcularFacturaIvaIrpfEuro(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool esIrpf)
        {
            // With no flag given, the per-line calculation is used instead of the grouped one.
            return CalcularFacturaIvaIrpfEuro(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, esIrpf, false);
        }


        /// <summary>
        /// Calcula el importe en euros de IVAs o IRPFs a partir de una factura.
        /// </summary>
        /// <param name="instancia">La instancia de base de datos a la que se desea acceder.</param>
        /// <param name="numEmpresa">La empresa a la que se desea acceder.</param>
        /// <param name="inumfactura">El número de la factura.</param>
        /// <param name="yearfact">El año de la factura.</param>
        /// <param name="codsubusu">El subusuario asociado.</param>
        /// <param name="serie">La serie de la factura</param>
        /// <param name="esIrpf">Indica si el cálculo se desea hacer a partir de los IRPFs</param>
        /// <param name="bcalculoportotal">Indica si el calculo a realizar sera en base a la agrupacion por base imponible</param>
        /// <returns>Devuelve el importe en euros de los IRPFs o IVAs de la factura solicitada.</returns>
        private decimal CalcularFacturaIvaIrpfEuro(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool esIrpf, bool bcalculoportotal)
        {
            DataTable linefact = ObtenerListaConceptosFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);

            // Grouped and per-line results may differ by cents, so callers must pick the same mode
            // for one document.
            if (bcalculoportotal)
                return CalcularIvaIrpfEuroPorTotales(linefact, esIrpf);
            else
                return CalcularIvaIrpfEuro(linefact, esIrpf);
        }

        /// <summary>
        /// Calcula el importe en euros de IVAs o IRPFs a partir de una proforma.
        /// </summary>
        /// <param name="instancia">La instancia de base de datos a la que se desea acceder.</param>
        /// <param name="numEmpresa">La empresa a la que se desea acceder.</param>
        /// <param name="inumfactura">El número de la factura.</param>
        /// <param name="yearfact">El año de la factura.</param>
        /// <param name="codsubusu">El subusuario asociado.</param>
        /// <param name="tipoprof">El tipo de la proforma</param>
        /// <param name="esIrpf">Indica si el cálculo se desea hacer a partir de los IRPFs</param>
        /// <returns>Devuelve el importe en euros de los IRPFs o IVAs de la factura solicitada.</returns>
        private decimal CalcularProformaIvaIrpfEuro(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool esIrpf, bool bcalculoportotal = false)
        {
            // The same two modes are offered for proforma lines, and the per-line one is the
            // default.
            DataTable linefact = obtenerListaLineasProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);

            if (bcalculoportotal)
                return CalcularIvaIrpfEuroPorTotales(linefact, esIrpf);
            else
                return CalcularIvaIrpfEuro(linefact, esIrpf);
        }

        /// <summary>
        /// Calcula el importe en euros de IVAs o IRPFs a partir de una lista de linecontagasto.
        /// </summary>
        /// <param name="lista">La lista de líneas de gasto</param>
        /// <param name="esIrpf">Indica si el cálculo se desea hacer a partir de los IRPFs</param>
        /// <returns>Devuelve el importe en euros de los IRPFs o IVAs de la lista.</returns>
        public decimal CalcularIvaIrpfEuro(List<linecontagastos> lista, bool esIrpf)
        {
            // This builds the same column layout the DataTable overload expects, with the column
            // names chosen by esIrpf. Reusing that overload keeps the per-account rounding rule in
            // one place.
            DataTable linefact = new DataTable();
            string ctaIvaIrpfColumnName = esIrpf ? "ctairpf" : "ctaiva";
            string IvaIrpfColumnName = esIrpf ? "irpf" : "iva";

            linefact.Columns.Add(ctaIvaIrpfColumnName, typeof(String));
            linefact.Columns.Add(IvaIrpfColumnName, typeof(decimal));
            linefact.Columns.Add("salidaeuro", typeof(decimal));
            linefact.Columns.Add("dcto", typeof(decimal));
            linefact.Columns.Add("dctolinea", typeof(decimal));

            foreach (linecontagastos linea in lista)
            {
                DataRow dr = linefact.NewRow();
                dr[ctaIvaIrpfColumnName] = esIrpf ? linea.ctairpf : linea.ctaiva;
                // Missing percentages and amounts become zero, so such a line adds nothing instead
                // of failing.
                dr[IvaIrpfColumnName] = FactoriaConexionSqlServer.getNullableDecimal(Convert.ToDecimal(esIrpf ? linea.porirpf : linea.poriva)) ?? decimal.Zero;
                // The line's baseimponible fills the salidaeuro column the shared calculation
                // reads.
                dr["salidaeuro"] = FactoriaConexionSqlServer.getNullableDecimal(Convert.ToDecimal(linea.baseimponible)) ?? decimal.Zero;
                dr["dcto"] = FactoriaConexionSqlServer.getNullableDecimal(linea.dcto) ?? decimal.Zero;
                dr["dctolinea"] = FactoriaConexionSqlServer.getNullableDecimal(linea.dctolinea) ?? decimal.Zero;;
                linefact.Rows.Add(dr);
            }

            return CalcularIvaIrpfEuro(linefact, esIrpf);
        }

        /// <summary>
        /// Calcula los totales euros de iva o irpf agrupando las lineas por total, de forma que el descuento tambien se calcula agrupado
        /// </summary>
        private decimal CalcularIvaIrpfEuroPorTotales(DataTable linefact, bool esIrpf)
        {
            Dictionary<Tuple<string, string, string, decimal, decimal, decimal, decimal>, decimal> aux;

            aux = new Dictionary<Tuple<string, string, string, decimal, decimal, decimal, decimal>, decimal>();

            foreach (DataRow dr in linefact.Rows)
            {
                string ctaiva = dr["ctaiva"].ToString();
                string ctairpf = dr["ctairpf"].ToString();
                string ctaservart = dr["ctaservart"].ToString();
                decimal iva = FactoriaConexionSqlServer.getNullableDecimal(dr["iva"]) ?? decimal.Zero;
                decimal irpf = FactoriaConexionSqlServer.getNullableDecimal(dr["irpf"]) ?? decimal.Zero;
                // This overload reads every one of the columns ctaiva, ctairpf, ctaservart, iva,
                // irpf, dcto and dctolinea whatever esIrpf is, and it reads the amount from
                // totaleuro. The table must carry all of them or the indexer throws.
                decimal salidaeuro = FactoriaConexionSqlServer.getNullableDecimal(dr["totaleuro"]) ?? decimal.Zero;
                decimal dcto = FactoriaConexionSqlServer.getNullableDecimal(dr["dcto"]) ?? decimal.Zero;;
                decimal dctolinea = FactoriaConexionSqlServer.getNullableDecimal(dr["dctolinea"]) ?? decimal.Zero;;
                decimal descuentolinea = calcularDescuentoLinea(dcto, dctolinea);
                // The key holds the discount percentages as well as the accounts and rates. Lines
                // share a bucket only when the same discount applies to all of them, so their
                // amounts can be summed first and discounted once.
                var key = new Tuple<string, string, string, decimal, decimal, decimal, decimal>(ctaiva, ctairpf, ctaservart, iva, irpf, dcto, dctolinea);
                if (aux.ContainsKey(key))
                    aux[key] += salidaeuro;
                else
                    aux.Add(key, salidaeuro);
            }

            decimal total = 0;
            foreach (KeyValuePair<Tuple<string, string, string, decimal, decimal, decimal, decimal>, decimal> de in aux)
            {
                decimal baseimponible = ObtenerBaseImpPorTotales(de.Value, de.Key.Item4, de.Key.Item5, de.Key.Item6, de.Key.Item7);
                // The line discount share (Item7) comes first, from the grouped base.
                decimal baseImponibleDto = baseimponible * (de.Key.Item7 / 100m);
                // The header discount (Item6) applies only to what the line discount left. Both
                // together give the amount removed from the base. With base 200, a line discount
                // giving 20 and a header discount taking a tenth of the rest, the removed amount
                // is 20 + 18 = 38 and 162 is taxed.
                decimal baseImponibleTras = baseImponibleDto + (baseimponible - baseImponibleDto) * (de.Key.Item6 / 100m);

                // Each group is rounded on its own after the discount, so the result can differ by
                // cents from the per-line method of the other overload.
                if (esIrpf)
                    total += Modelo.Conversores.Contabilidad.redondearEuros((baseimponible - baseImponibleTras) * (de.Key.Item5 / 100m));
                else
                    total += Modelo.Conversores.Contabilidad.redondearEuros((baseimponible - baseImponibleTras) * (de.Key.Item4 / 100m));
            }

            return total;
        }

        /// <summary>
        /// Calcula el importe en euros de IVAs o IRPFs por líneas en base a una lista de información. El cálculo se realiza
        /// teniendo en cuenta el descuento de cada línea y el descuento de cabecera. La información ha de venir preparada con
        /// la siguiente estructura:
        /// 
        ///  ____________________________________________ 
        /// | ctaiva | iva | salidaeuro | dcto | dctolinea |
        /// 
        /// En caso de que se desee calcular a partir de los IRPFs, ha de venir así:
        /// 
        ///  ______________________________________________ 
        /// | ctairpf | irpf | salidaeuro | dcto | dctolinea |
        /// 
        /// </summary>
        /// <param name="linefact">La lista de información</param>
        /// <param name="esIrpf">Indica si se desea calcular los importes eurol de los IRPFs o los IVAs</param>
        private decimal CalcularIvaIrpfEuro(DataTable linefact, bool esIrpf)
        {
            string ctaIvaIrpfColumnName = esIrpf ? "ctairpf" : "ctaiva";
            string IvaIrpfColumnName = esIrpf ? "irpf" : "iva";

            Dictionary<string, decimal> aux = new Dictionary<string, decimal>();
            foreach (DataRow dr in linefact.Rows)
            {
                string ctaIvaIrpf = dr[ctaIvaIrpfColumnName].ToString();
                // Missing values read as zero. A line without a rate adds zero to its account, and
                // a line without an account is grouped under the text of the missing value.
                decimal IvaIrpf = FactoriaConexionSqlServer.getNullableDecimal(dr[IvaIrpfColumnName]) ?? decimal.Zero;
                decimal salidaeuro = FactoriaConexionSqlServer.getNullableDecimal(dr["salidaeuro"]) ?? decimal.Zero;
                decimal dcto = FactoriaConexionSqlServer.getNullableDecimal(dr["dcto"]) ?? decimal.Zero;
                decimal dctolinea = FactoriaConexionSqlServer.getNullableDecimal(dr["dctolinea"]) ?? decimal.Zero;
                decimal descuentolinea = calcularDescuentoLinea(dcto, dctolinea);
                // Each line's share is its base minus its own discount, times the rate, over
                // 100. The result is kept unrounded and summed per
                // account, so rounding happens once per account instead of once per line. Many
                // small lines then cannot pile up cent errors.
                decimal totalIvaIrpfEuro = (salidaeuro - (descuentolinea != decimal.Zero ? ((salidaeuro * descuentolinea) / 100) : decimal.Zero)) * IvaIrpf / 100;
                
                if (aux.ContainsKey(ctaIvaIrpf))
                    aux[ctaIvaIrpf] += totalIvaIrpfEuro;
                else
                    aux.Add(ctaIvaIrpf, totalIvaIrpfEuro);
            }

            decimal auxTotal = 0;
            foreach (KeyValuePair<string, decimal> de in aux)
            {
                // Rounding is applied to each account's subtotal before adding it to the total.
                // Two accounts at 0.004 each give 0.00 + 0.00, not a rounded 0.008.
                auxTotal += Modelo.Conversores.Contabilidad.redondearEuros(de.Value);
            }
            return auxTotal;
        }

        /// <summary>
        /// Función que actualiza los importes de las líneas de factura cuando se actualiza el descuento, el IVA o el IRPF desde la cabecera.
        /// Tambien se encarga de actualizar los importes de la cabecera a partir de los importes actualizados de las lineas.
        /// </summary>
        /// <param name="linefact">Tabla con las líneas de factura a actualizar.</param>
        /// <param name="factura">Cabecera de factura asociada a las líneas.</param>
        ///<param name="reasignarIva">Indica si se ha de reasignar el importe de IVA o no</param>
        ///<param name="reasignarIrpf">Indica si se ha de reasignar el importe de IRPF o no</param>
        ///<param name="reasignarDcto">Indica si se ha de reasignar el importe del descuento o no</param>
        private void auxRecalcularTotalesFacturaAlCambiarDctoIvaIrpf(string instancia, int numEmpresa, DataTable linefact, IFactura factura,
            bool reasignarIva, bool reasignarIrpf, bool reasignarDcto)
        {
            decimal auxTotalDcto = 0;
            decimal auxTotalIvaEuro = 0;
            decimal auxTotalIrpfEuro = 0;
            decimal auxTotalDctoEuro = 0;
            decimal auxTotalDctoConjunto = 0;

            foreach (DataRow dr in linefact.Rows)
            {
                DateTime fechaconcep = Convert.ToDateTime(dr["fechaconcep"]);
                int linea = Convert.ToInt32(dr["linea"]);

                ILinefact linfact = null;
                if (factura is facturas)
                {
                    facturas auxFactura = (facturas)factura;
                    linfact = facturasDao.buscarLineaFactura(instancia, numEmpresa, auxFactura.yearfact, auxFactura.inumfactura, auxFactura.codsubusu, fechaconcep, linea, auxFactura.serie);
                }
                else if (factura is proforma)
                {
                    proforma auxProforma = (proforma)factura;
                    linfact = proformasDao.buscarLineaProforma(instancia, numEmpresa, auxProforma.yearfact, auxProforma.inumfactura, auxProforma.codsubusu, fechaconcep, linea, auxProforma.tipoprof);
                }

                // Only lines of type HONORARIO are rewritten and counted in the discount sums.
                // Every other line keeps its amounts and adds nothing to the header discount.
                if (linfact.tipo == ServicioFacturacion.HONORARIO)
                {
                    // When a flag is false, the line keeps its own rate and account, but its
                    // amounts are still recomputed below.
                    if (reasignarIva)
                    {
                        linfact.porrecargo = factura.porrecargo;
                        linfact.poriva = factura.poriva;
                        linfact.Iva = factura.iva;
                        linfact.ctaiva = factura.ctaiva;
                    }
                    if (reasignarIrpf)
                    {
                        linfact.Irpf = factura.irpf;
                        linfact.ctairpf = factura.ctairpf;
                    }
                    // The header discount is copied onto every such line, whatever reasignarDcto
                    // says.
                    linfact.Dcto = factura.dcto;
                    // The discount must be set before IVA and IRPF, because both are computed on
                    // salida minus TotalDcto.
                    linfact.TotalDcto = linfact.salida.GetValueOrDefault() * linfact.DctoGeneral / 100;
                    // The euro discount is rounded per line and the currency discount is not. Line
                    // totals mix a rounded and an unrounded figure.
                    linfact.TotalDctoEuro = Modelo.Conversores.Contabilidad.redondearEuros(linfact.salidaeuro.GetValueOrDefault() * linfact.DctoGeneral / 100);
                    linfact.TotalIva = (linfact.salida.GetValueOrDefault() - linfact.TotalDcto.GetValueOrDefault()) * linfact.Iva.GetValueOrDefault() / 100;
                    linfact.TotalIrpf = (linfact.salida.GetValueOrDefault() - linfact.TotalDcto.GetValueOrDefault()) * linfact.Irpf.GetValueOrDefault() / 100;
                    linfact.TotalIvaEuro = Modelo.Conversores.Contabilidad.redondearEuros((linfact.salidaeuro.GetValueOrDefault() - linfact.TotalDctoEuro.GetValueOrDefault()) * linfact.Iva.GetValueOrDefault() / 100);
                    linfact.TotalIrpfEuro = Modelo.Conversores.Contabilidad.redondearEuros((linfact.salidaeuro.GetValueOrDefault() - linfact.TotalDctoEuro.GetValueOrDefault()) * linfact.Irpf.GetValueOrDefault() / 100);
                    // The line total is salida + IVA − IRPF − discount, with the same order of
                    // terms as the header total.
                    linfact.Total = Modelo.Conversores.Contabilidad.redondear(linfact.salida.GetValueOrDefault() + linfact.TotalIva.GetValueOrDefault() - linfact.TotalIrpf.GetValueOrDefault() - linfact.TotalDcto.GetValueOrDefault());
                    linfact.TotalEuro = Modelo.Conversores.Contabilidad.redondearEuros(linfact.salidaeuro.GetValueOrDefault() + linfact.TotalIvaEuro.GetValueOrDefault() - linfact.TotalIrpfEuro.GetValueOrDefault() - linfact.TotalDctoEuro.GetValueOrDefault());

                    // The line is saved through the DAO that matches its concrete type, and only
                    // after every amount has been recomputed.
                    if (linfact is Modelo.Entidades.linefact)
                    {
                        Modelo.Entidades.linefact auxLinefactura = (Modelo.Entidades.linefact)linfact;
                        facturasDao.actualizarLineaFactura(instancia, numEmpresa, auxLinefactura, linfact.fechaconcep);
                    }
                    else if (linfact is lineprof)
                    {
                        lineprof auxLineaprof = (lineprof)linfact;
                        proformasDao.actualizarLineaProforma(instancia, numEmpresa, auxLineaprof, linfact.fechaconcep);
                    }

                    auxTotalDcto = (auxTotalDcto + linfact.TotalDcto) ?? 0;
                    auxTotalIvaEuro += linfact.TotalIvaEuro.GetValueOrDefault();
                    auxTotalIrpfEuro += linfact.TotalIrpfEuro.GetValueOrDefault();
                    auxTotalDctoEuro += linfact.TotalDctoEuro.GetValueOrDefault();
                    // This accumulates the unrounded euro discount for the header figure at the
                    // end.
                    auxTotalDctoConjunto += linfact.salidaeuro.GetValueOrDefault() * linfact.DctoGeneral / 100;

                    // The client account is synced only when the line points to both an expediente
                    // and an account line. The account gets the header discount and the line's tax
                    // fields.
                    if (linfact.inumexpexho != null && linfact.lineacuentas != null)
                    {
                        cuencli cuenta = obtenerCuentaCliente(instancia, numEmpresa, linfact.inumexpexho.Value, linfact.fechaconcep, linfact.lineacuentas.Value);
                        // The header discount is written even when the line's IVA or IRPF were not
                        // reassigned.
                        cuenta.dcto = factura.dcto.GetValueOrDefault(); ;
                        cuenta.poriva = linfact.poriva;
                        cuenta.porrecargo = linfact.porrecargo;
                        cuenta.iva = linfact.Iva;
                        cuenta.ctaiva = linfact.ctaiva;
                        cuenta.irpf = linfact.Irpf;
                        cuenta.ctairpf = linfact.ctairpf;
                        cuentasClientesDao.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                    }
                }
            }

            factura.TotalDcto = auxTotalDcto;
            // The discount is summed unrounded across lines and rounded once. It may therefore
            // differ by a cent from auxTotalDctoEuro, which adds the per-line rounded values.
            factura.TotalDctoEuro = Modelo.Conversores.Contabilidad.redondearEuros(auxTotalDctoConjunto);
            if (factura is facturas)
            {
                facturas auxFactura = (facturas)factura;
                // The header IVA and IRPF are reloaded from the stored lines, not taken from the
                // in-memory sums. This step must run after the line updates above, or it would
                // read the old line values.
                factura.TotalIvaEuro = (decimal?)CalcularFacturaIvaIrpfEuro(instancia, numEmpresa, auxFactura.inumfactura, auxFactura.yearfact, auxFactura.codsubusu, auxFactura.serie, false);
                factura.TotalIrpfeuro = (decimal?)CalcularFacturaIvaIrpfEuro(instancia, numEmpresa, auxFactura.inumfactura, auxFactura.yearfact, auxFactura.codsubusu, auxFactura.serie, true);
            }
            else if (factura is proforma)
            {
                proforma auxProforma = (proforma)factura;
                factura.TotalIvaEuro = (decimal?)CalcularProformaIvaIrpfEuro(instancia, numEmpresa, auxProforma.inumfactura, auxProforma.yearfact, auxProforma.codsubusu, auxProforma.tipoprof, false, false);
                factura.TotalIrpfeuro = (decimal?)CalcularProformaIvaIrpfEuro(instancia, numEmpresa, auxProforma.inumfactura, auxProforma.yearfact, auxProforma.codsubusu, auxProforma.tipoprof, true, false);
            }
            // The non-euro amounts are derived from the euro totals with the fixed factor 166.386
            // rather than summed from the lines. 10.00 in euros gives 1663.86.
            factura.TotalIva = Modelo.Conversores.Contabilidad.redondear(factura.TotalIvaEuro.GetValueOrDefault() * 166.386M);
            factura.TotalIRPF = Modelo.Conversores.Contabilidad.redondear(factura.TotalIrpfeuro.GetValueOrDefault() * 166.386M);
            // Total = suplidos + derechos + IVA − IRPF − discount − provisiones, each missing
            // value counting as zero.
            factura.Total = Modelo.Conversores.Contabilidad.redondear(((factura.totalsuplidos.GetValueOrDefault() + factura.totalderechos.GetValueOrDefault() + factura.TotalIva.GetValueOrDefault() - factura.TotalIRPF.GetValueOrDefault() - factura.TotalDcto.GetValueOrDefault()) - factura.totalprovisiones.GetValueOrDefault()));
            // Same formula on the euro fields. The discount used here is the one rounded once over
            // all lines, not the sum of the per-line rounded discounts.
            factura.TotalEuro = Modelo.Conversores.Contabilidad.redondearEuros(((factura.totalsuplidoseuro.GetValueOrDefault() + factura.totalderechoseuro.GetValueOrDefault() + factura.TotalIvaEuro.GetValueOrDefault() - factura.TotalIrpfeuro.GetValueOrDefault() - factura.TotalDctoEuro.GetValueOrDefault()) - factura.totalprovisioneseuro.GetValueOrDefault()));
            if (factura is facturas)
            {
                facturas auxFactura = (facturas)factura;
                facturasDao.actualizarFactura(instancia, numEmpresa, auxFactura);
            }
            else if (factura is proforma)
            {
                proforma auxProforma = (proforma)factura;
                proformasDao.actualizarProforma(instancia, numEmpresa, auxProforma);
            }

            //Si hay descuento => Se genera una cuenta de descuento asociada a la factura
            crearCuentaDescuentoAsociadaFactura(instancia, numEmpresa, factura, auxTotalDctoEuro);
        }

        /// <summary>
        /// Función que actualiza las líneas de factura con el mismo descuento, IVA e IRPF de la factura asociada y posteriormente
        /// recalcula los importes totales de dicha factura con los nuevos importes de las líneas actualizadas.
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a las líneas</param>
        /// <param name="yearfact">Año de la factura asociada a las líneas</param>
        /// <param name="codsubusu">Subusuario asociado a las líneas</param>
        /// <param name="serie">Serie de la factura asociada a las líneas</param>
        ///<param name="reasignarIva">Indica si se ha de reasignar el importe de IVA o no</param>
        ///<param name="reasignarIrpf">Indica si se ha de reasignar el importe de IRPF o no</param>
        ///<param name="reasignarDcto">Indica si se ha de reasignar el importe del descuento o no</param>
        public void recalcularTotalesFacturaAlCambiarDctoIvaIrpf(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool reasignarIva, bool reasignarIrpf, bool reasignarDcto)
        {
            // The lines and the header are loaded separately and then handed to the shared
            // routine, which updates both.
            DataTable linefact = ObtenerListaConceptosFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            facturas factura = obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, true);

            auxRecalcularTotalesFacturaAlCambiarDctoIvaIrpf(instancia, numEmpresa, linefact, factura, reasignarIva, reasignarIrpf, reasignarDcto);
        }

        /// <summary>
        /// Función que actualiza las líneas de proforma con el mismo descuento, IVA e IRPF de la proforma asociada y posteriormente
        /// recalcula los importes totales de dicha proforma con los nuevos importes de las líneas actualizadas.
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a las líneas</param>
        /// <param name="yearfact">Año de la factura asociada a las líneas</param>
        /// <param name="codsubusu">Subusuario asociado a las líneas</param>
        /// <param name="tipoprof">Tipo de la proforma asociada a las líneas</param>
        ///<param name="reasignarIva">Indica si se ha de reasignar el importe de IVA o no</param>
        ///<param name="reasignarIrpf">Indica si se ha de reasignar el importe de IRPF o no</param>
        ///<param name="reasignarDcto">Indica si se ha de reasignar el importe del descuento o no</param>
        public void recalcularTotalesProformaAlCambiarDctoIvaIrpf(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool reasignarIva, bool reasignarIrpf, bool reasignarDcto)
        {
            // The proforma counterpart; lines are selected by tipoprof instead of serie.
            DataTable linefact = obtenerListaLineasProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            proforma factura = obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);

            auxRecalcularTotalesFacturaAlCambiarDctoIvaIrpf(instancia, numEmpresa, linefact, factura, reasignarIva, reasignarIrpf, reasignarDcto);
        }

        /// <summary>
        /// Obtener la lista de adjuntos de proformas en un rango de fechas de un cliente
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="icodcli">Identificador del cliente</param>
        /// <param name="fechaInicio">Fecha de inicio de proformas</param>
        /// <param name="fechaFin">Fecha de fin de proformas</param>
        /// <param name="soloPDF">Parámetro que indica si devolver únicamente los archivos PDF o también los documentos origen</param>
        /// <returns>Lista de adjuntos de proforma</returns>
        public List<string> obtenerAdjuntosProformaCliente(string instancia, int numEmpresa, int icodcli, DateTime? fechaInicio,
            DateTime? fechaFin, int tipoprof, bool soloPDF)
        {
            try
            {
                // The attachment origin code is derived from the proforma type, so each type lists
                // its own attachments.
                return facturasDao.obtenerAdjuntosFacturasProformasCliente(instancia, numEmpresa, icodcli, proformasDao.obtenerOrigenAdjuntoProforma(tipoprof), fechaInicio, fechaFin, soloPDF);
            }
            catch (Exception e)
            {
                // The full exception goes only to the log. The exception thrown carries just a
                // generic message and no inner exception.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                // The message includes the proforma type to tell apart failures across types.
                throw new Exception("Error al obtener por fecha los adjuntos de las proformas (tipo " + tipoprof + ") de cliente");
            }
        }

        /// <summary>
        /// Obtiene los adjuntos de una proforma
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a los adjuntos</param>
        /// <param name="yearfact">Año de la factura asociada a los adjuntos</param>
        /// <param name="codsubusu">Subusuario asociado a los adjuntos</param>
        /// <param name="tipoprof">Tipo de la proforma asociada a los adjuntos</param>
        /// <returns>Adjuntos de proforma</returns>
        public DataTable obtenerAdjuntosProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            // This overload always queries client-origin proforma attachments.
            return obtenerAdjuntosProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, true, propiedadesAdjun, estandarizarCampos);
        }

        public DataTable obtenerAdjuntosProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool origencli)
        {
            // Field properties and standardisation are left off here.
            return obtenerAdjuntosProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, origencli, false, false);
        }


        /// <summary>
        /// Obtiene los adjuntos de una proforma
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a los adjuntos</param>
        /// <param name="yearfact">Año de la factura asociada a los adjuntos</param>
        /// <param name="codsubusu">Subusuario asociado a los adjuntos</param>
        /// <param name="tipoprof">Tipo de la proforma asociada a los adjuntos</param>
        /// <param name="origencli">Parámetro que indica si la proforma es de cliente (origencli = 1) o de expediente (origencli = 0)</param>
        /// <returns>Adjuntos de proforma</returns>
        public DataTable obtenerAdjuntosProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool origencli, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // Client proformas and expediente proformas keep their attachments in different
                // places, so the DAO method depends on origencli.
                if (origencli)
                {
                    return proformasDao.obtenerAdjuntosProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, propiedadesAdjun, estandarizarCampos);
                }
                else
                {
                    return proformasDao.obtenerAdjuntosProformaExp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, propiedadesAdjun, estandarizarCampos);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los adjuntos de una proforma");
            }
        }

        /// <summary>
        /// Obtener la lista de adjuntos de facturas en un rango de fechas de un cliente
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="icodcli">Identificador del cliente</param>
        /// <param name="fechaInicio">Fecha de inicio de facturas</param>
        /// <param name="fechaFin">Fecha de fin de facturas</param>
        /// <param name="soloPDF">Indica si solo hay que coger los PDFs</param>
        /// <returns>Lista con nombres de adjuntos</returns>
        public List<string> obtenerAdjuntosFacturasCliente(string instancia, int numEmpresa, int icodcli, DateTime? fechaInicio,
            DateTime? fechaFin, bool soloPDF)
        {
            try
            {
                // The fixed origin code 6 selects invoice attachments in the shared invoice and
                // proforma query.
                return facturasDao.obtenerAdjuntosFacturasProformasCliente(instancia, numEmpresa, icodcli, 6, fechaInicio, fechaFin, soloPDF);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener por fecha los adjuntos de las facturas de cliente");
            }
        }

        /// <summary>
        /// Obtiene los adjuntos de una factura
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a los adjuntos</param>
        /// <param name="yearfact">Año de la factura asociada a los adjuntos</param>
        /// <param name="codsubusu">Subusuario asociado a los adjuntos</param>
        /// <param name="serie">Serie de la factura asociada a los adjuntos</param>
        /// <returns>Adjuntos de factura</returns>
        public DataTable obtenerAdjuntosFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int tipoprof, bool origenCli)
        {
            return obtenerAdjuntosFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, origenCli, false, false, tipoprof);
        }
        /// <summary>
        /// Obtiene los adjuntos de una factura
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a los adjuntos</param>
        /// <param name="yearfact">Año de la factura asociada a los adjuntos</param>
        /// <param name="codsubusu">Subusuario asociado a los adjuntos</param>
        /// <param name="serie">Serie de la factura asociada a los adjuntos</param>
        /// <returns>Adjuntos de factura</returns>
        public DataTable obtenerAdjuntosFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool origenCli, bool propiedadesAdjun, bool estandarizarCampos, int tipoprof = -1)
        {
            try
            {
                // Any failure in the DAO is logged and rethrown with a generic message.
                return facturasDao.obtenerAdjuntosFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los adjuntos de una factura");
            }
        }

        /// <summary>
        /// Obtiene los adjuntos de una factura incluyendo parametros adicionales
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="inumfactura">Número de la factura asociada a los adjuntos</param>
        /// <param name="yearfact">Año de la factura asociada a los adjuntos</param>
        /// <param name="codsubusu">Subusuario asociado a los adjuntos</param>
        /// <param name="serie">Serie de la factura asociada a los adjuntos</param>
        /// <param name="tipoprof">tipoprof por si ota</param>
        public DataTable obtenerAdjuntosFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int tipoprof)
        {
            // This overload always requests attachment properties but leaves field standardisation
            // off.
            return obtenerAdjuntosFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, true, true, false, tipoprof);
        }


        /// <summary>
        /// Recupera las facturas con el número de adjuntos asociados
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <returns>Devuelve información de las facturas con el número de adjuntos</returns>
        public DataTable obtenerFacturasConAdjuntos(string instancia, int numEmpresa)
        {
            try
            {
                // Each row pairs an invoice with its number of attachments.
                return facturasDao.obtenerFacturasConAdjuntos(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al recuperar número de adjuntos de facturas");
            }
        }

        /// <summary>
        /// Borrar un adjunto de una factura de cliente
        /// </summary>
        /// <param name="instancia">Instancia a la que conectarse</param>
        /// <param name="numEmpresa">Empresa de la que deseamos seleccionar la información</param>
        /// <param name="idadjun">ID del adjunto a borrar</param>
        public void borrarAdjuntosFacturaCliente(string instancia, int numEmpresa, int idadjun)
        {
            try
            {
                // The attachment is deleted by its ID alone; no invoice key is checked here.
                facturasDao.borrarAdjuntosFacturasCliente(instancia, numEmpresa, idadjun);
            }
            catch (Exception e)
            {
                // The original error is logged before a generic one replaces it, so callers only
                // learn that the deletion failed.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar el adjunto de la factura");
            }
        }

    }
}
