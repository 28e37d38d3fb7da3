/*
 * Reads and updates payment-forecast rows in prevcobros and their detail lines in lineprevcobros
 * in one company database, whose connection each method gets from
 * ObtenerConfiguracion.getConexionEmpresa using instancia and numEmpresa. Invoice forecasts are
 * keyed by yearfact, inumfactura, subusufact and serie with factura=1, and proforma forecasts by
 * the same numbers plus tipoprof with factura=2. Proforma queries also match rows that point back
 * to the proforma through the bproformarel columns, which TraspasarPrevCobrosProformaAOficial can
 * fill when it moves rows from a proforma to an invoice. Every method sends parameterised SQL
 * through FactoriaConexionSqlServer and returns a value, a row, a table or nothing.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.CobrosDao
{
    public partial class CobrosDaoSqlServer
    {
        /// <summary>
        /// Sums total over the collected forecasts of one invoice. When valNullable is null, as
        /// with no matching rows, the method returns 0 rather than null.
        /// </summary>
        public decimal obtenerTotalPrevisionesCobradasFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            // Only cobrado = 1 counts here. Unlike the proforma version, impagado is not filtered,
            // so a row flagged both collected and unpaid is still added.
            string consulta = "select sum(total) as totprevision  from prevcobros "
                            + "where cobrado = 1 AND (yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and serie=@serie and factura=1)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            object val = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            decimal? valNullable = FactoriaConexionSqlServer.getNullableDecimal(val);
            // Example: two collected forecasts of 100.50 and 49.50 give 150.00, and an invoice
            // with none gives 0.
            return (valNullable!=null) ? valNullable.GetValueOrDefault() : 0;
        }

        /// <summary>
        /// Same total for a proforma. It also counts forecasts already moved to an invoice that
        /// still carry a link back to this proforma, so amounts collected before conversion are not
        /// lost.
        /// </summary>
        public decimal obtenerTotalPrevisionesCobradasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // COALESCE makes a NULL impagado count as not unpaid. The second OR branch matches
            // rows whose bproformarel key equals this proforma, as written by
            // TraspasarPrevCobrosProformaAOficial with mantenerRelacionProforma set. The same
            // @yearfact and @inumfactura values feed both branches.
            string consulta = "select sum(total) as totprevision  from prevcobros "
                            + "where cobrado = 1 AND COALESCE(impagado, 0) = 0 AND ((yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and tipoprof=@tipoprof and factura=2) " +
                                "OR (bproformarel=1 and inumproformarel=@inumfactura and yearproformarel=@yearfact and codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof))";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            object val = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            decimal? valNullable = FactoriaConexionSqlServer.getNullableDecimal(val);
            return (valNullable != null) ? valNullable.GetValueOrDefault() : 0;
        }

        /// <summary>
        /// Unpaid counterpart of obtenerTotalPrevisionesCobradasProforma over the same two
        /// branches, so the two totals can be compared for one proforma.
        /// </summary>
        public decimal obtenerTotalPrevisionesImpagadasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // Only impagado = 1 counts, and a NULL or 0 is left out. There is no cobrado
            // condition, so a row marked both collected and unpaid is added here and excluded from
            // the collected proforma total.
            string consulta = "select sum(total) as totprevision  from prevcobros "
                            + "where impagado = 1 AND ((yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and tipoprof=@tipoprof and factura=2) " +
                                "OR (bproformarel=1 and inumproformarel=@inumfactura and yearproformarel=@yearfact and codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof))";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            object val = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            decimal? valNullable = FactoriaConexionSqlServer.getNullableDecimal(val);
            return (valNullable != null) ? valNullable.GetValueOrDefault() : 0;
        }

        /// <summary>
        /// Returns one row with totalPrev, totalCobrado and totalImpagado for the opportunity
        /// identified by client, date and line.
        /// </summary>
        public DataRow obtenerTotalesPrevisionesOportunidad(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // ISNULL around each SUM turns an empty match into 0. totalImpagado adds
            // importeimpagado, not total. The inner UNION gathers ids from three places: rows
            // tagged directly with the opportunity, rows on an invoice (factura=1) tagged with it,
            // and rows on a proforma of tipoprof 1 (factura=2) tagged with it. Filtering with id
            // IN counts each forecast once even if it matches several branches. Example: a row
            // tagged directly and also sitting on a tagged invoice adds its total once.
            string consulta = "SELECT ISNULL(SUM(total), 0) AS totalPrev, ISNULL(SUM(CASE ISNULL(cobrado, 0) WHEN 0 THEN 0 ELSE total END), 0) as totalCobrado, " +
                                        "ISNULL(SUM(CASE ISNULL(impagado, 0) WHEN 0 THEN 0 ELSE importeimpagado END), 0) AS totalImpagado " +
                                    "FROM prevcobros " +
                                    "WHERE id IN ( " +
                                        "SELECT PC0.id " +
                                            "FROM prevcobros PC0 " +
                                            "WHERE PC0.icodcliopor=@icodcli AND PC0.dfechaopor=@dfecha AND PC0.lineaopor=@linea " +
                                        "UNION " +
                                        "SELECT PC1.id " +
                                            "FROM prevcobros PC1 " +
                                            "INNER JOIN facturas F " +
                                                "ON PC1.inumfactura = F.inumfactura " +
                                                "AND PC1.yearfact = F.yearfact " +
                                                "AND PC1.subusufact = F.codsubusu " +
                                                "AND PC1.serie = F.serie " +
                                                "AND PC1.factura = 1 " +
                                                "AND F.icodcliopor=@icodcli AND F.dfechaopor=@dfecha AND F.lineaopor=@linea " +
                                        "UNION " +
                                        "SELECT PC2.id " +
                                            "FROM prevcobros PC2 " +
                                            "INNER JOIN proforma PR " +
                                                "ON PC2.inumfactura = PR.inumfactura " +
                                                "AND PC2.yearfact = PR.yearfact " +
                                                "AND PC2.subusufact = PR.codsubusu " +
                                                "AND PC2.tipoprof = PR.tipoprof " +
                                                "AND PC2.tipoprof = 1 " +
                                                "AND PC2.factura = 2 " +
                                                "AND PR.icodcliopor=@icodcli AND PR.dfechaopor=@dfecha AND PR.lineaopor=@linea" +
                                ")";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tabDatos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // An aggregate with no GROUP BY returns exactly one row, so Rows[0] exists even when
            // nothing matched.
            return tabDatos.Rows[0];
        }

        /// <summary>
        /// Gives the latest collection date among a proforma's forecasts, including rows linked
        /// back through the bproformarel columns, or null when there is none.
        /// </summary>
        public DateTime? obtenerFechaUltimoCobroProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, int idprevision)
        {
            DateTime? ultimafecha = null;
            // id<>@idprevision leaves out the forecast the caller passes, so its own date does not
            // count. Descending order puts the latest date in the first row.
            string consulta = "select fechacobro as ultimafechacobro  from prevcobros " +
                              "where id<>@idprevision and  isnull(cobrado,0)=1 and (fechacobro is not null) " +
                                " AND ((yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and tipoprof=@tipoprof and factura=2) " +
                                "OR (bproformarel=1 and inumproformarel=@inumfactura and yearproformarel=@yearfact and codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof)) " +
                              " order by fechacobro desc ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "idprevision", idprevision));
            DataTable tab = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // With no other collected, dated forecast the result stays null.
            if (tab.Rows.Count > 0)
                ultimafecha = Convert.ToDateTime(tab.Rows[0]["ultimafechacobro"]);
            return ultimafecha;
        }

        /// <summary>
        /// Invoice version of the latest-date lookup. It matches by serie and factura=1 only, with
        /// no link branch.
        /// </summary>
        public DateTime? obtenerFechaUltimoCobroFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int idprevision)
        {
            DateTime? ultimafecha = null;
            string consulta = "select fechacobro as ultimafechacobro  from prevcobros " +
                              "where id<>@idprevision and  isnull(cobrado,0)=1 and (fechacobro is not null) " +
                                " AND (yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and serie=@serie and factura=1) " +
                              " order by fechacobro desc ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "idprevision", idprevision));
            DataTable tab = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tab.Rows.Count > 0)
                ultimafecha = Convert.ToDateTime(tab.Rows[0]["ultimafechacobro"]);
            return ultimafecha;
        }


        /// <summary>
        /// Moves a proforma's forecasts onto an invoice with a single UPDATE that rewrites their
        /// document key in place.
        /// </summary>
        public void TraspasarPrevCobrosProformaAOficial(string instancia, int numEmpresa, proforma proforma, facturas factura, bool mantenerRelacionProforma, bool soloImpagadosOCobrados)
        {
            string queryMantenerRelacionProforma = "";
            string queryImpagadosOCobrados = "";
            // Copies the old proforma key into the proforma-link columns. The proforma queries
            // above then still find these rows through their bproformarel branch.
            if (mantenerRelacionProforma)
                queryMantenerRelacionProforma = " ,bproformarel=1, inumproformarel=@oldnumfactura, yearproformarel=@oldyearfact, codsubusuproformarel=@oldsubusufact, tipoproformarel=@tipoprof ";

            // When set, only rows that are collected or unpaid move, and the rest stay on the
            // proforma.
            if (soloImpagadosOCobrados)
                queryImpagadosOCobrados = "AND (cobrado=1 OR impagado=1)";

            // Parameters prefixed old carry the proforma key that selects rows. The unprefixed
            // ones carry the invoice key written into them, except tipoprof, which is read from
            // the proforma.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "numfactura", factura.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", factura.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "oldyearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "oldnumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "oldsubusufact", proforma.codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", factura.serie));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", proforma.tipoprof));

            // Clearing tipoprof and setting factura=1 makes the rows match the invoice queries and
            // drop out of the proforma's direct branch.
            string query = " UPDATE prevcobros SET inumfactura=@numfactura, yearfact=@yearfact, subusufact=@subusufact, serie=@serie, " +
                           " tipoprof=null, factura=1 ";
            string queryWhere = " WHERE inumfactura=@oldnumfactura AND yearfact=@oldyearfact AND subusufact=@oldsubusufact AND tipoprof=@tipoprof AND factura=2 ";

            // Order matters. The optional link fragment starts with a comma, so it must follow the
            // base SET list and come before WHERE. The optional filter starts with AND, so it must
            // follow queryWhere, whose trailing space separates them.
            string consultaCompleta = query + queryMantenerRelacionProforma + queryWhere + queryImpagadosOCobrados;


            // No row count is returned, so a proforma with no forecasts completes silently.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaCompleta, parametros);
        }

        /// <summary>
        /// True when another forecast already uses inumcobro. With bmodif the row idcobro is
        /// excluded, so editing row 7 that keeps number 120 only conflicts if some other row also
        /// has 120.
        /// </summary>
        public bool ExisteNumCobro(string instancia, int numEmpresa, int inumcobro, int idcobro, bool bmodif)
        {
            string consulta = " select count(id) as numcobros from prevcobros where inumcobro = @inumcobro ";
            if (bmodif)
                consulta += " and id <> @idcobro ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumcobro", inumcobro));
            // idcobro is added even when bmodif is false and the query does not reference it.
            parametros.Add(new Parametro(DbType.Int32, "idcobro", idcobro));
            DataTable tab = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // COUNT always returns one row, so Rows[0] is present.
            return Convert.ToInt32(tab.Rows[0]["numcobros"]) > 0;
        }

        /// <summary>
        /// Checks only forecasts tagged directly with the opportunity. Unlike
        /// obtenerTotalesPrevisionesOportunidad, it does not look through invoices or proformas.
        /// </summary>
        public bool esOportunidadConPrevisionesCobro(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            string consulta = @"SELECT count(id) 
								FROM prevcobros 
								WHERE icodcliopor = @icodcli 
									AND dfechaopor = @dfecha 
									AND lineaopor = @linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            int contador = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, 0);
            return 0 < contador;
        }

        /// <summary>
        /// True when the client has at least one pending forecast under any of five routes. Pending
        /// here means cobrado and impagado are both null or 0 and no linereme row references the
        /// forecast.
        /// </summary>
        public bool ClienteConPrevisionesCobroEliminables(string instancia, int numEmpresa, int icodcli)
        {
            // First route: forecasts whose inumexp equals the @codigo value passed as icodcli.
            string consulta = @"SELECT CASE WHEN 
								(select count(*) from prevcobros p 
											   where (p.inumexp=@codigo) and (isnull(p.cobrado,0)=0) and (isnull(p.impagado,0)=0) and 
													 ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0)) > 0 ";
            // Second route: forecasts tied through prevcobrosexpalumnos to expalumnos rows
            // belonging to the client.
            consulta += " OR ";
            consulta += @"(select count(p.id) as num
												 from prevcobros p 
												 inner join prevcobrosexpalumnos preval on preval.idprevcobros=p.id 
												 inner join expalumnos expal on expal.inumexp=preval.inumexpalum and expal.iyear=preval.iyearexpalum and expal.linea=preval.ilineaexpalum 
												 where expal.icodcli=@codigo and (isnull(p.cobrado,0)=0) and (isnull(p.impagado,0)=0) and  
													   ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0)) > 0 ";
            // Third route: forecast lines tied to the client's expalumnos rows, with the pending
            // test applied to the parent forecast.
            consulta += " OR ";
            consulta += @"(select count(l.id) as num 
											   from lineprevcobros l 
											   inner join prevcobros p on l.idprevcobros=p.id
											   inner join expalumnos expal on expal.inumexp=l.inumexpalum and expal.iyear=l.iyearexpalum and expal.linea=l.ilineaexpalum
											   where expal.icodcli=@codigo and (isnull(p.cobrado,0)=0) and (isnull(p.impagado,0)=0) and 
													 ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0)) > 0";
            // Fourth route: client-origin forecasts whose related client is this one, provided
            // none of their lines names a different related client. lower() makes the 'cli' match
            // independent of case.
            consulta += " OR ";
            consulta += @"(select count(prel.id) as num 
											   from prevcobros prel 
											   where prel.icodclirelacionado = @codigo and (isnull(prel.cobrado,0)=0) and (isnull(prel.impagado,0)=0) and  ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=prel.id)=0) 
											   and (select count(lineprevcobros.id) from lineprevcobros where lineprevcobros.idprevcobros=prel.id and lineprevcobros.icodclirelacionado is not null and lineprevcobros.icodclirelacionado<>@codigo )=0 
											   and lower(prel.origen)='cli') > 0";
            // Fifth route: client-origin forecasts that have any line whose related client is this
            // one.
            consulta += " OR ";
            consulta += @"(select count(lrel.id) as num 
											   from lineprevcobros lrel 
											   inner join prevcobros p on lrel.idprevcobros=p.id  
											   where lower(p.origen)='cli' and  lrel.icodclirelacionado= @codigo and (isnull(p.cobrado,0)=0) and (isnull(p.impagado,0)=0) and 
													 ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0)) > 0";
            // The OR of the five counts becomes 1 or 0 in a single scalar.
            consulta += " THEN 1 ELSE 0 END as ExistenPrevisionesCobro";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", icodcli));
            int existenPrevisiones = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, 0);
            return 1 == existenPrevisiones;
        }

        /// <summary>
        /// Adds up the totals of a forecast's lines. ISNULL inside SUM skips null totals, and 0m is
        /// passed for the case of a forecast with no lines.
        /// </summary>
        public decimal ObtenerTotalLineasPrevision(string instancia, int numEmpresa, int idprevcobro)
        {
            string consulta = " select sum(isnull(total, 0)) as totallin from lineprevcobros where idprevcobros = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idprevcobro));
            return FactoriaConexionSqlServer.ejecutarConsultaValorUnico<decimal>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, 0m);
        }

        public DataTable ObtenerPrevisionesCobro(string instancia, int numEmpresa, int cod, int? iyear = null, bool soloFacturadas = false)
        {
            // A null or non-positive iyear means no year filter. Example: cod 15 with iyear 2
            // filters p.inumexprelacionado=15 and p.iyearrelacionado=2, while cod 15 with iyear
            // null or 0 filters p.inumexp=15.
            bool existeIyearNoVacio = (iyear ?? 0) > 0;

            // CONSULTA_LISTADO_PREVCOBROS supplies the SELECT and FROM with alias p. This method
            // adds the WHERE and always keeps origen 'cli'.
            string consulta = $"{CONSULTA_LISTADO_PREVCOBROS} " +
                              $"WHERE {(existeIyearNoVacio ? "p.inumexprelacionado = @cod AND p.iyearrelacionado = @iyear" : "p.inumexp = @cod")} " +
                              $"AND p.origen='cli' ";

            // Keeps only rows whose inumfactura, yearfact and factura are all null or 0.
            if (soloFacturadas)
                consulta += $"AND ISNULL(p.inumfactura,0) = 0 AND ISNULL(p.yearfact,0) = 0 AND ISNULL(p.factura,0) = 0";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "cod", cod));
            // iyear is added only when the WHERE text references @iyear.
            if (existeIyearNoVacio) parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Inserts one line built from a forecast, with the parameters produced by
        /// lineprevcobros.crearParametrosLineaPrevisionCobro, and returns the new line id.
        /// </summary>
        public int crearLineaPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision)
        {
            string consulta = " INSERT INTO lineprevcobros (idprevcobros, fecha, codsubusu, ctaingreso, concepto, baseimp, iva, irpf, total, yearfact, inumfactura, subusufact, serie, tipoprof, ctaiva, ctairpf, unidades, fpreciounitario, porrecargo, poriva, porirpf, tipo, bhonoarticulo, " +
                                "inumexp, iyear, origen, factura, idarticulo, tipounidad" +
                              " )" +
                              " VALUES (" +
                                "@idprevcobros, @fecha, @codsubusu, @ctaingreso, @concepto, @baseimp, @iva, @irpf, @total, @yearfact, @inumfactura, @subusufact, @serie, @tipoprof, @ctaiva, @ctairpf, @unidades, @fpreciounitario, @porrecargo, @poriva, @porirpf, @tipo, @bhonoarticulo, " +
                                "@inumexp, @iyear, @origen, @factura, @idarticulo, @tipounidad" +
                              "); SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = lineprevcobros.crearParametrosLineaPrevisionCobro(prevision);
            // Output parameter that carries the new id back. Its Value is read only after the
            // write has run.
            SqlParameter p_return = new SqlParameter();
            p_return.DbType = DbType.Int32;
            p_return.ParameterName = "@idRetorno";
            p_return.Value = 0;
            p_return.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                                 consulta, parametros, p_return);
            return Convert.ToInt32(p_return.Value);
        }

        /// <summary>
        /// Overload for a complete lineprevcobros object, which writes more columns such as stock,
        /// discount, student-file and related-client fields.
        /// </summary>
        public int crearLineaPrevisionCobro(string instancia, int numEmpresa, lineprevcobros lineaprevision)
        {
            string consulta = @" INSERT INTO [lineprevcobros]  (      idprevcobros,      fecha,      codsubusu,      ctaingreso,      concepto,      baseimp,      iva,      irpf,      total,      yearfact,      inumfactura,      subusufact,      serie,      tipoprof,      linealinefact,      ctaiva,      ctairpf,      unidades,      fpreciounitario,      porrecargo,      poriva,      porirpf,      tipo,      bhonoarticulo,      lineacuentas,      inumexp,      iyear,      origen,      factura,      idarticulo,      idalmacen,      lote,      tipounidad,      bselloteauto,      referencia,      pordctolinea,      fimportedcto,      bmovstock,      idlineCor,      totlineCor,      notas,      inumexpalum,      iyearexpalum,      ilineaexpalum,      icodclirelacionado  )  VALUES  (      @idprevcobros,      @fecha,      @codsubusu,      @ctaingreso,      @concepto,      @baseimp,      @iva,      @irpf,      @total,      @yearfact,      @inumfactura,      @subusufact,      @serie,      @tipoprof,      @linealinefact,      @ctaiva,      @ctairpf,      @unidades,      @fpreciounitario,      @porrecargo,      @poriva,      @porirpf,      @tipo,      @bhonoarticulo,      @lineacuentas,      @inumexp,      @iyear,      @origen,      @factura,      @idarticulo,      @idalmacen,      @lote,      @tipounidad,      @bselloteauto,      @referencia,      @pordctolinea,      @fimportedcto,      @bmovstock,      @idlineCor,      @totlineCor,      @notas,      @inumexpalum,      @iyearexpalum,      @ilineaexpalum,      @icodclirelacionado  )  SET @idRetorno = SCOPE_IDENTITY() ";

            // Parameter names come from lineprevcobros.crearParametrosLineprevcobros and must
            // match every @name in the column list above.
            List<Parametro> parametros = lineprevcobros.crearParametrosLineprevcobros(lineaprevision);
            SqlParameter p_return = new SqlParameter();
            p_return.DbType = DbType.Int32;
            p_return.ParameterName = "@idRetorno";
            p_return.Value = 0;
            p_return.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                                 consulta, parametros, p_return);
            return Convert.ToInt32(p_return.Value);
        }

        /// <summary>
        /// Loads one line by id, or returns null when no row has that id.
        /// </summary>
        public lineprevcobros obtenerLineaPrevisionCobro(string instancia, int numEmpresa, int id)
        {
            string consulta = "SELECT * FROM lineprevcobros WHERE id = @id";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabDatos= FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            
            if(tabDatos.Rows.Count==0)
                return null;
            
            // Only the first row is mapped, since id selects at most one line when it is the
            // table's identity key.
            return lineprevcobros.getLineprevcobrosFromDataRow(tabDatos.Rows[0]);
        }
    }
}
