/*
 * Undoes the billing marks that tie records to an invoice or proforma in SQL Server. It deletes
 * account entries, clears invoiced flags and invoice keys on several tables, and subtracts
 * provision and outlay amounts from client and case totals. It also removes or detaches payment
 * forecasts (prevcobros) linked to the invoice. Each method puts its arguments into a list of
 * named Parametro values, gets the company connection from instancia and numEmpresa, and runs a
 * statement through FactoriaConexionSqlServer. The two forecast methods also call ServicioRecibos,
 * ServicioCobros, ServicioMovimientosStock and CobrosDAO for dependent rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Deletes the cuencli entries of one client, line and date that carry the given invoice
        /// key. The clasecuenta=0 filter leaves entries of any other class with the same key in
        /// place.
        /// </summary>
        public void eliminarCuentaCobroPeriódico(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int icodcli, int lineacuentas, DateTime fecha)
        {
            // Every condition is an equality, so with default ANSI null handling a null serie or
            // fecha matches no row and nothing is deleted.
            string consulta = "delete from cuencli where icodcli=@icodcli and linea=@linea and dfecha=@fecha and inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and clasecuenta=0";
            // Parameters are added in a different order from the placeholders in the query, so
            // each name must equal its @ placeholder without the @.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", lineacuentas));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));

            // The connection is resolved for each call from the instance and company number, and
            // the statement runs as a single write.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Detaches igucalen rows of a client from an invoice. It nulls the invoice number, year
        /// and serie and sets facturado to 0. codsubusu is only a filter and is not cleared.
        /// </summary>
        public void quitarMarcaFacturadoIgucalen(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int icodcli)
        {
            // The update nulls the very columns it filters on, so a second call with the same key
            // finds no rows and changes nothing.
            string consulta = "update igucalen set inumfactura=null,yearfact=null,facturado=0,serie=null  where icodcli=@icodcli and inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Clears every billing column of the segexp rows of one case (inumexp, iyear) billed under
        /// the given invoice. Unlike igucalen, facturado is set to null rather than 0.
        /// </summary>
        public void quitarMarcaFacturadoSegExp(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int inumexp, int iyear)
        {
            // The parameters inumfactura and codsubusu are compared with the columns numfactura
            // and subusufact. like 'O' has no wildcard, so only rows whose origenfact is 'O' are
            // reset.
            string consulta = " update segexp set facturado=null,fechacuentas=null,origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null  where inumexp=@inumexp and iyear=@iyear and numfactura=@inumfactura and yearfact=@yearfact and subusufact=@codsubusu and serie=@serie  and origenfact like 'O' ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Subtracts the given amounts from the client's running totals. A negative argument raises
        /// the total, and nothing stops a total from going below zero. A null column stays null
        /// because null minus a value is null in SQL.
        /// </summary>
        public void actualizarTotprovisionesTotSuplidosEnClientes(string instancia, int numEmpresa,
                int icodcli, decimal fTotProEuroCLI, decimal fTotSupEuroCLI)
        {
            // Example: with totprovisiones 300 and fTotProEuroCLI 120, the row ends at 180.
            string consulta = "update clientes set totprovisiones=totprovisiones-@fTotProEuroCLI, totsuplidos=totsuplidos-@fTotSupEuroCLI where icodcli=@icodcli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "fTotProEuroCLI", fTotProEuroCLI));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "fTotSupEuroCLI", fTotSupEuroCLI));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Applies the same subtraction to the case identified by inumexp and iyear. The same rules
        /// on sign and null columns apply.
        /// </summary>
        public void actualizarTotprovisionesTotSuplidosEnExpediente(string instancia, int numEmpresa,
                int inumexp, int iyear, decimal fTotProEuroEXP, decimal fTotSupEuroEXP)
        {
            string consulta = "update expedien set totprovisiones=totprovisiones-@fTotProEuroEXP, totsuplidos=totsuplidos-@fTotSupEuroEXP where inumexp=@inumexp AND iyear=@iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "fTotProEuroEXP", fTotProEuroEXP));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "fTotSupEuroEXP", fTotSupEuroEXP));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        public void quitarMarcaFacturadoProforma(string instancia, int numEmpresa, int inumprof, int yearprof, int codsubusu, int tipoprof)
        {
            string consulta = "update proforma set facturada=null where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and tipoprof=@tipoprof";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearprof));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumprof));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "tipoprof", tipoprof));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Works in two phases. First it selects the invoice's forecasts (factura=1) that are
        /// neither collected nor unpaid and appear in no linereme row, and clears their dependent
        /// data through services. Then it deletes those forecasts when no recibos row refers to
        /// them.
        /// </summary>
        public void BajaPrevCobroFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string consulta = "select id,inumexp,origen from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu" +
                "  and serie=@serie and factura=1 and (cobrado is null or cobrado=0) and (impagado is null or impagado=0) " +
                " and ((select count(*) from linereme where linereme.idprevcobros=prevcobros.id)=0) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            // The select and the later delete share the same four parameters and the same
            // collected, unpaid and linereme conditions, so they target the same set of forecasts.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // The delete below skips any forecast that still has a recibos row, so the service
            // calls in this loop must run first for these forecasts to be removed.
            foreach (DataRow dr in dt.Rows)
            {

                // A null id or inumexp becomes 0 and is passed to the services unchanged.
                int id = Factorias.FactoriaConexionSqlServer.getNullableInt(dr["id"]) ?? 0;
                int inumexp = Factorias.FactoriaConexionSqlServer.getNullableInt(dr["inumexp"]) ?? 0;
                Modelo.Factorias.Servicios.ServicioRecibos.eliminarReciboDePrevision(instancia, numEmpresa, id);
                Modelo.Factorias.Servicios.ServicioCobros.eliminaractuacionhistorial(instancia, numEmpresa, id);
                // The history is cleared for the forecast before the update call, which also
                // receives the case number. The calls run in this order for each row.
                Modelo.Factorias.Servicios.ServicioCobros.actualizaractuacionhistorial(instancia, numEmpresa, id, inumexp);
                Modelo.Factorias.Servicios.ServicioCobros.quitarRelacionCobroParcial(instancia, numEmpresa, id);
            }
            // The same parametros list is reused, so its four names must match the placeholders of
            // this delete as well.
            consulta = "delete from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu " +
              " and serie=@serie and factura=1 and not exists (select 1 from recibos where idprevcobros = id) and (cobrado is null or cobrado=0) and (impagado is null or impagado=0) " +
              " and ((select count(*) from linereme where linereme.idprevcobros=prevcobros.id)=0) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Detaches from an invoice (tipoprof null, factura=1, filtered by serie) or from a
        /// proforma (tipoprof set, factura=2, filtered by tipoprof) every linked forecast that has
        /// no receipt and is neither collected nor unpaid. It then rewrites each forecast's lines
        /// to match and saves the header with a recomputed total.
        /// </summary>
        public void RecuperarPrevCobroFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int? tipoprof)
        {
            DataTable dt;
            if (tipoprof == null)
            {
                string consulta = "select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu" +
                "  and serie=@serie and factura=1 and not exists (select 1 from recibos where idprevcobros = id) and (cobrado is null or cobrado=0) and (impagado is null or impagado=0)";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
                parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
                dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }
            else
            {
                // For proformas, inumfactura and yearfact hold the proforma number and year, and
                // serie plays no part in the match.
                string consulta = "select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu" +
                         "  and tipoprof=@tipoprof and factura=2 and not exists (select 1 from recibos where idprevcobros = id) and (cobrado is null or cobrado=0) and (impagado is null or impagado=0)";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "tipoprof", tipoprof));
                dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }
            foreach (DataRow dr in dt.Rows)
            {
                decimal total = 0;
                // Convert.ToInt32 throws on a null id, unlike the getNullableInt fallback used in
                // BajaPrevCobroFactura.
                int iId = Convert.ToInt32(dr["id"]);

                // The full header entity is loaded by id because several of its fields are changed
                // and written back below.
                Modelo.Entidades.prevcobros cabecera = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, iId, true);
                List<Modelo.Entidades.lineprevcobros> listaLineas = null;

                if (tipoprof == null)
                {
                    short? bproform = cabecera.bproformarel;
                    // The nullable comparison is false for null, so only a value of exactly 1
                    // takes this branch. The header's stored proforma key is moved into its main
                    // key fields with factura 2, and the proforma key fields are then cleared.
                    // Missing proforma values become 0, for example a null yearproformarel gives
                    // yearfact 0.
                    if ((bproform == null ? null : (int?)bproform) == 1)
                    {
                        cabecera.yearfact = cabecera.yearproformarel ?? 0;
                        cabecera.inumfactura = cabecera.inumproformarel ?? 0;
                        cabecera.subusufact = cabecera.codsubusuproformarel ?? 0;
                        cabecera.factura = 2;
                        cabecera.tipoprof = cabecera.tipoproformarel ?? 0;
                        cabecera.serie = null;
                        cabecera.bproformarel = null;
                        cabecera.yearproformarel = null;
                        cabecera.inumproformarel = null;
                        cabecera.codsubusuproformarel = null;
                        cabecera.tipoproformarel = null;
                    }
                    else
                    {
                        // With no related proforma, the forecast is fully detached: its invoice
                        // key and tipoprof are nulled and factura is set to 0.
                        cabecera.yearfact = null;
                        cabecera.inumfactura = null;
                        cabecera.subusufact = null;
                        cabecera.serie = null;
                        cabecera.factura = 0;
                        cabecera.tipoprof = null;
                    }
                }
                else
                {
                    // Proforma forecasts are always detached in this way and never relinked.
                    cabecera.yearfact = null;
                    cabecera.inumfactura = null;
                    cabecera.subusufact = null;
                    cabecera.serie = null;
                    cabecera.factura = 0;
                    cabecera.tipoprof = null;
                }

                // This table is used only to test whether lines exist. The entity list is then
                // loaded by cabecera.id, which is the same id that was read.
                DataTable dtlp = Modelo.Factorias.Servicios.ServicioCobros.obtenerLineasPrevisionCobro(instancia, numEmpresa, iId);
                if (dtlp.Rows.Count > 0)
                {
                    listaLineas = Modelo.Factorias.Servicios.ServicioCobros.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, cabecera.id);
                    // Each line takes the header's new key, so lines and header stay consistent.
                    // The line is saved, and its total is added to the header total, with a null
                    // total counted as 0.
                    foreach (Modelo.Entidades.lineprevcobros l in listaLineas)
                    {
                        total = total + (l.total ?? 0);
                        l.inumfactura = cabecera.inumfactura;
                        l.factura = cabecera.factura;
                        l.yearfact = cabecera.yearfact;
                        l.serie = cabecera.serie;
                        Modelo.Factorias.FactoriaDAOs.CobrosDAO.actualizarLineaPrevisionCobro(instancia, numEmpresa, l);
                        short? bhonoarticulo = l.bhonoarticulo;
                        // Both flags must equal 1, and a null flag counts as not set. Only such
                        // lines create a stock movement, and a header with no case passes -1 as
                        // the case number.
                        if ((bhonoarticulo == null ? null : (int?)bhonoarticulo) == 1 && (l.bmovstock == null ? null : (int?)l.bmovstock) == 1)
                            Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeLineCobro(instancia, numEmpresa, l, l.id, cabecera.inumexp ?? -1);
                    }
                }
                else
                {
                    // When the forecast has no lines, one HONORARIO line is built from the header
                    // so that the forecast still has a breakdown after being detached. The line
                    // carries the header's accounts, case and new key.
                    Modelo.Entidades.lineprevcobros linea = new Modelo.Entidades.lineprevcobros();
                    linea.idprevcobros = iId;
                    linea.fecha = cabecera.fecha;
                    linea.codsubusu = cabecera.codsubusu ?? 0;
                    linea.ctaingreso = cabecera.ctaingreso;
                    linea.concepto = cabecera.concepto;
                    linea.ctaiva = cabecera.ctaiva;
                    linea.ctairpf = cabecera.ctairpf;
                    linea.tipo = "HONORARIO";
                    linea.origen = cabecera.origen;
                    linea.inumexp = cabecera.inumexp;
                    linea.iyear = cabecera.iyear;
                    decimal totalprev = cabecera.total ?? 0;
                    // The surcharge rate is added to the VAT rate, so both are removed from the
                    // total together when the base is computed.
                    decimal pporiva = (cabecera.poriva ?? 0) + (cabecera.porrecargo ?? 0);
                    decimal ppirpf = (cabecera.porirpf ?? 0);
                    decimal baseimpprev = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(totalprev, pporiva, ppirpf, 0, 0);
                    // The tax amounts are rounded from the first base. Example: with a base of
                    // 100, poriva 21, porrecargo 5.2 and porirpf 15, ivaprev is
                    // redondearEuros(26.2) and irpfprev is redondearEuros(15).
                    decimal ivaprev = Modelo.Conversores.Contabilidad.redondearEuros(
                        baseimpprev * (((cabecera.poriva ?? 0) + (cabecera.porrecargo ?? 0)) / 100));
                    decimal irpfprev = Modelo.Conversores.Contabilidad.redondearEuros(
                        baseimpprev * ((cabecera.porirpf ?? 0) / 100));
                    // The line base comes from adjusting the header total against the rounded tax
                    // amounts, not from the first base, so base, VAT and IRPF are worked out
                    // together from the same total.
                    decimal baseimplinea = Modelo.Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(
                        (cabecera.total ?? 0), ivaprev, irpfprev, 0);
                    // With one unit, the unit price is set equal to the line base.
                    linea.unidades = 1;
                    linea.porrecargo = cabecera.porrecargo;
                    linea.poriva = cabecera.poriva;
                    linea.porirpf = cabecera.porirpf;
                    linea.iva = ivaprev;
                    linea.irpf = irpfprev;
                    linea.total = cabecera.total;
                    linea.baseimp = baseimplinea;
                    linea.fpreciounitario = baseimplinea;
                    linea.factura = cabecera.factura;
                    linea.yearfact = cabecera.yearfact;
                    linea.inumfactura = cabecera.inumfactura;
                    linea.serie = cabecera.serie;
                    Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, linea);
                    // In this branch the header total is kept as it was, because the new line
                    // carries the same total.
                    total = cabecera.total ?? 0;
                }
                // With lines present, the header total is replaced by the sum of the line totals.
                // Example: lines of 50 and null give 50, whatever the header held before.
                cabecera.total = total;
                Modelo.Factorias.FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(instancia, numEmpresa, cabecera);
            }
        }
        /// <summary>
        /// Runs a read query supplied by the caller with the four invoice key parameters. The
        /// query's placeholders must use the names yearfact, inumfactura, codsubusu and serie.
        /// </summary>
        private DataTable ejecutarConsultaFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, string consulta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Builds one parameter for each factagru field, named exactly as the field with its case
        /// preserved (for example Iva and TotalEuro). A statement that uses this list must use the
        /// same placeholder names. agrupacion is bound as Int16 and the amounts as Decimal.
        /// </summary>
        private List<Parametro> crearParametrosFactagru(Modelo.Entidades.factagru factagru)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", factagru.yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", factagru.inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", factagru.codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.Int16, "agrupacion", factagru.agrupacion));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", factagru.serie));
            parametros.Add(new Parametro(System.Data.DbType.String, "tipo", factagru.tipo));
            parametros.Add(new Parametro(System.Data.DbType.String, "descripcion", factagru.descripcion));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "entrada", factagru.entrada));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "salida", factagru.salida));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "entradaeuro", factagru.entradaeuro));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "salidaeuro", factagru.salidaeuro));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "Iva", factagru.Iva));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "Irpf", factagru.Irpf));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "Dcto", factagru.Dcto));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalIva", factagru.TotalIva));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalIvaEuro", factagru.TotalIvaEuro));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalIrpf", factagru.TotalIrpf));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalIrpfEuro", factagru.TotalIrpfEuro));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalDcto", factagru.TotalDcto));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalDctoEuro", factagru.TotalDctoEuro));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "TotalEuro", factagru.TotalEuro));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "Total", factagru.Total));
            parametros.Add(new Parametro(System.Data.DbType.String, "Origen", factagru.Origen));
            parametros.Add(new Parametro(System.Data.DbType.Decimal, "dctolinea", factagru.dctolinea));
            return parametros;
        }
    }
}
