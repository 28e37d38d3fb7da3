/*
 * Keeps stored money totals in step with the accounting entries behind them, for clients, invoices
 * (facturas) and proformas. Client totals are adjusted one entry at a time: each entry is added,
 * or subtracted when it is being deleted, and the client is saved. Invoice and proforma line
 * totals are rebuilt from scratch instead: the accumulators are zeroed, every line whose cuencli
 * entry can be found is fed back through recalcularFacturaConLinefact, and the document is saved.
 * Collected amounts are either rebuilt from the prevcobros queries or changed by one cobro at a
 * time, and each path ends by saving the document.
 */
using Modelo.Clases;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.ProformasDao;
using Modelo.DAOs.SuplidosDao;
using Modelo.Entidades;
using Modelo.Properties;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Loads the client with buscarCliente, changes only the totals that match cuenta.stipo,
        /// recomputes the balances and saves the client with actualizarCliente. Each ext total
        /// moves by the euro amount times fcambio, so a null fcambio leaves the ext totals
        /// unchanged. For example, an added HONORARIO with fsalidaseuro 200 and fcambio 1.1 adds
        /// 200 to ftotalbaseimp and 220 to ftotalbaseimpext.
        /// </summary>
        internal void actualizarTotalesCliente(string instancia, int numEmpresa, cuencli cuenta, bool esEliminacion, bool impagado = false)
        {
            // A negative icodcli returns before any client lookup or save takes place.
            if (cuenta.icodcli < 0)
            {
                return;
            }

            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cuenta.icodcli, true);
            // Multiplying every increment by -1 lets the same formulas undo an entry when it is
            // deleted.
            int signoEliminacion = esEliminacion ? -1 : 1;

            if (cuenta.stipo == PROVISION)
            {
                // totprovisiones is accumulated without rounding, while ftotalprovisiones next to
                // it passes through redondearEuros.
                cliente.totprovisiones = (cliente.totprovisiones ?? 0) + signoEliminacion * (cuenta.fentradaseuro ?? 0);
                cliente.ftotalprovisiones = Contabilidad.redondearEuros((cliente.ftotalprovisiones ?? 0) + signoEliminacion * (cuenta.fentradaseuro ?? 0));
                cliente.ftotalprovisionesext = Contabilidad.redondearEuros((cliente.ftotalprovisionesext ?? 0) + (signoEliminacion * (cuenta.fentradaseuro ?? 0)) * (cuenta.fcambio ?? 0));
            }

            if (cuenta.stipo == GASTO)
            {
                cliente.totsuplidos = (cliente.totsuplidos ?? 0) + signoEliminacion * (cuenta.fsalidaseuro ?? 0);
                cliente.ftotalsuplidos = Contabilidad.redondearEuros((cliente.ftotalsuplidos ?? 0) + signoEliminacion * (cuenta.fsalidaseuro ?? 0));
                cliente.ftotalsuplidosext = Contabilidad.redondearEuros((cliente.ftotalsuplidosext ?? 0) + (signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.fcambio ?? 0));
            }

            if (cuenta.stipo == HONORARIO || cuenta.stipo == ANTICIPO)
            {
                cliente.ftotalbaseimp = Contabilidad.redondearEuros((cliente.ftotalbaseimp ?? 0) + signoEliminacion * (cuenta.fsalidaseuro ?? 0));
                cliente.ftotalbaseimpext = Contabilidad.redondearEuros((cliente.ftotalbaseimpext ?? 0) + (signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.fcambio ?? 0));
                if ((cuenta.dcto ?? 0) != 0)
                {
                    // The discount, IVA and IRPF increments are the euro amount times the
                    // percentage divided by 100. For example, 200 euros at 21 gives 200 * 21 / 100.
                    cliente.ftotaldcto = Contabilidad.redondearEuros((cliente.ftotaldcto ?? 0) + ((signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.dcto ?? 0)) / 100);
                    cliente.ftotaldctoext = Contabilidad.redondearEuros((cliente.ftotaldctoext ?? 0) + (((signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.fcambio ?? 0)) * (cuenta.dcto ?? 0)) / 100);
                }

                if ((cuenta.iva ?? 0) != 0)
                {
                    cliente.ftotaliva = Contabilidad.redondearEuros((cliente.ftotaliva ?? 0) + ((signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.iva ?? 0)) / 100);
                    cliente.ftotalivaext = Contabilidad.redondearEuros((cliente.ftotalivaext ?? 0) + (((signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.fcambio ?? 0)) * (cuenta.iva ?? 0)) / 100);
                }

                if ((cuenta.irpf ?? 0) != 0)
                {
                    cliente.ftotalirpf = Contabilidad.redondearEuros((cliente.ftotalirpf ?? 0) + ((signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.irpf ?? 0)) / 100);
                    cliente.ftotalirpfext = Contabilidad.redondearEuros((cliente.ftotalirpfext ?? 0) + (((signoEliminacion * (cuenta.fsalidaseuro ?? 0)) * (cuenta.fcambio ?? 0)) * (cuenta.irpf ?? 0)) / 100);
                }
            }

            // For a COBRO with impagado false, only the collected totals move. With impagado true,
            // ftotaldevolucion moves by the opposite sign and the collected totals still move by
            // the normal sign. For example, adding a 50 euro entry raises ftotalcobro by 50 and
            // lowers ftotaldevolucion by 50.
            if (cuenta.stipo == COBRO)
            {
                if (!impagado)
                {
                    cliente.ftotalcobro = Contabilidad.redondearEuros((cliente.ftotalcobro ?? 0) + signoEliminacion * (cuenta.fentradaseuro ?? 0));
                    cliente.ftotalcobroext = Contabilidad.redondearEuros((cliente.ftotalcobroext ?? 0) + (signoEliminacion * (cuenta.fentradaseuro ?? 0)) * (cuenta.fcambio ?? 0));
                }
                else
                {
                    cliente.ftotaldevolucion = Contabilidad.redondearEuros((cliente.ftotaldevolucion ?? 0) - signoEliminacion * (cuenta.fentradaseuro ?? 0));
                    cliente.ftotaldevolucionext = Contabilidad.redondearEuros((cliente.ftotaldevolucionext ?? 0) - (signoEliminacion * (cuenta.fentradaseuro ?? 0)) * (cuenta.fcambio ?? 0));

                    cliente.ftotalcobro = Contabilidad.redondearEuros((cliente.ftotalcobro ?? 0) + signoEliminacion * (cuenta.fentradaseuro ?? 0));
                    cliente.ftotalcobroext = Contabilidad.redondearEuros((cliente.ftotalcobroext ?? 0) + (signoEliminacion * (cuenta.fentradaseuro ?? 0)) * (cuenta.fcambio ?? 0));
                }

            }

            // When cue_salant is "1", ftotaleuro is shifted by the entry's net amount (entradas
            // minus salidas), and fsaldofinal keeps its stored value.
            if (EtiquetasIni.cue_salant == "1")
            {
                cliente.ftotaleuro = Contabilidad.redondearEuros((cliente.ftotaleuro ?? 0) + signoEliminacion * ((cuenta.fentradaseuro ?? 0) - (cuenta.fsalidaseuro ?? 0)));
            }
            else
            {
                // Here the balance is rebuilt from the stored totals, which were updated above.
                // Discount totals do not enter the formula. For example, provisiones 500, suplidos
                // 100, base 200, IVA 42 and IRPF 30 give 500 - 100 - 200 - 42 + 30 = 188, and
                // fsaldofinal is 188 plus ftotalcobro.
                cliente.ftotaleuro = Contabilidad.redondearEuros((cliente.ftotalprovisiones ?? 0) - (cliente.ftotalsuplidos ?? 0) - (cliente.ftotalbaseimp ?? 0) - (cliente.ftotaliva ?? 0) + (cliente.ftotalirpf ?? 0));
                cliente.fsaldofinal = (cliente.ftotaleuro ?? 0) + (cliente.ftotalcobro ?? 0);
            }

            // The ext balance is always rebuilt from the ext totals, whatever cue_salant holds.
            cliente.ftotaleuroext = Contabilidad.redondearEuros((cliente.ftotalprovisionesext ?? 0) - (cliente.ftotalsuplidosext ?? 0) - (cliente.ftotalbaseimpext ?? 0) - (cliente.ftotalivaext ?? 0) + (cliente.ftotalirpfext ?? 0));
            cliente.fsaldofinalext = (cliente.ftotaleuroext ?? 0) + (cliente.ftotalcobroext ?? 0);

            Modelo.Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
        }

        /// <summary>
        /// Zeroes every line-derived accumulator, in document currency, euros and ext, so the
        /// rebuild that follows starts from a clean total. The cobro fields are not touched here,
        /// because they are recalculated separately.
        /// </summary>
        private void ReiniciarTotalesFactura(IFactura factura)
        {
            factura.totalsuplidos = 0;
            factura.totalderechos = 0;
            factura.totalprovisiones = 0;
            factura.TotalDcto = 0;
            factura.TotalIva = 0;
            factura.TotalIRPF = 0;
            factura.Total = 0;
            factura.totalsuplidoseuro = 0;
            factura.totalderechoseuro = 0;
            factura.totalprovisioneseuro = 0;
            factura.TotalDctoEuro = 0;
            factura.TotalIvaEuro = 0;
            factura.TotalIrpfeuro = 0;
            factura.totalhonoeuro = 0;
            factura.totarticuloeuro = 0;
            factura.totalgastoeuro = 0;
            factura.TotalEuro = 0;
            factura.totanticipos = 0;
            factura.totalsuplidosext = 0;
            factura.totalderechosext = 0;
            factura.totalivaext = 0;
            factura.totalirpfext = 0;
            factura.totalprovisionesext = 0;
            factura.totalhonoext = 0;
            factura.totarticuloext = 0;
            factura.totaldctoext = 0;
            factura.totalext = 0;
            factura.totalgastoext = 0;
        }

        /// <summary>
        /// Only documents with origen "cli" are recalculated. Any IFactura that is not a facturas
        /// is cast to proforma.
        /// </summary>
        public void RecalcultarTotalesFactura(string instancia, int numEmpresa, IFactura factura)
        {
            if (factura.origen == "cli")
            {
                if (factura is facturas)
                {
                    facturas facturaCompleta = (facturas)factura;
                    RecalcultarTotalesTablaFactura(instancia, numEmpresa, facturaCompleta);
                }
                else
                {
                    proforma proformaCompleta = (proforma)factura;
                    RecalcultarTotalesTablaProforma(instancia, numEmpresa, proformaCompleta);
                }
            }
        }

        /// <summary>
        /// A null line list leaves the invoice unchanged and unsaved. An empty list zeroes the
        /// totals and saves those zeros.
        /// </summary>
        private void RecalcultarTotalesTablaFactura(string instancia, int numEmpresa, facturas factura)
        {
            System.Collections.Generic.List<linefact> lineas = obtenerLineasAsociadasAFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie);

            if (lineas != null)
            {
                ReiniciarTotalesFactura(factura);
                for (int i = 0; i < lineas.Count; i++)
                {
                    linefact lineaFactura = lineas[i];
                    // Each invoice line points to its account entry through inumexpexho,
                    // fechaconcep and lineacuentas, with 0 used when either number is null. Lines
                    // whose entry is not found add nothing to the totals.
                    cuencli cuenta = obtenerCuentaCliente(instancia, numEmpresa, lineaFactura.inumexpexho ?? 0, lineaFactura.fechaconcep, lineaFactura.lineacuentas ?? 0);

                    if (cuenta != null)
                    {
                        // The flag before the last one is true only when the line is the last in
                        // the list.
                        recalcularFacturaConLinefact(instancia, numEmpresa, factura, lineaFactura, getTipoCuenta(cuenta, false), false, i == lineas.Count - 1, false);
                    }
                }

                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
            }
        }

        /// <summary>
        /// Unlike the invoice path, a null or empty row set skips the reset and the save, so the
        /// stored totals stay as they were.
        /// </summary>
        private void RecalcultarTotalesTablaProforma(string instancia, int numEmpresa, proforma proforma)
        {
            DataTable lineas = obtenerListaLineasProforma(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof);

            if (lineas != null && lineas.Rows.Count > 0)
            {
                ReiniciarTotalesFactura(proforma);
                for (int i = 0; i < lineas.Rows.Count; i++)
                {
                    // The DataTable row supplies only fechaconcep and linea. These identify the
                    // full lineprof, which is then loaded through proformasDao.
                    DateTime fecha = Convert.ToDateTime(lineas.Rows[i]["fechaconcep"]);
                    int linea = Convert.ToInt32(lineas.Rows[i]["linea"]);
                    lineprof lineaProf = null;

                    lineaProf = proformasDao.buscarLineaProforma(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, fecha, linea, proforma.tipoprof);
                    cuencli cuenta = obtenerCuentaCliente(instancia, numEmpresa, lineaProf.inumexpexho ?? 0, lineaProf.fechaconcep, lineaProf.lineacuentas ?? 0);

                    if (cuenta != null)
                    {
                        recalcularFacturaConLinefact(instancia, numEmpresa, proforma, lineaProf, getTipoCuenta(cuenta, false), false, i == lineas.Rows.Count - 1, false);
                    }
                }

                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarProforma(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof, proforma);
            }
        }

        /// <summary>
        /// Applies the same origen "cli" filter and facturas-or-proforma split as
        /// RecalcultarTotalesFactura, but rebuilds only the collected amounts.
        /// </summary>
        public void RecalcultarImporteCobradoFactura(string instancia, int numEmpresa, IFactura factura)
        {
            if (factura.origen == "cli")
            {
                if (factura is facturas)
                {
                    facturas facturaCompleta = (facturas)factura;
                    RecalcultarImporteCobradoTablaFactura(instancia, numEmpresa, facturaCompleta);
                }
                else
                {
                    proforma proformaCompleta = (proforma)factura;
                    RecalcultarImporteCobradoTablaProforma(instancia, numEmpresa, proformaCompleta);
                }
            }
        }

        /// <summary>
        /// Rebuilds the collected and returned amounts from the prevcobros records, without using
        /// the running totals.
        /// </summary>
        private void RecalcultarImporteCobradoTablaFactura(string instancia, int numEmpresa, facturas factura)
        {
            factura.totalcobros = facturasDao.obtenerTotalCobradoFacturaDePrevcobros(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie);
            factura.totaldevolucion = Convert.ToDouble(facturasDao.obtenerTotalImpagadoFacturaDePrevcobros(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie));
            // The invoice counts as collected (1) when the rounded collected amount minus the
            // rounded returned amount reaches the rounded TotalEuro. For example, 100 collected,
            // 20 returned and a total of 80 give 80 >= 80, so 1.
            factura.fracobrada = Contabilidad.redondearEuros(factura.totalcobros ?? 0) - Contabilidad.redondearEuros(factura.totaldevolucion ?? 0) >= Contabilidad.redondearEuros(factura.TotalEuro ?? 0) ? (short)1 : (short)0;
            factura.fechacobro = Modelo.Factorias.Servicios.ServicioCobros.obtenerFechaUltimoCobroFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, -1);

            Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
        }

        /// <summary>
        /// A proforma only tracks the amount paid on account and the last collection date, so it
        /// has no collected flag to derive.
        /// </summary>
        private void RecalcultarImporteCobradoTablaProforma(string instancia, int numEmpresa, proforma proforma)
        {
            proforma.totacuenta = facturasDao.obtenerTotACuentaProformaDePrevcobros(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);

            proforma.fechacobro = Modelo.Factorias.Servicios.ServicioCobros.obtenerFechaUltimoCobroProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof, -1);

            Modelo.Factorias.Servicios.ServicioFacturacion.actualizarProforma(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof, proforma);
        }

        /// <summary>
        /// Loads the invoice by its key (year, number, codsubusu, serie) and delegates to the
        /// overload that takes the entity.
        /// </summary>
        public void actualizarTotalesCobroFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, fracobro cobro, bool esEliminacion)
        {
            facturas factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, true);
            actualizarTotalesCobroFactura(instancia, numEmpresa, factura, cobro, esEliminacion);
        }

        /// <summary>
        /// Adjusts totalcobros by one cobro and re-derives fracobrada. totaldevolucion and
        /// TotalEuro are read as stored, so they must already be current when this is called.
        /// </summary>
        public void actualizarTotalesCobroFactura(string instancia, int numEmpresa, facturas factura, fracobro cobro, bool esEliminacion)
        {
            int signoEliminacion = esEliminacion ? -1 : 1;
            factura.totalcobros = (factura.totalcobros ?? 0) + signoEliminacion * (cobro.importecobro ?? 0);
            factura.fracobrada = Contabilidad.redondearEuros(factura.totalcobros ?? 0) - Contabilidad.redondearEuros(factura.totaldevolucion ?? 0) >= Contabilidad.redondearEuros(factura.TotalEuro ?? 0) ? (short)1 : (short)0;

            // A deletion clears the date, document and notes instead of restoring those of an
            // earlier cobro. Adding a cobro copies its values over whatever was stored.
            if (esEliminacion)
            {
                factura.fechacobro = null;
                factura.documento = null;
                factura.observaciones = null;
            }
            else
            {
                factura.fechacobro = cobro.fecha;
                factura.documento = cobro.documento;
                factura.observaciones = cobro.observaciones;
            }

            Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
        }

        /// <summary>
        /// Loads the invoice by its key and passes it, together with importe and esEliminacion, to
        /// the overload that takes the entity.
        /// </summary>
        public void actualizarTotalesDevolucionFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, double? importe, bool esEliminacion)
        {
            facturas factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, true);
            actualizarTotalesDevolucionFactura(instancia, numEmpresa, factura, importe, esEliminacion);
        }
    }
}
