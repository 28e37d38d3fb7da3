/*
 * Reads and updates the cobro forecasts (prevcobros) of one company database. Every method
 * resolves the company connection from instancia and numEmpresa, binds its values as named
 * parameters and runs one statement through FactoriaConexionSqlServer. The result comes back as a
 * list, a flag, a total or the raw table. An official invoice is matched by (inumfactura,
 * yearfact, subusufact, serie) with factura = 1, and a proforma by (inumfactura, yearfact,
 * subusufact, tipoprof) with factura = 2. Receipts are read from recibos and remittance lines from
 * linereme; nothing is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Clases;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;

namespace Modelo.DAOs.CobrosDao
{
    public partial class CobrosDaoSqlServer
    {
        /// <summary>
        /// Returns the forecasts of an official invoice that are settled in some way. impagado must
        /// be 0 or NULL, and then either cobrado is 1 or some linereme row points at the forecast.
        /// For example, a forecast with cobrado NULL that appears in linereme is returned, while
        /// one with cobrado 1 and impagado 1 is not. The statement has no ORDER BY, so rows come
        /// back in whatever order the server gives.
        /// </summary>
        public List<prevcobros> BuscarPrevisionCobroFacturaCobradasoRemesadas(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact,
                                                                                string serie)
        {
            // isnull turns NULL flags into 0, so a forecast never marked either way counts as not
            // impagado and not cobrado; the IN subquery only looks at linereme rows that actually
            // carry a forecast id.
            string sql = @" select * from prevcobros 
								 where factura = 1 and inumfactura = @inumfactura and yearfact = @yearfact and subusufact = @subusufact and serie = @serie 
                                 and ((isnull(impagado,0)=0) and ((isnull(cobrado,0)=1) or (id in (select idprevcobros from linereme where idprevcobros is not null))))";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "subusufact", subusufact));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            // numEmpresa chooses the company database; the common database of the instance is not
            // touched by any method here.
            DataTable tabla = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            List<prevcobros> listaPrevCobros = new List<prevcobros>();
            foreach (DataRow row in tabla.Rows)
                listaPrevCobros.Add(prevcobros.getPrevcobrosFromDataRow(row, false));
            return listaPrevCobros;
        }

        /// <summary>
        /// Returns the ids of forecasts linked through lineprevcobros to one expedient line
        /// (inumexpalum, iyearexpalum, ilineaexpalum) that are still fully open. Open means not
        /// cobrado, not impagado, not attached to an invoice or proforma (factura NULL or 0), and
        /// absent from every remittance line. DISTINCT collapses several lineprevcobros rows of the
        /// same forecast, so each id appears once.
        /// </summary>
        public List<int> ObtenerPrevCobrosExpAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // The count subquery equal to 0 keeps only forecasts that have no linereme row at all,
            // remitted or not.
            string sql = " select distinct(L.idprevcobros)  from lineprevcobros L " +
                         " inner join prevcobros P on P.id=L.idprevcobros " +
                         " where L.inumexpalum= @inumexp and L.iyearexpalum=@iyear and L.ilineaexpalum=@linea and isnull(P.cobrado,0)=0 and isnull(P.impagado,0)=0 and isnull(P.factura,0)=0  and ((select count(*) from linereme where linereme.idprevcobros=P.id)=0) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            DataTable tabla = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The inner join requires L.idprevcobros to equal an existing P.id, so column 0 is
            // never NULL and int.Parse always receives digits; going through ToString accepts
            // whatever integer type the column has.
            var ids = tabla.AsEnumerable().Select((x) => int.Parse(x[0].ToString())).ToList();
            return ids;
        }

        /// <summary>
        /// Returns true when the proforma (factura = 2 with the given tipoprof) has at least one
        /// forecast with impagado = 1. Flags stored as NULL do not match, because this comparison
        /// has no isnull. A proforma with no forecasts at all gives false.
        /// </summary>
        public bool EsProformaConPrevCobrosCobSoloImpagados(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            bool seCumple = true;

            string sql = @"select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu  and tipoprof=@tipoprof and factura=2 and impagado=1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "tipoprof", tipoprof));
            DataTable tabla = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Only the row count matters; the selected ids are discarded.
            if (tabla.Rows.Count > 0) seCumple = true;
            else seCumple = false;

            return seCumple;
        }

        /// <summary>
        /// Builds the forecast listing as a DataTable: a fixed SELECT with left joins, then one
        /// condition for each filter that is set, then an optional ORDER BY. Because of the left
        /// join to linereme, a forecast that appears in several remittance lines comes back once
        /// per line. Forecasts without a remittance, invoice, proforma, client or expedient still
        /// appear, with NULL in those columns.
        /// </summary>
        public System.Data.DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, prevcobrosbusc filtros, string orderby, List<int> filtroCentros, List<int> idsprevcobros = null)
        {
            // Several columns are renamed (fechagasing, realizada, ctaacrcli, ctagasing) and tipo
            // is always 1. tipofactura reads factura 1 as 'Factura Oficial'; for factura 2 it
            // reads tipoprof 2 as 'Presupuesto', 3 as 'Albarán' and anything else as 'Factura
            // Proforma'; other values give ''. estaremesado is 1 only when a linereme row with a
            // date was joined. fechafact comes from facturas for factura 1 and from proforma for
            // 2.
            string sql = "SELECT p.fechaingreso as fechagasing,p.fecha,p.nombrecli as cliente,p.formapago,p.total,p.concepto, isnull(p.cobrado, 0) as realizada,p.fechacobro as fecharealizada," +
                        "p.serie,p.inumfactura as inumfact,p.yearfact,p.diariocobro,p.asientocobro,p.ctacliente as ctaacrcli,p.ctacajban,p.ctaingreso as ctagasing,1 as tipo,p.baseimp," +
                        "p.iva,p.irpf,p.codsubusu,p.factura,p.notas,p.yearcontacobro,p.subusufact,p.id,p.impagado,p.fechaimpagado,p.diarioimpagado,p.lineacobro,p.ctacobrado,p.lineaimpagado,p.ctaimpagado,p.asientoimpagado,p.yearcontaimpagado,p.tipoprof,p.origen,"+
                        "p.iyear,p.inumexp,p.bproformarel,p.inumproformarel,p.yearproformarel,p.codsubusuproformarel,p.tipoproformarel,p.facturar,p.ctaiva,p.ctairpf,p.idcentros,p.idarticulo,p.bhonoarticulo,"+
                        "(case p.factura when 1 then 'Factura Oficial' when 2 then (case p.tipoprof when 2 then 'Presupuesto' when 3 then 'Albarán' else 'Factura Proforma' end)  else '' end) as tipofactura,"+
                        "l.fecha as fecharemesa,(case isnull(l.fecha,'') when '' then 0 else 1 end) as estaremesado,r.banco as banco,"+
                        "(case p.factura when 1 then f.fecha when 2 then prof.fecha end) as fechafact,f.tipologia1 as tip1,f.tipologia2 as tip2,f.tipologia3 as tip3," +
                        "coalesce(exp.descripcion, '') descexpediente, coalesce(cli.snifcli, '') cifcliente, cli.fechaalta as fechaaltacliente,p.periodica,p.unidades,p.fpreciounitario,p.poriva,"+
                        "p.porrecargo,p.porirpf,p.importeimpagado,p.tipoimpago, p.numticket, p.cobroodontograma, S.nombre AS susuario " +
                        "FROM prevcobros p " +
                        " left join subusu S on P.codsubusu = S.icodsubusu" +
                        " left join linereme l on l.idprevcobros=p.id " +
                        " left join remesas r on l.idremesa=r.idremesa " +
                        " left join facturas f on f.yearfact=p.yearfact and f.inumfactura=p.inumfactura and f.codsubusu=p.subusufact and f.serie=p.serie " +
                        " left join proforma prof on prof.yearfact=p.yearfact and prof.inumfactura=p.inumfactura and prof.codsubusu=p.subusufact and prof.tipoprof=p.tipoprof " +
                        " left join clientes cli on p.inumexp=cli.icodcli and p.origen='cli' " +
                        " left join expedien exp on p.inumexp=exp.inumexp and p.iyear=exp.iyear and p.origen='exp' ";
            // prefijo starts as WHERE and becomes AND after the first appended condition, so the
            // filters can be combined in any mix without a dangling AND.
            string prefijo = " WHERE ";
            List<Parametro> parametros = new List<Parametro>();

            if (filtroCentros != null && filtroCentros.Count > 0)
            {
                // The centre condition comes from CentrosDao.getWhereCentros applied to
                // coalesce(p.idcentros,0), so a forecast without a centre is checked as centre 0.
                // The parentheses keep whatever that text contains apart from the conditions that
                // follow.
                sql = sql + prefijo + "(" + Modelo.Factorias.FactoriaDAOs.CentrosDao.getWhereCentros("", "coalesce(p.idcentros,0)", filtroCentros) + ")";
                prefijo = " AND ";
            }

            // Keeps only uninvoiced client forecasts. factura must be NULL or neither 1 nor 2; AND
            // binds tighter than OR, so the test reads NULL OR (not 1 AND not 2). formapago must
            // be other than 'Otros', origen must be 'cli' and inumexp must be positive.
            if (filtros.cobroFacturado == false)
            {
                sql = sql + prefijo + " (p.factura is null OR p.factura <> 1 AND p.factura <> 2) AND p.formapago not like 'Otros' AND p.origen like 'cli' AND p.inumexp is not null AND p.inumexp > 0 ";
                prefijo = " AND ";
            }

            // The cli.* conditions (tipobd, icodcli, fechaalta) can only hold for rows joined to
            // clientes, which needs origen 'cli'. Expedient rows have NULL there and drop out as
            // soon as any of these filters is set.
            if (filtros.tipoCliente != null)
            {
                sql = sql + prefijo + " cli.tipobd = @tipobd";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.Int32, "tipobd", filtros.tipoCliente.Value));
            }

            if (filtros.icodcli != null)
            {
                sql = sql + prefijo + " cli.icodcli = @icodcli";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", filtros.icodcli.Value));
            }

            if (filtros.codsubusu != null)
            {
                sql = sql + prefijo + " p.codsubusu = @codsubusu";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", filtros.codsubusu.Value));
            }

            if (!String.IsNullOrEmpty(filtros.concepto))
            {
                // LIKE uses the value exactly as given and no % is added here. A value without
                // wildcards therefore behaves as an exact match, and partial searches need the
                // wildcards already in filtros.concepto; the same holds for formapago below.
                sql = sql + prefijo + " p.concepto like @concepto";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.String, "concepto", filtros.concepto));
            }

            if (!String.IsNullOrEmpty(filtros.formapago))
            {
                sql = sql + prefijo + " p.formapago like @formapago";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.String, "formapago", filtros.formapago));
            }

            // Each date range keeps only the date part. The lower bound is inclusive from 00:00 of
            // its day. The upper bound is sent as the following day and compared with <, so every
            // time on the last day is included: an end day D becomes p.fechacobro < D+1 at 00:00.
            if (filtros.fechacobroInicio != null)
            {
                sql = sql + prefijo + " p.fechacobro >= @fechacobroinicio";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechacobroinicio", filtros.fechacobroInicio.Value.Date));
            }

            if (filtros.fechacobroFin != null)
            {
                sql = sql + prefijo + " p.fechacobro < @fechacobrofin";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechacobrofin", filtros.fechacobroFin.Value.Date.AddDays(1)));
            }

            if (filtros.fechaVencimientoInicio != null)
            {
                sql = sql + prefijo + " p.fecha >= @fechavencimientoinicio";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechavencimientoinicio", filtros.fechaVencimientoInicio.Value.Date));
            }

            if (filtros.fechaVencimientoFin != null)
            {
                sql = sql + prefijo + " p.fecha < @fechavencimientofin";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechavencimientofin", filtros.fechaVencimientoFin.Value.Date.AddDays(1)));
            }

            if (filtros.fechaInicio != null)
            {
                sql = sql + prefijo + " p.fechaingreso >= @fechainicio";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechainicio", filtros.fechaInicio.Value.Date));
            }

            if (filtros.fechaFin != null)
            {
                sql = sql + prefijo + " p.fechaingreso < @fechafin";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechafin", filtros.fechaFin.Value.Date.AddDays(1)));
            }
            // The client registration range follows the same rule as the other dates and, being a
            // cli column, also leaves out every non-client forecast.
            if (filtros.fechaAltaClienteInicio != null)
            {
                sql = sql + prefijo + " cli.fechaalta >= @fechaAltaClienteInicio";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaAltaClienteInicio", filtros.fechaAltaClienteInicio.Value.Date));
            }

            if (filtros.fechaAltaClienteFin != null)
            {
                sql = sql + prefijo + " cli.fechaalta < @fechaAltaClienteFin";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaAltaClienteFin", filtros.fechaAltaClienteFin.Value.Date.AddDays(1)));
            }

            // Both amount bounds are inclusive; setting only one leaves the other side open.
            if (filtros.totalDesde != null)
            {
                sql = sql + prefijo + " p.total >= @totalDesde";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.Decimal, "totalDesde", filtros.totalDesde.Value));
            }

            if (filtros.totalHasta != null)
            {
                sql = sql + prefijo + " p.total <= @totalHasta";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.Decimal, "totalHasta", filtros.totalHasta.Value));
            }

            // Only whether marcaFacturar has a value is tested; any value adds facturar = 1.
            if (filtros.marcaFacturar != null)
            {
                sql = sql + prefijo + " p.facturar = 1";
                prefijo = " AND ";
            }

            // cobrado 0 also accepts NULL flags; any other value requires cobrado = 1.
            if (filtros.cobrado != null)
            {
                if (filtros.cobrado == 0)
                    sql = sql + prefijo + " (p.cobrado =0 OR p.cobrado is NULL)";
                else
                    sql = sql + prefijo + " p.cobrado = 1";
                prefijo = " AND ";
            }

            // The related-expedient filter applies only when both number and year are given; one
            // without the other adds nothing.
            if (filtros.inumexprelacionado != null && filtros.iyearrelacionado != null)
            {
                sql = sql + prefijo + " p.inumexprelacionado = @inumexprelacionado AND p.iyearrelacionado = @iyearrelacionado";
                prefijo = " AND ";
                parametros.Add(new Parametro(System.Data.DbType.Int32, "iyearrelacionado", filtros.iyearrelacionado.Value));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexprelacionado", filtros.inumexprelacionado.Value));
            }

            // Ids are written into the text as integers joined by commas, so [4, 9] gives p.id IN
            // (4,9). A null or empty list adds nothing. prefijo is not updated afterwards because
            // only ORDER BY can follow.
            if (idsprevcobros != null && idsprevcobros.Count > 0)
            {
                sql += string.Format("{0}p.id IN ({1})", prefijo, string.Join(",", idsprevcobros));
            }

            // orderby is appended verbatim, so it must be a valid sort list for this SELECT;
            // column aliases such as fechafact are accepted by SQL Server there. An empty string
            // leaves the order to the server.
            if (orderby != "")
                sql = sql + " ORDER BY " + orderby;

            return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns true when any receipt, remitted or not, refers to the forecast. The UNION reads
        /// recibos and linereme, so the result equals previsionCobroPerteneceAReciboRemesado or
        /// previsionCobroPerteneceAReciboSinRemesar.
        /// </summary>
        public bool previsionCobroPerteneceARecibo(string instancia, int numEmpresa, int id)
        {
            string sql = " select nrecibo from recibos where idprevcobros=@id " +
                " UNION " +
                " select nrecibo from linereme where idprevcobros=@id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            DataTable tblRecibos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return (tblRecibos.Rows.Count > 0);
        }

        /// <summary>
        /// Only remittance lines are checked, so a receipt that is only in recibos does not count
        /// here.
        /// </summary>
        public bool previsionCobroPerteneceAReciboRemesado(string instancia, int numEmpresa, int id)
        {
            string sql = " select nrecibo from linereme where idprevcobros=@id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            DataTable tblRecibos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return (tblRecibos.Rows.Count > 0);
        }

        /// <summary>
        /// Only recibos is checked, so a forecast whose receipt exists only as a linereme row gives
        /// false.
        /// </summary>
        public bool previsionCobroPerteneceAReciboSinRemesar(string instancia, int numEmpresa, int id)
        {
            string sql = " select nrecibo from recibos where idprevcobros=@id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            DataTable tblRecibos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return (tblRecibos.Rows.Count > 0);
        }

        /// <summary>
        /// Copies the client's bank and mandate data into every receipt row of the forecast. When
        /// the forecast has no receipt, the UPDATE matches nothing and leaves the tables as they
        /// were.
        /// </summary>
        public void actualizarDatosBancariosRecibo(string instancia, int numEmpresa, int id, clientes cliente)
        {
            string sql = "UPDATE recibos " +
                    " SET iban = @iban, bicswift = @bicswift, cuentabanco = @cuentabanco, nmandato = @nmandato, fmandato = @fmandato " +
                    " WHERE idprevcobros = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.String, "iban", cliente.IBAN));
            parametros.Add(new Parametro(System.Data.DbType.String, "bicswift", cliente.BicSwift));
            parametros.Add(new Parametro(System.Data.DbType.String, "cuentabanco", cliente.cuentabanco));
            parametros.Add(new Parametro(System.Data.DbType.String, "nmandato", cliente.nmandato));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fmandato", cliente.fmandato));

            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Sums every forecast total of the official invoice, whether cobrado, impagado or neither.
        /// When the sum has no value, which is what SUM gives over no rows, the method returns 0.
        /// </summary>
        public decimal obtenerTotalPrevisionesFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string sql = "select sum(total) as totprevision  from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and serie=@serie and factura=1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            decimal? totalPrev = FactoriaConexionSqlServer.getNullableDecimal(resultado);
            return totalPrev.HasValue ? totalPrev.Value : 0;
        }

        /// <summary>
        /// Computes the same total as obtenerTotalPrevisionesFactura, but leaves out forecasts
        /// whose tipoimpago is 'Perdido definitivo'. The explicit is null test keeps forecasts
        /// without tipoimpago, which &lt;&gt; alone would drop because a comparison with NULL is
        /// never true.
        /// </summary>
        public decimal obtenerTotalPrevisionesFacturaConImpagadoDefinitivo(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string sql = "select sum(total) as totprevision " +
                "from prevcobros p " +
                "left	join fradevol f on p.inumfactura = f.inumfactura and p.yearfact = f.yearfact and p.codsubusu = f.codsubusu and p.fecha = f.fecha " +
                "where p.yearfact = @yearfact and p.inumfactura = @inumfactura and p.subusufact = @codsubusu and p.serie = @serie and p.factura = 1 and (p.tipoimpago <>'Perdido definitivo' or p.tipoimpago is null)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "serie", serie));
            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            decimal? totalPrev = FactoriaConexionSqlServer.getNullableDecimal(resultado);
            return totalPrev.HasValue ? totalPrev.Value : 0;
        }

        /// <summary>
        /// Returns one row with three sums over the client's forecasts (origen 'cli', with inumexp
        /// holding the client code): all totals, totals of cobrado forecasts, and importeimpagado
        /// of impagado ones. For example, forecasts (total 100, cobrado 1) and (total 50, cobrado
        /// 0, impagado 1, importeimpagado 30) give 150, 100 and 30.
        /// </summary>
        public DataRow obtenerTotalPrevisionesCliente(string instancia, int numEmpresa, int icodcli, bool impagado = false, SqlFilter filtro = null)
        {
            // Without GROUP BY the aggregate returns exactly one row even when nothing matches,
            // and ISNULL turns those sums into 0.
            string sql = "SELECT ISNULL(SUM(total), 0) AS totalPrev, " +
                "ISNULL(SUM(CASE ISNULL(cobrado, 0) WHEN 0 THEN 0 ELSE total END), 0) as totalCobrado, " +
                "ISNULL(SUM(CASE ISNULL(impagado, 0) WHEN 0 THEN 0 ELSE importeimpagado END), 0) AS totalImpagado " +
                "from prevcobros where origen = 'cli' and inumexp = @codcli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codcli", icodcli));

            if (filtro != null)
            {
                // The extra filter brings its own parameters and WHERE text from SqlFilter and is
                // joined with AND, so its parameter names must differ from codcli.
                parametros.AddRange(filtro.CreateParams());
                sql += string.Format(" AND {0}", filtro.CreateWhere());
            }

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count == 1)
                return tabla.Rows[0];
            return null;
        }

        /// <summary>
        /// Totals the proforma's own forecasts (factura 2 with its tipoprof) plus forecasts that
        /// point at it through the bproformarel fields. A row meeting both sides of the OR is
        /// summed only once, and no matching rows give 0.
        /// </summary>
        public decimal obtenerTotalPrevisionesProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            string sql = "select sum(total) as totprevision  from prevcobros where (yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu and tipoprof=@tipoprof and factura=2) " +
                " OR (bproformarel=1 and inumproformarel=@inumfactura and yearproformarel=@yearfact and codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "tipoprof", tipoprof));
            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            decimal? totalPrev = FactoriaConexionSqlServer.getNullableDecimal(resultado);
            return totalPrev.HasValue ? totalPrev.Value : 0;
        }
    }
}
