/*
 * Keeps invoice data consistent in the company's SQL Server database. It renames an invoice's
 * four-part key (year, number, subuser code, series) in every table that references it, builds
 * filtered invoice listings, and deletes an invoice row. Each method gets its connection string
 * from Configuracion.ObtenerConfiguracion.getConexionEmpresa for the given instance and company.
 * Each passes its SQL and a list of Parametro to FactoriaConexionSqlServer. The three public
 * listing methods each build a WHERE fragment and its parameters, then hand them to
 * AuxObtenerListaFacturas, which assembles one SELECT whose optional columns and joins depend on
 * boolean flags.
 */
using Modelo.DAOs.Factorias;
using Modelo.DAOs.FacturasDao;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Moves every reference to an invoice from its old key (the old_ arguments) to the key now
        /// held in factura. It does this with one UPDATE per related table, each matching on the
        /// old four values and writing the new ones. It does not update the invoice's own row in
        /// facturas; it only changes the credit-note references other invoices hold to it. If old
        /// and new keys are equal, the statements rewrite the same values.
        /// </summary>
        public void actualizarTablasRelacionadasFactura(string instancia,int numEmpresa, int old_inumfactura,
        int old_yearfact, int old_codsubusu, string old_serie,
        facturas factura)
        {
            string db = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            // One shared parameter list serves almost every statement: new key values under plain
            // names, old key values under old-prefixed names, plus the text fragments for concept
            // rewriting.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", factura.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", factura.codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", factura.serie));

            parametros.Add(new Parametro(DbType.Int32, "oldyearfact", old_yearfact));
            parametros.Add(new Parametro(DbType.Int32, "oldinumfactura", old_inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "oldcodsubusu", old_codsubusu));
            parametros.Add(new Parametro(DbType.String, "oldserie", old_serie));

            // The concept fragments carry their slashes so that each REPLACE touches only the
            // matching piece of a text like number/series/year. For example, old number 12 and new
            // number 15 turn "12/" into "15/", and old series A and new series B turn "/A/" into
            // "/B/". The year is matched only as "/" followed by the year.
            var conceptoNumfactOld = String.Format("{0}/", old_inumfactura);
            var conceptoNumfact = String.Format("{0}/", factura.inumfactura);
            var conceptoSerieOld = String.Format("/{0}/", old_serie);
            var conceptoSerie = String.Format("/{0}/", factura.serie);
            var conceptoYearOld = String.Format("/{0}", old_yearfact);
            var conceptoYear = String.Format("/{0}", factura.yearfact);

            parametros.Add(new Parametro(DbType.String, "conceptoNumfactOld", conceptoNumfactOld));
            parametros.Add(new Parametro(DbType.String, "conceptoNumfact", conceptoNumfact));
            parametros.Add(new Parametro(DbType.String, "conceptoSerieOld", conceptoSerieOld));
            parametros.Add(new Parametro(DbType.String, "conceptoSerie", conceptoSerie));
            parametros.Add(new Parametro(DbType.String, "conceptoYearOld", conceptoYearOld));
            parametros.Add(new Parametro(DbType.String, "conceptoYear", conceptoYear));


            //Actualizar las lineas de la factura
            var instruLineFact = "Update linefact set codsubusu=@codsubusu,yearfact=@yearfact,inumfactura=@inumfactura,serie=@serie " +
                "where codsubusu=@oldcodsubusu and yearfact=@oldyearfact and inumfactura=@oldinumfactura and serie=@oldserie";
            // Invoice lines are matched on the full old key, so lines of other invoices that share
            // only some of the four values are untouched.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruLineFact, parametros);
           
            
            //Actualizar los cobros
            var instruCobros = "update fracobro set inumfactura=@inumfactura, yearfact=@yearfact, codsubusu=@codsubusu, serie=@serie, " +
                "concepto=replace(replace(replace(concepto, @conceptoNumfactOld, @conceptoNumfact), @conceptoSerieOld, @conceptoSerie), @conceptoYearOld, @conceptoYear) " +
                " where inumfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu and serie=@oldserie";
            // Besides the key columns, the collection rows get their concepto text rewritten. The
            // nested REPLACE calls are applied in order: number first, then series, then year.
            // Every occurrence of each fragment anywhere in the text is changed.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruCobros, parametros);
            
            //Actualizar las devoluciones
            var instruDevoluciones = "update fradevol set inumfactura=@inumfactura, yearfact=@yearfact, codsubusu=@codsubusu, serie=@serie, " +
                "concepto=replace(replace(replace(concepto, @conceptoNumfactOld, @conceptoNumfact), @conceptoSerieOld, @conceptoSerie), @conceptoYearOld, @conceptoYear) " +
                " where inumfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu and serie=@oldserie ";
            // Refunds get the same key move and concepto rewrite as collections.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruDevoluciones, parametros);


            // Invoices whose origen is exactly "cli" have their dependent rows in the client
            // tables. Any other origen value, including null, takes the else branch and the
            // case-file tables.
            if (factura.origen == "cli")
            {
                //Actualizar las el buffer del expediente
                var instruBuffer = "update cuencli set codsubusu=@codsubusu,yearfact=@yearfact,inumfactura=@inumfactura,serie=@serie where " +
                    "inumfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu  and serie=@oldserie ";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruBuffer, parametros);


                // Only follow-up rows already marked as invoiced (facturado greater than zero,
                // with null treated as 0) are moved. Uninvoiced rows keep whatever invoice columns
                // they hold.
                var instruActLineasReme = "UPDATE segcli SET numfactura=@inumfactura,yearfact=@yearfact,serie=@serie,subusufact=@codsubusu " +
                    "where isnull(facturado,0)>0 and subusufact=@oldcodsubusu and yearfact=@oldyearfact and numfactura=@oldinumfactura and serie=@oldserie";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActLineasReme, parametros);


                var instruReferenciasDocs =
                    " Update cliadjun set codsubusuor=@codsubusu,yearfactor=@yearfact,numfacturaor=@inumfactura,serieor=@serie " +
                    " WHERE icodcli=@icodcli and origen=6 and numfacturaor=@oldinumfactura and yearfactor=@oldyearfact  and codsubusuor=@oldcodsubusu  and serieor=@oldserie ";
                // The extra icodcli parameter goes into a copy, so the shared list sent to later
                // statements keeps only the key and concept parameters.
                List<Parametro> parametros2 = new List<Parametro>(parametros);
                // For client invoices, inumexp holds the client code; the listing join compares
                // fac.inumexp with clientes.icodcli. A null value becomes 0.
                parametros2.Add(new Parametro(DbType.Int32, "icodcli", factura.inumexp ?? 0));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruReferenciasDocs, parametros2);

                //Bugzilla 3965
                var instruActOportunidad = "update oporcli set inumfact=@inumfactura, yearfact=@yearfact, codsubusu=@codsubusu, serie=@serie where inumfact=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu and serie=@oldserie";
                // Opportunities use inumfact rather than inumfactura as their number column.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActOportunidad, parametros);
            }
            else
            {
                //Actualizar las el buffer del expediente
                var instruBuffer = "update cuenexpe set codsubusu=@codsubusu,yearfact=@yearfact,inumfactura=@inumfactura,serie=@serie where " +
                    "inumfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu  and serie=@oldserie ";
                // Case-file invoices keep their account buffer in cuenexpe instead of cuencli,
                // with the same key columns.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruBuffer, parametros);


                // As in the client branch, only rows with facturado greater than zero follow the
                // invoice to its new key.
                var instruActLineasReme = "UPDATE segexp SET numfactura=@inumfactura,yearfact=@yearfact,serie=@serie,subusufact=@codsubusu " +
                    "where isnull(facturado,0)>0 and subusufact=@oldcodsubusu and yearfact=@oldyearfact and numfactura=@oldinumfactura and serie=@oldserie";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActLineasReme, parametros);


                var instruReferenciasDocs =
                    " Update expadjun set codsubusuor=@codsubusu,yearfactor=@yearfact,numfacturaor=@inumfactura,serieor=@serie " +
                " WHERE INumExp=@inumexp AND IYear=@iyear and origen=6 and numfacturaor=@oldinumfactura and yearfactor=@oldyearfact and " +
                " codsubusuor=@oldcodsubusu  and serieor=@oldserie ";
                // Case-file attachments are keyed by number and year, so both are added to a copy
                // of the shared list. A null in either becomes 0.
                List<Parametro> parametros2 = new List<Parametro>(parametros);
                parametros2.Add(new Parametro(DbType.Int32, "inumexp", factura.inumexp ?? 0));
                parametros2.Add(new Parametro(DbType.Int32, "iyear", factura.iyear ?? 0));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruReferenciasDocs, parametros2);
            }



            // Receipts name the number column numfactura, but it receives the same new invoice
            // number.
            var instruActRecibos = "Update recibos set codsubusu=@codsubusu,yearfact=@yearfact,numfactura=@inumfactura,serie=@serie " +
                " where codsubusu=@oldcodsubusu and yearfact=@oldyearfact and numfactura=@oldinumfactura and serie=@oldserie";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActRecibos, parametros);


            //Quitarselo a los albaranes
            var instruActAlbARemesa = " update linereme  set factura=@inumfactura, yearfact=@yearfact, codsubusu=@codsubusu, serie=@serie " +
                " where factura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu and serie=@oldserie ";
            // Remittance lines store the invoice number in a column named factura.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActAlbARemesa, parametros);



                        var instruActFacAgru = "Update factagru SET codsubusu=@codsubusu,yearfact=@yearfact,inumfactura=@inumfactura,serie=@serie " +
            "where codsubusu=@oldcodsubusu and yearfact=@oldyearfact and inumfactura=@oldinumfactura and serie=@oldserie ";
                        // Grouped-invoice rows are moved on the full old key, in the same way as
                        // invoice lines.
                        FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActFacAgru, parametros);

            var instruAcIGualas = "update igucalen set inumfactura=@inumfactura, yearfact=@yearfact, codsubusu=@codsubusu, serie=@serie " +
                " where inumfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu and serie=@oldserie ";
            // Retainer calendar entries pointing at the old key are moved to the new one.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruAcIGualas, parametros);

            //Actualizar Prevcobros
            var instruActPrevcobros = "Update prevcobros SET SubUsuFact=@codsubusu,codsubusu=@codsubusu,yearfact=@yearfact,inumfactura=@inumfactura,serie=@serie, " +
            "concepto=replace(replace(replace(concepto, @conceptoNumfactOld, @conceptoNumfact), @conceptoSerieOld, @conceptoSerie), @conceptoYearOld, @conceptoYear) " +
                "where SubUsuFact=@oldcodsubusu and YearFact=@oldyearfact and iNumfactura=@oldinumfactura and serie=@oldserie and factura=1 ";
            // Planned collections are matched on SubUsuFact rather than codsubusu and only where
            // factura=1. The statement writes the new subuser code to both SubUsuFact and
            // codsubusu. It also gets the same concepto rewrite as collections and refunds.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruActPrevcobros, parametros);


            var instruLineasPrevcobros = "update lineprevcobros set inumfactura=@inumfactura, yearfact=@yearfact, subusufact=@codsubusu, serie=@serie " +
                "where inumfactura=@oldinumfactura and yearfact=@oldyearfact and subusufact=@oldcodsubusu and serie=@oldserie and isnull(factura,0)=1";
            // Planned-collection lines are moved only when their factura flag is 1; a null flag
            // counts as 0 and is skipped.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruLineasPrevcobros, parametros);

            var instruKits =  "Update kitsfabric " +
                "set subusufact=@codsubusu, yearfact=@yearfact, inumfactura=@inumfactura, serie=@serie " +
                "where isnull(factura,0)=1 and subusufact=@oldcodsubusu and yearfact=@oldyearfact and inumfactura=@oldinumfactura and serie=@oldserie";
            // Only kit rows flagged as invoiced (factura=1, null treated as 0) are moved.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruKits, parametros);


            //Movimientos de stock
            var instruMovStock = "update movstock set codsubusufact=@codsubusu,numfactura=@inumfactura,yearfact=@yearfact,serie=@serie " +
            " where orfactprof=1 and numfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusufact=@oldcodsubusu and serie=@oldserie";
            // Only stock movements with orfactprof=1 are moved; other movements that happen to
            // hold the same key values stay as they are.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruMovStock, parametros);


            //Actualizar la proformas
            var instruProformas =
            "update proforma " +
            " set inumfacturada=@inumfactura, yearfacturada=@yearfact, codsubusufacturada=@codsubusu, seriefacturada=@serie " +
            " where isnull(facturada,0)=1 and tipofactfacturada=0 " +
            " and inumfacturada=@oldinumfactura and yearfacturada=@oldyearfact " +
            " and codsubusufacturada=@oldcodsubusu and seriefacturada=@oldserie";
            // Only proformas marked as invoiced with tipofactfacturada=0 have their invoiced-as
            // columns moved to the new key.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruProformas, parametros);

            var instruLProformas =
            "update lineprof " +
            " set inumfacturada=@inumfactura, yearfacturada=@yearfact, codsubusufacturada=@codsubusu, seriefacturada=@serie " +
            " where isnull(facturada,0)=1 and tipofactfacturada=0 " +
            " and inumfacturada=@oldinumfactura and yearfacturada=@oldyearfact " +
            " and codsubusufacturada=@oldcodsubusu and seriefacturada=@oldserie ";
            // Proforma lines follow the same rule as their header: invoiced with
            // tipofactfacturada=0.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruLProformas, parametros);


            var instruFacturasAbonadas =
            "update facturas " +
            " set inumfactabonada=@inumfactura, yearfactabonada=@yearfact, codsubusuabonada=@codsubusu, serieabonada=@serie " +
            " where inumfactabonada=@oldinumfactura and yearfactabonada=@oldyearfact " +
            " and codsubusuabonada=@oldcodsubusu  and serieabonada=@oldserie ";
            // Other invoices that name this one as the invoice they credit have that reference
            // moved, so credit notes keep pointing at the renamed invoice.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruFacturasAbonadas, parametros);
            
            var instruPeticiones =
             "update peticioncli " +
             " set inumfactura=@inumfactura, yearfact=@yearfact, subusufact=@codsubusu, serie=@serie " +
             " where inumfactura=@oldinumfactura and yearfact=@oldyearfact and subusufact=@oldcodsubusu and serie=@oldserie ";
             // Client requests hold two independent invoice references. This statement moves the
             // plain set of columns.
             FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruPeticiones, parametros);

             var instruPeticiones2 =
             "update peticioncli " +
             " set inumfacturatit=@inumfactura, yearfacttit=@yearfact, subusufacttit=@codsubusu, serietit=@serie " +
             " where inumfacturatit=@oldinumfactura and yearfacttit=@oldyearfact and subusufacttit=@oldcodsubusu and serietit=@oldserie ";
             // This statement moves the second reference, the columns ending in tit. A row can
             // match either statement, or both.
             FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruPeticiones2, parametros);

            // Bug 11585
            if (factura.origen == "cli")
            {
                // Only client-origin invoices update insurer control rows. Besides the key, this
                // statement also copies factura.fecha into dfechafact, so the row's invoice date
                // follows the invoice.
                var instruControlMutua =
                 " update controlmutua " +
                 " set inumfactura=@inumfactura, yearfact=@yearfact, codsubusu=@codsubusu, serie=@serie, dfechafact = @fechafact " +
                 " where inumfactura=@oldinumfactura and yearfact=@oldyearfact and codsubusu=@oldcodsubusu and serie=@oldserie ";

                // The date parameter is added to a copy so the shared list is not changed.
                List<Parametro> parametrosNuevos = new List<Parametro>(parametros);
                parametrosNuevos.Add(new Parametro(DbType.DateTime, "fechafact", factura.fecha));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, instruControlMutua, parametrosNuevos);
            }
        }

        /// <summary>
        /// Returns one row per invoice with the given origen, ordered by year, number, subuser code
        /// and series, all descending. The filtro text is placed verbatim after the origen
        /// condition, so callers pass fragments that start with " and ", together with matching
        /// entries in parametros. The origen parameter is added to the caller's list itself.
        /// </summary>
        private DataTable AuxObtenerListaFacturas(string instancia, int numEmpresa, bool camposAdicionales, string origen, string filtro, List<Parametro> parametros, List<int> filtroCentros, bool camposPrevCobros = false, bool camposOpor = false)
        {
            // The centre condition refers to the alias x. That is why the clientes or expedien
            // join below is added whenever this string is not empty.
            string condicionCentros = Modelo.Factorias.FactoriaDAOs.CentrosDao.getWhereCentros("AND", "x.idcentros", filtroCentros);

            // totalcobros is net of refunds. For example, collections of 70 and refunds of 10 give
            // 60, with nulls counted as 0. baseimpeuro subtracts the discount from the rights
            // total in the same way.
            string sql = " SELECT " +
                    "   fac.yearfact, " +
                    "   fac.inumfactura, " +
                    "   fac.codsubusu, " +
                    "   fac.serie, " +
                    "   usu.nombre as USUARIO, " +
                    "   fac.fecha, " +
                    "   fac.TotalEuro, " +
                    "   ISNULL(fac.totalcobros,0) - ISNULL(fac.totaldevolucion,0) as totalcobros, " +
                    "   fac.fechacobro, " +
                    "   fac.fracobrada, " +
                    "   coalesce(fac.refabonada, '') refabonada," +
                    "   coalesce(fac.reffactu, '') reffactu, " +
                    "   fac.fechaabonada, " +
                    "   fac.tipologia1, " +
                    "   fac.tipologia2, " +
                    "   fac.tipologia3, " +
                    "   fac.fechaconta, " +
                    "   fac.diario, " +
                    "   fac.totalivaeuro, " +
                    "   fac.totalirpfeuro, " +
                    "   fac.totalhonoeuro, " +
                    "   fac.totalsuplidoseuro, " +
                    "   fac.totalprovisioneseuro, " +
                    "   fac.backcolor,fac.TotalDctoEuro, " +
                    "   (Coalesce(fac.totalderechoseuro,0) - Coalesce(fac.TotalDctoEuro,0)) as baseimpeuro," +
                    (camposOpor ? "o.oportunidad as descripopor, o.etapa as etapaopor, o.tipo as tipoopor, o.importecierre as bimponibleopor, o.ftotalventa as totalopor, s.nombre as usuopor," : "") +
                    (camposPrevCobros ? (origen == "cli" ? "  x.snombrecli as descripcion_exp_cli, " : "  x.descripcion as descripcion_exp_cli, ") : "") +
                    "  fac.formapago, " +
                    "   fac.nombrecli, " +
                    "   fac.nifcli, " +
                    "   fac.inumexp, " +
                    "   adj.numadj, " +
                    " CASE WHEN ISNULL(fac.inumexprelacionado,0) > 0 THEN fac.inumexprelacionado ELSE null END AS inumexprelacionado,  " +
                    " CASE WHEN ISNULL(fac.iyearrelacionado,0) > 0 THEN fac.iyearrelacionado ELSE null END AS iyearrelacionado, " +
                    "   e.expediente as inumexpediente" +
                    (camposPrevCobros ? " , isnull(fac.Totaleuro,0) - (isnull(fac.totalcobros,0) - isnull(fac.totaldevolucion,0)) as totalpendientecobro, pc_prox.fechasiguientecobro, fac.origen" : "") +
                    (camposPrevCobros ? ", (CASE " +
                    "WHEN coalesce(fac.refabonada,'') <> '' THEN 'ABONADA' " +
                    "ELSE (CASE WHEN fac.TotalEuro = (ISNULL(fac.totalcobros,0) - ISNULL(fac.totaldevolucion,0)) THEN 'COBRADA' " +
                    "ELSE (CASE WHEN fac.TotalEuro > (ISNULL(fac.totalcobros,0) - ISNULL(fac.totaldevolucion,0)) THEN (CASE WHEN pc_prox.fechasiguientecobro < CONVERT(varchar(10), GETDATE(),103) THEN 'ATRASADA' ELSE 'PENDIENTE' END) ELSE '' END) END) " +
                    "END) estadodoc " : "") +
                    (camposAdicionales ? ",fac.origen,fac.dcto,fac.totalsuplidoseuro,fac.totalhonoeuro,fac.totalivaeuro,fac.totalirpfeuro,fac.totalprovisioneseuro " : "") +
                    ", coalesce(e.descripcion,'') expedienterelacionado " +
                    " FROM  " +
                    "   facturas fac  " +
                    " LEFT JOIN subusu usu on fac.codsubusu = usu.icodsubusu " +
                    (string.IsNullOrEmpty(condicionCentros) && !camposPrevCobros ? "" : (origen == "cli" ? "  LEFT JOIN clientes x on fac.inumexp = x.icodcli and fac.origen = 'cli' " : "  LEFT JOIN expedien x on fac.inumexp = x.inumexp and fac.iyear = x.iyear and fac.origen = 'exp' ")) +
                    " LEFT JOIN " +
                    "   (SELECT " +
                    "       numfacturaor,yearfactor,codsubusuor,serieor,COUNT(*) as numadj " +
                    "   from cliadjun " +
                    "   WHERE origen = 6 and numfacturaor is not null and yearfactor is not null and codsubusuor is not null and serieor is not null " +
                    "     GROUP BY numfacturaor,yearfactor,codsubusuor,serieor) as adj " +
                    "     ON fac.yearfact = adj.yearfactor and " +
                    "   fac.inumfactura = adj.numfacturaor and " +
                    "   fac.codsubusu = adj.codsubusuor and " +
                    "   fac.serie = adj.serieor " +
                    (camposOpor ? " left join oporcli o on o.icodcli = fac.icodcliopor and o.dfecha = fac.dfechaopor and o.linea = fac.lineaopor " : "") +
                    (camposOpor ? " left join subusu s on s.icodsubusu = o.icodusu" : "") +
                    (camposPrevCobros ? "  LEFT JOIN   (SELECT pc.tipoprof, pc.yearfact, pc.inumfactura, pc.codsubusu, pc.serie, pc.origen,  SUM(pc.total) total FROM prevcobros pc WHERE coalesce(pc.cobrado, 0) = 0 and coalesce(pc.tipoprof,-1) = -1 GROUP BY pc.yearfact, pc.inumfactura, pc.codsubusu, pc.serie, pc.origen, pc.tipoprof) AS pc_pte " +
                    "on pc_pte.yearfact = fac.yearfact and pc_pte.inumfactura = fac.inumfactura and pc_pte.codsubusu = fac.codsubusu and pc_pte.serie = fac.serie and pc_pte.origen = fac.origen " : "") +
                    (camposPrevCobros ? "  LEFT JOIN   (select pc.tipoprof, pc.yearfact, pc.inumfactura, pc.codsubusu, pc.serie, pc.origen,  MIN(pc.fecha) fechasiguientecobro from prevcobros pc " +
                    "where coalesce(pc.cobrado, 0) = 0 and coalesce(pc.tipoprof,-1) = -1 group by pc.yearfact, pc.inumfactura, pc.codsubusu, pc.serie, pc.origen, pc.tipoprof) as pc_prox " +
                    "on pc_prox.yearfact = fac.yearfact and pc_prox.inumfactura = fac.inumfactura and pc_prox.codsubusu = fac.codsubusu and pc_prox.serie = fac.serie and pc_prox.origen = fac.origen" : "") +
                    " LEFT JOIN expedien e on fac.inumexprelacionado = e.inumexp AND fac.iyearrelacionado = e.iyear " +
                    " WHERE " +
                    "   fac.origen = @origen " + filtro + condicionCentros + " ORDER BY fac.yearfact DESC,fac.inumfactura DESC, fac.codsubusu DESC, fac.serie DESC ";
            // Added after filtro has been placed in the SQL, so caller-supplied fragments do not
            // need an origen parameter.
            parametros.Add(new Parametro(DbType.String, "origen", origen));

            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql,
                parametros,
                null);
        }

        /// <summary>
        /// Lists client-origin invoices. The client, year and user filters each apply only when
        /// their argument is non-null, so passing all three as null lists every client invoice. The
        /// center list and flags go to the shared builder.
        /// </summary>
        public DataTable ObtenerListaFacturasCliente(string instancia, int numEmpresa, int? icodcli, int? filtrarAno, bool camposAdicionales, int? filtroUsuario, List<int> filtroCentros, bool camposPrevCobros = false, bool camposOpor = false)
        {
            // Each fragment is included only when its value is present, which keeps the SQL
            // placeholders and the parameter list matched.
            string filtro =
                (icodcli == null ? "" : " and fac.inumexp = @icodcli ") +
                (filtrarAno == null ? "" : " and fac.yearfact = @yearfact ") +
                (filtroUsuario == null ? "" : " and fac.codsubusu = @codsubusu ")
                ;

            List<Parametro> parametros = new List<Parametro>();
            // Parameters are added under the same conditions as the fragments above. A parameter
            // without its placeholder, or the reverse, would not line up with the SQL.
            if (icodcli != null) parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            if (filtrarAno != null) parametros.Add(new Parametro(DbType.Int32, "yearfact", filtrarAno));
            if (filtroUsuario != null) parametros.Add(new Parametro(DbType.Int32, "codsubusu", filtroUsuario));

            return AuxObtenerListaFacturas(instancia, numEmpresa, camposAdicionales, "cli", filtro, parametros, filtroCentros, camposPrevCobros, camposOpor);
        }

        /// <summary>
        /// Lists client-origin invoices (origen "cli") linked to a case file through
        /// inumexprelacionado and iyearrelacionado, rather than invoices issued directly on the
        /// case file.
        /// </summary>
        public DataTable ObtenerListaFacturasExpediente(
            string instancia,
            int numEmpresa,
            int inumexp,
            int iyear,
            int? filtrarAno,
            bool camposAdicionales,
            int? filtroUsuario,
            List<int> filtroCentros,
            bool camposPrevCobros = false,
            bool camposOpor = false)
        {
            // The case-file link condition is always present; only the year and user filters are
            // optional.
            string filtro =
                " and fac.inumexprelacionado = @inumexp and fac.iyearrelacionado = @iyear " +
                (filtrarAno == null ? "" : " and fac.yearfact = @yearfact ") +
                (filtroUsuario == null ? "" : " and fac.codsubusu = @codsubusu ")
                ;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            if (filtrarAno != null) parametros.Add(new Parametro(DbType.Int32, "yearfact", filtrarAno));
            if (filtroUsuario != null) parametros.Add(new Parametro(DbType.Int32, "codsubusu", filtroUsuario));

            // With camposPrevCobros set, the builder joins clientes, because origen is "cli". The
            // descripcion_exp_cli column then takes the client name.
            return AuxObtenerListaFacturas(instancia, numEmpresa, camposAdicionales, "cli", filtro, parametros, filtroCentros, camposPrevCobros, camposOpor);
        }

        /// <summary>
        /// Lists invoices whose origen is "exp" and whose own inumexp and iyear identify the case
        /// file. The prevcobros and opportunity flags are not passed, so those columns and joins
        /// are always left out.
        /// </summary>
        public DataTable ObtenerListaFacturasExpedienteOrigenExp(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, bool camposAdicionales, int? filtroUsuario, List<int> filtroCentros)
        {
            string filtro =
                " and fac.inumexp = @inumexp and fac.iyear = @iyear " +
                (filtrarAno == null ? "" : " and fac.yearfact = @yearfact ") +
                (filtroUsuario == null ? "" : " and fac.codsubusu = @codsubusu ")
                ;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            if (filtrarAno != null) parametros.Add(new Parametro(DbType.Int32, "yearfact", filtrarAno));
            if (filtroUsuario != null) parametros.Add(new Parametro(DbType.Int32, "codsubusu", filtroUsuario));

            // Passing "exp" makes the builder join expedien for the centre condition, matching on
            // both inumexp and iyear.
            return AuxObtenerListaFacturas(instancia, numEmpresa, camposAdicionales, "exp", filtro, parametros, filtroCentros);
        }

        /// <summary>
        /// Deletes only the facturas row with the given four-part key. Rows in the related tables
        /// handled by actualizarTablasRelacionadasFactura are not touched here. A key that matches
        /// nothing deletes nothing.
        /// </summary>
        public void eliminarFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            // T-SQL accepts DELETE without FROM; all four key columns must match.
            string sql =
                  "DELETE facturas " +
                  "WHERE yearfact = @yearfact " +
                  "and inumfactura = @inumfactura " +
                  "and codsubusu = @codsubusu " +
                  "and serie = @serie ";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
