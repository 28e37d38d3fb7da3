/*
 * Clears the columns that tie rows in prevcobros, proforma, lineprof, segcli, igucalen and cuencli
 * to an invoice or proforma, deletes pending prevcobros rows of a proforma, and answers yes/no
 * checks on those tables. Every method gets the company connection from instancia and numEmpresa
 * through ObtenerConfiguracion.getConexionEmpresa and sends parameterised SQL to
 * FactoriaConexionSqlServer, either reading into a DataTable or issuing a write. Methods that
 * touch several tables read the affected keys first and write afterwards, so the read still sees
 * the links that the later writes remove. The only shared members are the consultaProfNoFacturadas
 * text and the ejecutarConsultaProforma helper, which binds the four proforma key parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.ProformasDao
{
    public partial class ProformasDaoSqlServer
    {
        /// <summary>
        /// Nulls the five proforma-relation columns of prevcobros rows whose bproformarel is 1 and
        /// whose relation columns match the given proforma key. Rows with bproformarel null or any
        /// other value stay as they are, and no match means no change.
        /// </summary>
        public void EliminarRelacionPrevCobrosProformaFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            #region cosultas
            string consulta = @"update prevcobros set bproformarel=null,inumproformarel=null,yearproformarel=null,codsubusuproformarel=null, tipoproformarel=null " +
                                " where bproformarel=1 and " +
                                "inumproformarel=@inumfactura and " +
                                "yearproformarel=@yearfact and " +
                                "codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof"
                                ;
            var lParametrosConsulta = new List<Parametro>();
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lParametrosConsulta);

            #endregion
        }
        /// <summary>
        /// Detaches an invoice from the proformas billed into it. It finds the proforma keys whose
        /// lines point at the invoice, clears the facturada link on each of those proforma headers,
        /// and then clears the link on the matching lineprof rows. esProforma chooses whether the
        /// invoice is matched by number, year, subusu and type only, or also by seriefacturada.
        /// </summary>
        public void EliminarRelacionConProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int itipofactfacturada, string sserie, bool esProforma)
        {
            #region consultas

            // distinct collapses several lines of one proforma into a single key, so each header
            // is updated once.
            string consulta = "select distinct inumfactura,yearfact,codsubusu,tipoprof from lineprof " +
                               " where inumfacturada=@inumfacturada and " +
                               "yearfacturada=@iyearfacturada and " +
                               "codsubusufacturada=@icodsubusufacturada "
                               ;
            var lParametrosConsulta = new List<Parametro>();
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "iyearfacturada", yearfact));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "inumfacturada", inumfactura));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "icodsubusufacturada", codsubusu));
            // tipofactfacturada is compared through isnull(...,0), so a line with a null type
            // matches when 0 is passed.
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "itipofactfacturada", itipofactfacturada));

            if (esProforma)
            {
                consulta += " and isnull(tipofactfacturada,0)=@itipofactfacturada ";

            }
            else
            {
                consulta += " and isnull(tipofactfacturada,0)=@itipofactfacturada and seriefacturada=@sseriefacturada ";
                // The series parameter is bound only in the branch whose SQL names it. The same
                // list is reused by the final lineprof update, so both statements filter on the
                // same values.
                lParametrosConsulta.Add(new Parametro(DbType.String, "sseriefacturada", sserie));

            }

            // This read must come before the lineprof update below. Once lineprof's facturada
            // columns are nulled, this query would return no rows and the proforma headers would
            // keep their links.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lParametrosConsulta);

            // Only headers with facturada equal to 1 are cleared. Each header is matched by its
            // own key rather than by the invoice, which is why the keys were read first.
            string consulta2 = " update proforma set facturada=null,tipofactfacturada=null,inumfacturada=null,yearfacturada=null,codsubusufacturada=null,seriefacturada=null " +
                               " where isnull(facturada,0)=1 and " +
                               "inumfactura=@inumfactura and " +
                               "yearfact=@iyearfact and " +
                               "codsubusu=@icodsubusu and tipoprof=@itipoprof ";

            // Runs one update per distinct key. An empty result goes straight to the lineprof
            // update.
            foreach (DataRow fila in dt.Rows)
            {
                List<Parametro> lParametrosConsulta2 = new List<Parametro>();
                lParametrosConsulta2.Add(new Parametro(DbType.Int32, "inumfactura", fila["inumfactura"]));
                lParametrosConsulta2.Add(new Parametro(DbType.Int32, "iyearfact", fila["yearfact"]));
                lParametrosConsulta2.Add(new Parametro(DbType.Int32, "icodsubusu", fila["codsubusu"]));
                lParametrosConsulta2.Add(new Parametro(DbType.Int32, "itipoprof", fila["tipoprof"]));

                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta2, lParametrosConsulta2);

            }



            // The WHERE clause repeats the lookup's filter, including the esProforma branch below,
            // so exactly the lines found above are unlinked.
            consulta = "update lineprof set facturada=null,tipofactfacturada=null,inumfacturada=null,yearfacturada=null,codsubusufacturada=null,seriefacturada=null " +
                                " where inumfacturada=@inumfacturada and " +
                                "yearfacturada=@iyearfacturada and " +
                                "codsubusufacturada=@icodsubusufacturada "
                               ;


            if (esProforma)
            {
                consulta += " and isnull(tipofactfacturada,0)=@itipofactfacturada ";

            }
            else
            {
                consulta += " and isnull(tipofactfacturada,0)=@itipofactfacturada and seriefacturada=@sseriefacturada ";
            }



            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lParametrosConsulta);
            

            #endregion

        }
        /// <summary>
        /// Removes the prevcobros rows of a proforma (factura=2) that have no recibos and are
        /// neither cobrado nor impagado, after first detaching the segcli rows that point at them.
        /// </summary>
        public void BajaPrevCobroProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            #region cosultas
            // The select and the delete below use the same filter, so the segcli rows cleared
            // belong to exactly the prevcobros rows that get deleted.
            string consulta = "select id,inumexp,origen from prevcobros" +
                " where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu " +
                " and tipoprof=@tipoprof and factura=2" +
                " and not exists (select 1 from recibos where idprevcobros = id)" +
                " and (cobrado is null or cobrado=0)" +
                " and (impagado is null or impagado=0)";

            List<Parametro> lParametrosConsulta = new List<Parametro>();
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lParametrosConsulta);
            foreach (DataRow row in dt.Rows)
            {
                // segcli is cleared per prevcobros row, matching both idprevcobros and the client
                // code, before the parent row is deleted.
                string consultaclientes = "update segcli set idprevcobros=null,idlineprevcobros=null where idprevcobros=@idprevcobros and icodcli=@icodcli";
                List<Parametro> lParametrosConsultaclientes = new List<Parametro>();
                // A null id or inumexp becomes 0 through ?? 0. inumexp is matched against
                // segcli.icodcli.
                lParametrosConsultaclientes.Add(new Parametro(DbType.Int32, "idprevcobros", FactoriaConexionSqlServer.getNullableInt(row["id"]) ?? 0));
                lParametrosConsultaclientes.Add(new Parametro(DbType.Int32, "icodcli", FactoriaConexionSqlServer.getNullableInt(row["inumexp"]) ?? 0));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaclientes, lParametrosConsultaclientes);
            }
            // Reuses lParametrosConsulta, whose four names match this statement's placeholders.
            consulta = "delete from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu " +
                " and tipoprof=@tipoprof and factura=2" +
                " and not exists (select 1 from recibos where idprevcobros = id)" +
                " and (cobrado is null or cobrado=0)" +
                " and (impagado is null or impagado=0)";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lParametrosConsulta);
            #endregion
        }
        /// <summary>
        /// True when at least one factura=2 prevcobros row of the proforma is marked cobrado=1 or
        /// impagado=1. Null flags do not count.
        /// </summary>
        public bool EsProformaConPrevCobrosCobImp(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            #region consultas

            string consultaPrevcobros = "select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu " +
                " and tipoprof=@tipoprof and factura=2 and (cobrado=1 or impagado=1)";

            #endregion

            return ejecutarConsultaProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, consultaPrevcobros).Rows.Count > 0;
        }
        /// <summary>
        /// True when the proforma has at least one factura=2 prevcobros row without recibos,
        /// whatever its cobrado or impagado flags. The rows BajaPrevCobroProforma deletes are a
        /// subset of these.
        /// </summary>
        public bool EsProformaConPrevCobros(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            #region consultas

            string consultaPrevcobros = "select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu " +
               " and tipoprof=@tipoprof and factura=2 and not exists (select 1 from recibos where idprevcobros = id)";
            #endregion

            return ejecutarConsultaProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, consultaPrevcobros).Rows.Count > 0;
        }

        /// <summary>
        /// Reads presupuestado from the cuencli row keyed by client, line and date, and returns
        /// true only when it is exactly "S". A missing row returns false, and a null value becomes
        /// an empty string through ToString, so it also gives false.
        /// </summary>
        public bool CuentaPresupuestoPerteneceFacturaOficial(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            string consulta = "select presupuestado from cuencli" +
            " where icodcli=@codigo and linea=@linea and dfecha=@fecha";
            List<Parametro> lParametrosConsulta = new List<Parametro>();
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "codigo", icodcli));
            lParametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", dfecha));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lParametrosConsulta);
            if (dt.Rows.Count == 0)
                return false;


            // Only the first row is read if several match. A row cleared by
            // EliminarRelacionPresupuestoConFactura holds '' here and therefore gives false.
            return dt.Rows[0]["presupuestado"].ToString() == "S";
        }

        /// <summary>
        /// Clears the invoice marks on one client's segcli and igucalen rows for the given invoice.
        /// </summary>
        public void quitarMarcaFacturadoSegcliIgucalen(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string origenfact, int icodcli)
        {
            #region consultas
            // segcli must also match origenfact, so rows billed from another origin with the same
            // number are left alone.
            string consultadat2 = "update segcli set origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null " +
                                " where icodcli=@icodcli and numfactura=@inumfactura and yearfact=@yearfact and subusufact=@codsubusu and origenfact=@origenfact";

            #endregion
            List<Parametro> lParametrosConsulta = new List<Parametro>();
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lParametrosConsulta.Add(new Parametro(DbType.String, "origenfact", origenfact));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultadat2, lParametrosConsulta);


            // igucalen is matched on its codsubusu column and without origin, and facturado is set
            // to 0 rather than null. The same parameter list as the segcli update is passed.
            consultadat2 = "update igucalen set inumfactura=null,yearfact=null,facturado=0,serie=null " +
                            " where icodcli=@icodcli and inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultadat2, lParametrosConsulta);

        }
        /// <summary>
        /// Unlinks cuencli rows of clasecuenta 2 from the invoice given by number, year, subusu and
        /// serie. serie and presupuestado are set to empty strings rather than null, while the
        /// other link columns become null.
        /// </summary>
        public void EliminarRelacionPresupuestoConFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            #region consultas
            string consultadat = "update cuencli set yearfact=null, inumfactura=null, codsubusu=null,serie='', facturado=null, presupuestado = ''" +
                                " where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and clasecuenta=2";
            #endregion

            List<Parametro> lParametrosConsulta = new List<Parametro>();
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lParametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lParametrosConsulta.Add(new Parametro(DbType.String, "serie", serie));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultadat, lParametrosConsulta);

        }




        /// <summary>
        /// Selects whole proforma rows of tipoprof 1 that are not flagged facturada=1 and that have
        /// no lineprof row flagged facturada=1. The subquery counts such lines, and a header passes
        /// only when the count is 0. A null facturada counts as not invoiced for both headers and
        /// lines.
        /// </summary>
        private string consultaProfNoFacturadas = "SELECT * FROM proforma WHERE proforma.tipoprof = 1 AND (proforma.facturada IS NULL OR proforma.facturada<>1) " +
             " AND (SELECT COUNT(lineprof.inumfactura) FROM lineprof WHERE" +
                " lineprof.inumfactura=proforma.inumfactura " +
                " AND lineprof.yearfact=proforma.yearfact" +
                " AND lineprof.codsubusu=proforma.codsubusu" +
                " AND lineprof.tipoprof=proforma.tipoprof " +
                " AND ISNULL(lineprof.facturada,0)=1)=0";


        /// <summary>
        /// Binds yearfact, inumfactura, codsubusu and tipoprof by those names, so any query passed
        /// in must use these placeholders. The two EsProforma checks rely on this and test
        /// Rows.Count on the result.
        /// </summary>
        private DataTable ejecutarConsultaProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, string consulta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
