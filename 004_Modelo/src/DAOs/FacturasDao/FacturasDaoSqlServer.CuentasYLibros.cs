/*
 * Reads and deletes the account entries behind an invoice, works out the next document number,
 * checks receipts and remittances, and builds the income, IRPF withholding and disbursement books,
 * the related-documents list and the invoice-series lookups. Each method builds SQL text, collects
 * its values as Parametro objects and gets the company connection from the configuration by
 * instancia and numEmpresa. It then runs the statement through FactoriaConexionSqlServer, reading
 * or writing. Results come back as a DataTable, turned into entities only where a parse helper is
 * called. getSelectDocPrevios supplies the shared column list that ObtenerDocumentosRelacionados
 * unions, and tieneRecibosRemesados answers through fechaReciboRemesado.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Modelo.Entidades;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Utilidades;
using Modelo.Servicios;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion;


namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Returns the invoiced account entries of one invoice, keyed by year, number, codsubusu
        /// and serie. They come from the expediente ledger when origen is "exp" and from the client
        /// ledger for any other value. Only rows with facturado = 'S' and no tipoprof are returned.
        /// </summary>
        public List<ICuenta> ObtenerListaCuentasFactura(string instancia,
            int numEmpresa, 
            int yearfact, 
            int inumfactura, 
            int codsubusu, 
            string serie, 
            string origen,
            bool ObtenerTotallinea = false,
            bool ordenarPorNumero = false)

        {
            // Every origen other than "exp", including null, falls to the client ledger.
            string tabla = (origen == "exp") ? "cuenexpe" : "cuencli";
            // Ties each account entry to the invoice line built from it by expediente (or client
            // code), date, line number and invoice key. Because the join is a left join, entries
            // with no matching line still come back.
            string joinLineFact = (origen == "exp") ? "left join linefact L on L.inumexpexho =C.inumexp and L.iyear=C.iyear" +
                " and L.fechaconcep=C.dfecha and L.lineacuentas = C.linea and l.yearfact = c.yearfact and l.inumfactura = c.inumfactura and l.codsubusu = c.subusu " : 
                "left join linefact L on L.inumexpexho = C.icodcli and L.fechaconcep = C.dfecha and L.lineacuentas = C.linea and l.yearfact = c.yearfact and l.inumfactura = c.inumfactura and l.codsubusu = c.subusu ";
            // With ObtenerTotallinea the line's euro total is added as column totalportotales. It
            // is NULL when the left join found no line.
            string condicionTotalLinea = ObtenerTotallinea ? ",L.totaleuro as totalportotales":"";
            // COALESCE puts entries with no numero after the numbered ones by sorting them as
            // 99999. When the flag is false this is null, and C# interpolation turns null into an
            // empty string, so the ORDER BY keeps only the date.
            string condicionOrden = ordenarPorNumero ? "COALESCE(C.numero, 99999)," : null;

            // The rows are always sorted by date as the last key, so entries sharing a number, or
            // all entries when unnumbered, keep chronological order.
            string consulta = $@"  SELECT 
					C.* {condicionTotalLinea}
				FROM 
					{tabla} C
				{joinLineFact}
				WHERE 
					C.facturado = 'S' AND C.tipoprof IS NULL AND
					C.yearfact = @yearfact AND C.inumfactura = @inumfactura AND 
					C.codsubusu = @codsubusu AND C.serie = @serie 
				ORDER BY {condicionOrden}
					C.dfecha ASC ";
				
			List<Parametro> lstParametros = new List<Parametro>();
			lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			lstParametros.Add(new Parametro(DbType.String, "serie", serie));

            DataTable tblCuentas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);

            List<ICuenta> cuentas = new List<ICuenta>();
            foreach (DataRow fila in tblCuentas.Rows)
            {
                // The parser must match the table chosen above, because the two ledgers have
                // different column sets.
                if (origen == "exp")
                    cuentas.Add(ICuenta.parsearFilaCuenexpe(fila));
                else
                    cuentas.Add(ICuenta.parsearFilaCuencli(fila));

             
            }

            return cuentas;
        }


        /// <summary>
        /// Returns the next free number for a document class in a year: the highest stored
        /// inumfactura plus one. For example, a stored maximum of 57 gives 58. Official invoices
        /// are counted in facturas, and every other listed class in proforma, filtered by tipoprof.
        /// </summary>
        public int maxCodigo(string instancia, int numEmpresa, Servicios.ServicioFacturacion.ClaseCuenta clase, int? yearfact = null)
        {
            // Without a year, today's year is counted.
            yearfact = yearfact ?? DateTime.Today.Year;

			string consulta = "SELECT MAX(inumfactura) as 'maxcodigo' FROM ";
			// Any class not listed below throws before a query runs.
			switch (clase)
			{
                case ServicioFacturacion.ClaseCuenta.OFICIAL:
					consulta += " facturas WHERE yearfact = @yearfact ";
					break;
                case ServicioFacturacion.ClaseCuenta.PROFORMA:
                case ServicioFacturacion.ClaseCuenta.PRESUPUESTO:
                case ServicioFacturacion.ClaseCuenta.ALBARAN:
                case ServicioFacturacion.ClaseCuenta.PEDIDO:
                case ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO:
					// The enum's integer value is written into the SQL as the tipoprof filter, so
					// each class numbers its documents independently within the same proforma
					// table.
					consulta += " proforma WHERE yearfact = @yearfact AND tipoprof = " + (int)clase;
					break;
				default:
					throw new Exception("Clase incorrecta");
			}

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            DataTable tblMaxCodigo = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            // MAX over no rows yields one row holding NULL, which arrives as DBNull. That case is
            // the first document of the year.
            if (!(tblMaxCodigo.Rows[0]["maxcodigo"] is DBNull))
            {
                return Convert.ToInt32(tblMaxCodigo.Rows[0]["maxcodigo"]) + 1;
            }
            else
            {
                return 1; // no tiene facturas es la primera.
            }
        }

        /// <summary>
        /// Deletes every client-ledger entry linked to the given invoice key.
        /// </summary>
        public void eliminarCuentasFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool berapresupuesto = false)
        {
            string consulta = "DELETE cuencli WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie ";
            // With berapresupuesto, only entries whose clasecuenta is 0 are removed, and the
            // others of the same invoice stay.
            if (berapresupuesto)
                consulta += " and clasecuenta = 0";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
        }

        /// <summary>
        /// Same deletion as eliminarCuentasFactura but against the expediente ledger, with no
        /// clasecuenta option.
        /// </summary>
        public void eliminarCuentasFacturaExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string consulta = "DELETE cuenexpe WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie ";
            List<Parametro> lstParametros = new List<Parametro>();
			lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			lstParametros.Add(new Parametro(DbType.String, "serie", serie)); 
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
        }

        /// <summary>
        /// True when at least one receipt row matches the invoice key.
        /// </summary>
        public bool tieneRecibos(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie) {
            // A null serie is matched with IS NULL, because comparing a column with a null value
            // never matches in SQL.
            string consulta = "select nrecibo,idprevcobros from recibos where yearfact=@yearfact and numfactura=@inumfactura and codsubusu=@codsubusu " + ((serie == null) ? " AND serie IS NULL " : " and serie=@serie");
            return ejecutarConsultaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, consulta).Rows.Count > 0;
        }

        /// <summary>
        /// Returns the date of a remittance line for the invoice, or null when the invoice has no
        /// remittance line.
        /// </summary>
        public DateTime? fechaReciboRemesado(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie) {
            string consulta = "select fecha from linereme where yearfact=@yearfact and factura=@inumfactura and codsubusu=@codsubusu and " + ((serie == null) ? "serie is NULL " : "serie=@serie");
            DataTable reciboRemesado = ejecutarConsultaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, consulta);
            // With no ORDER BY, if several lines match, the date comes from whichever row the
            // database returns first.
            if (reciboRemesado.Rows.Count == 0)
                return null;

            // getNullableDateTime converts the cell, so a row whose date cell is empty can still
            // lead to a null result.
            return FactoriaConexionSqlServer.getNullableDateTime(reciboRemesado.Rows[0]["fecha"]);
        }

        /// <summary>
        /// Depends on fechaReciboRemesado: a remittance line that exists but yields a null date
        /// counts as not remitted.
        /// </summary>
        public bool tieneRecibosRemesados(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie) {
            return fechaReciboRemesado(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie) != null;
        }

        /// <summary>
        /// Builds the income book from invoice lines whose tipo starts with "hono", within an
        /// inclusive date range. Each row carries the line base, VAT rate, VAT, surcharge, IRPF and
        /// total, along with invoice and client data. The ejercicio number is prefixed to the
        /// accounts table name to pick that year's chart of accounts.
        /// </summary>
        public DataTable obtenerLibroIngresos(string instancia, int numEmpresa, int ejercicio, bool bant303, DateTime desde, DateTime hasta, int? subusu, int orderby)
        {
            // baseimp is the line's outgoing amount minus its discount, with NULL read as 0. For
            // example, 100 and 10 give 90. In this variant the VAT percentage and equivalence
            // surcharge come from the tipoiva row linked through the VAT account.
            string consulta1 = @"select f.fecha,(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp,T.iva as porimpuesto,
								l.totalIvaEuro as totaliva,isnull(T.recequ,0) as recargo,l.totalIrpfEuro,
								l.TotalEuro as total,f.inumfactura as numfactura,f.serie,f.yearfact as ano,f.codsubusu,f.nombrecli,f.nifcli,l.iva,
								(isnull(f.totalderechoseuro,0)-isnull(f.totaldctoeuro,0)) as baseimpfact,c2.numcta, 
								'eur' as tipomoneda, c2.recargo as tienerec, cast(0 as money) AS recargovalor from linefact l 
								left join [" + ejercicio + @"cuentas] C2 on (C2.numcta=l.ctaiva) 
								left join tipoiva T on (T.idiva=C2.idiva) 
								inner join facturas f on (l.inumfactura=f.inumfactura and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu and l.serie=f.serie) 
								where (l.tipo  like 'hono%')";

            // In this variant the VAT and surcharge percentages come from the line itself, so no
            // tipoiva join is needed. The result columns match those of the other variant, so
            // callers read both the same way.
            string consulta2 = @"select f.fecha,(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp, 
								l.poriva as porimpuesto,l.totalIvaEuro as totaliva,isnull(l.porrecargo, 0) as recargo,l.totalIrpfEuro, 
								l.TotalEuro as total,f.inumfactura as numfactura,f.serie,f.yearfact as ano,f.codsubusu,f.nombrecli,f.nifcli,l.iva, 
								(isnull(f.totalderechoseuro,0)-isnull(f.totaldctoeuro,0)) as baseimpfact, 
								c2.numcta, 'eur' as tipomoneda, c2.recargo as tienerec , cast(0 as money) AS recargovalor
								from linefact l 
								left join [" + ejercicio + @"cuentas] C2 on (C2.numcta=l.ctaiva) 
								inner join facturas f on (l.inumfactura=f.inumfactura
								and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu and l.serie=f.serie) 
								where l.tipo  like 'hono%'";

            // bant303 chooses where the rates are read from: the tax table when true, the line
            // when false.
            string consulta = bant303 ? consulta1 : consulta2;

            // Both bounds are inclusive, so a document dated exactly on hasta is included.
            consulta = consulta + " and fecha >= @desde and fecha <= @hasta";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.DateTime, "desde", desde));
            lstParametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
            // A null subusu means no filter, zero or more matches that exact code, and a negative
            // value selects every code below 1.
            if (subusu != null)
            {
                if (subusu >= 0)
                {
                    consulta = consulta + " and f.codsubusu = @subusu ";
                    lstParametros.Add(new Parametro(DbType.Int32, "subusu", subusu.Value));
                }
                else
                {
                    // For example, -1 keeps invoices with codsubusu 0 or below and no parameter is
                    // added.
                    consulta = consulta + " and f.codsubusu < 1 ";
                }
            }
            // Only 0 (by number) and 1 (by date) add an ORDER BY, and any other value leaves the
            // rows unsorted.
            if (orderby == 0) consulta = consulta + " order by f.inumfactura ";
            if (orderby == 1) consulta = consulta + " order by f.fecha ";
            DataTable tblSQL = null;
            tblSQL = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            return tblSQL;
        }

        /// <summary>
        /// Builds the IRPF withholding book: one row per invoice that has a non-zero IRPF total,
        /// with the line IRPF and line base summed over its lines within the inclusive date range.
        /// </summary>
        public DataTable obtenerLibroIrpfVentas(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, int orderby)
        {
            // numfactura is returned as text, and baseimp subtracts discounts per line before
            // summing. For example, lines of 100−10 and 50−0 give 140.
            string consulta = @"Select f.fecha,f.irpf as porimpuesto,sum(l.totalirpfeuro) as importeeuro, 
			cast(f.inumfactura as varchar) as numfactura,f.nombrecli as descripcion,f.nifcli as nif, 
			sum(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp 
			from linefact l 
			left join facturas f on (l.inumfactura=f.inumfactura and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu  and l.serie=f.serie) 
			where (f.totalirpfeuro<>0) and fecha >= @desde and fecha <= @hasta ";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.DateTime, "desde", desde));
            lstParametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
            if (subusu != null)
            {
                if (subusu >= 0)
                {
                    consulta = consulta + " and f.codsubusu = @subusu ";
                    lstParametros.Add(new Parametro(DbType.Int32, "subusu", subusu.Value));
                }
                else
                {
                    consulta = consulta + " and f.codsubusu < 1 ";
                }
            }
            // Grouping also by year, codsubusu and serie keeps invoices that share a number but
            // differ in any of these as separate rows.
            consulta = consulta + " group by f.fecha,f.irpf,f.inumfactura,f.nombrecli,f.nifcli,f.yearfact,f.codsubusu,f.serie";
            if (orderby == 0) consulta = consulta + " order by f.inumfactura ";
            if (orderby == 1) consulta = consulta + " order by f.fecha ";
            DataTable tblSQL = null;

            tblSQL = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            return tblSQL;
        }

        /// <summary>
        /// Builds the disbursement book by combining advance-payment (PROVISION) and expense
        /// (GASTO) entries from the expediente ledger and the client ledger, dated within an
        /// inclusive range. Tipo marks the source as 'exp' or 'cli', and tipocuen labels each row
        /// PROVISIONES or SUPLIDOS.
        /// </summary>
        public DataTable obtenerLibroSuplidos(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, int orderby)
        {
			// Provisions take the incoming amount and expenses the outgoing one. The text opens a
			// parenthesis that the second part closes.
			string consulta1 = @"(Select C.iNumExp as NumDcto,C.iYear,'exp' as Tipo,dFecha,sDescripcion,
								case when sTipo like 'PROVISION' then fEntradas else fSalidas end as Importe, 
								case when sTipo like 'PROVISION' then fEntradasEuro else fSalidasEuro end as ImporteEuro,
								E.codcliente,
								c2.snombrecli as NOMBRECLI,c2.snifcli as NIFCLI,cast(E.expediente as varchar) as expediente,t.tipoexp,
								case when sTipo like 'PROVISION' then 'PROVISIONES' else 'SUPLIDOS' end as tipocuen 
								from CUENEXPE C, EXPEDIEN E left join clientes c2 on E.codcliente=c2.icodcli left join tipoexp t on E.itipoexp=t.codigo
								where C.iNumExp=E.iNumExp and C.iYear=E.iYear and dFecha>=@desde and dFecha<=@hasta and (sTipo='PROVISION' or sTipo='GASTO')";

			// Client-ledger rows have no expediente year, so iyear is 0. The client code is also
			// used as the expediente column, so both halves keep the same column count and order.
			string consulta2 = @") UNION all (Select C.icodcli as NumDcto,0 as iyear, 'cli' as Tipo,dFecha,sDescripcion,
								case when sTipo like 'PROVISION' then fEntradas else fSalidas end as Importe, 
								case when sTipo like 'PROVISION' then fEntradasEuro else fSalidasEuro end as ImporteEuro,
								E.icodcli as codcliente,E.snombrecli as NOMBRECLI,E.snifcli as NIFCLI,E.codigo as expediente,
								'' as tipoexp, case when sTipo like 'PROVISION' then 'PROVISIONES' else 'SUPLIDOS' end as tipocuen 
								from CUENCLI C, CLIENTES E where C.icodcli=E.icodcli and dFecha>=@desde and dFecha<=@hasta and 
								(sTipo='PROVISION' or sTipo='GASTO') ";

			string consulta = consulta1;
			List<Parametro> lstParametros = new List<Parametro>();
			lstParametros.Add(new Parametro(DbType.DateTime, "desde", desde));
			lstParametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
			// The subusu filter must be appended to each half separately before they are joined,
			// so that it sits inside each parenthesised select and filters both sources.
			if (subusu != null)
			{
				if (subusu >= 0)
				{
					consulta = consulta + " and C.subusu = @subusu ";
					consulta2 = consulta2 + " and C.subusu = @subusu ";
					lstParametros.Add(new Parametro(DbType.Int32, "subusu", subusu.Value));
				}
				else
				{
					consulta = consulta + " and C.subusu < 1 ";
					consulta2 = consulta2 + " and C.subusu < 1 ";
				}
			}
			// The final parenthesis closes the client half, so ORDER BY applies to the combined
			// result and uses the column aliases.
			consulta = consulta + consulta2 + ")";

            // orderby 0 sorts by document number (expediente or client code) and 1 sorts by date;
            // other values leave the rows unsorted.
            if (orderby == 0) consulta = consulta + " order by NumDcto ";
            if (orderby == 1) consulta = consulta + " order by dFecha ";
            DataTable tblSQL = null;

            tblSQL = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            return tblSQL;
        }

        /// <summary>
        /// Returns a SELECT ... FROM over facturas (alias f) or proforma (alias p) with one shared
        /// column list, so the results can be joined with UNION. Columns that one table lacks are
        /// returned as null. The caller must append the joins, and must join subusu as s, because
        /// s.nombre is selected.
        /// </summary>
        private string getSelectDocPrevios(bool esFactura, string tipo = null) {
            string prefijo = esFactura ? "f" : "p";
            string tipoValido = tipo;
            // A given tipo is inserted as raw SQL, so callers pass a quoted literal. Without one,
            // invoices are labelled Factura and proforma types 1–4 get their names, with anything
            // else labelled Orden de Trabajo.
            if (string.IsNullOrEmpty(tipo))
                tipoValido = esFactura ? "'Factura'" : $"(case {prefijo}.tipoprof when 1 then 'Proforma' when 2 then 'Presupuesto' when 3 then 'Albarán' when 4 then 'Pedido' else 'Orden de Trabajo' end)";
            return $@"select {prefijo}.inumfactura, {prefijo}.yearfact, {prefijo}.fecha, {prefijo}.codsubusu, {(esFactura ? $"{prefijo}.serie" : $"null")} as serie, {(esFactura ? "null" : $"{prefijo}.tipoprof")} as tipoprof, {prefijo}.TotalEuro, 
							{(esFactura ? $"null" : $"{prefijo}.totacuenta")} as totacuenta, {(esFactura ? $"{prefijo}.totalcobros" : $"null")} as totalcobros,{prefijo}.tipologia1, {prefijo}.tipologia2, {prefijo}.tipologia3, 
							{prefijo}.nombrecli, {prefijo}.nifcli, {(esFactura ? "null" : $"{prefijo}.inumfacturada")} as inumfacturada, {prefijo}.fechacobro,
							{tipoValido} as stipoprof,{prefijo}.inumexprelacionado,{prefijo}.iyearrelacionado,
							s.nombre as Usuario
							from {(esFactura ? $"facturas " : $"proforma ")} {prefijo}";
        }

        /// <summary>
        /// Lists documents linked to the given one. A non-null tipoprof treats it as a
        /// proforma-type document, and null treats it as an invoice identified by serie. UNION
        /// removes duplicate rows, so a document referenced by several lines appears once.
        /// </summary>
        public DataTable ObtenerDocumentosRelacionados(string instancia, int numEmpresa, int numFactura, int yearFact, int codsubusu, int? tipoprof, string serie) {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", numFactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearFact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));

            string consulta = null;
            // Proforma case: the first part finds earlier proforma documents referenced by this
            // document's lines, and the second finds invoices whose lines reference this document.
            if (tipoprof != null) {
                consulta = $@"{getSelectDocPrevios(false, null)}
							left join lineprof l
							on l.inumproformarel = p.inumfactura and l.yearproformarel = p.yearfact and l.tipoproformarel = p.tipoprof
							left join subusu s 
							ON S.icodsubusu = p.codsubusu 
							where l.inumfactura = @inumfactura and l.yearfact = @yearfact and l.tipoprof = @tipoprof and l.codsubusu = @codsubusu
							union
							{getSelectDocPrevios(true, null)}
							left join linefact l
							on l.inumfactura = f.inumfactura and l.yearfact = f.yearfact and l.serie = f.serie
							left join subusu s 
							ON S.icodsubusu = f.codsubusu 
							where l.inumproformarel = @inumfactura and l.yearproformarel = @yearfact and l.tipoproformarel = @tipoprof and l.codsubusuproformarel = @codsubusu";
                parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            }
            else {
                // Invoice case: the first part finds proforma documents referenced by the invoice
                // lines. The second finds the invoice this one credits, and the third finds
                // invoices that credit this one.
                consulta = $@"{getSelectDocPrevios(false, null)}
							left join linefact l
							on l.inumproformarel = p.inumfactura and l.yearproformarel = p.yearfact and l.tipoproformarel = p.tipoprof
							left join subusu s 
							ON S.icodsubusu = p.codsubusu 
							where l.inumfactura = @inumfactura and l.yearfact = @yearfact and l.serie = @serie and l.codsubusuproformarel = @codsubusu
							union
							{getSelectDocPrevios(true, "'Factura abonada'")}
							left join facturas fa
							on f.inumfactura = fa.inumfactabonada and f.yearfact = fa.yearfactabonada and f.serie = fa.serieabonada and f.codsubusu = fa.codsubusuabonada
							left join subusu s 
							ON S.icodsubusu = f.codsubusu 
							where fa.inumfactura = @inumfactura and fa.yearfact = @yearfact and fa.serie = @serie and fa.codsubusu = @codsubusu
							union
							{getSelectDocPrevios(true, "'Factura abono'")}
							left join subusu s 
							ON S.icodsubusu = f.codsubusu 
							where f.inumfactabonada = @inumfactura and f.yearfactabonada = @yearfact and f.serieabonada = @serie and f.codsubusuabonada = @codsubusu
							";
                // serie is only bound in this branch and tipoprof only in the other, matching the
                // placeholders each query uses.
                parametros.Add(new Parametro(DbType.String, "serie", serie));
            }
            
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Lists every invoice series with its id and counter, sorted by series name.
        /// </summary>
        public DataTable obtenerSeries(string instancia, int numEmpresa)
        {
            string consulta = "SELECT id, serie, contador FROM ContFactSerie ORDER BY serie ASC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }
        /// <summary>
        /// Returns the series record with the given id, built from the first row, or null when none
        /// exists.
        /// </summary>
        public contFactSerie buscarContfactserie(string instancia, int numEmpresa, int id)
        {
            string consulta = " SELECT * FROM [ContFactSerie]  WHERE id = @id ";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tblContFactSerie = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            if (tblContFactSerie.Rows.Count > 0)
            {
                DataRow fila = tblContFactSerie.Rows[0];
                return getContfactserieFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Returns the counter of the first series matching serie, or -1 when none does. LIKE
        /// treats % and _ in the value as wildcards.
        /// </summary>
        public int obtenerContadorSegunSerie(string instancia, int numEmpresa, string serie)
        {
            string consulta = "SELECT contador FROM ContFactSerie WHERE serie like @serie";
            
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            DataTable tblContFactSerie = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            if (tblContFactSerie.Rows.Count == 0)
            {
                return -1;
            }
            else 
                return Convert.ToInt32(tblContFactSerie.Rows[0][0]);
        }

        /// <summary>
        /// True when a series record other than the one with this id has a matching name. Excluding
        /// the id lets an existing record keep its own name.
        /// </summary>
        public bool ExisteContadorSegunSerie(string instancia, int numEmpresa, string serie, int id)
        {
            string consulta = "SELECT contador FROM ContFactSerie WHERE serie like @serie and id <> @id";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            lstParametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tblContFactSerie = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            if (tblContFactSerie.Rows.Count == 0)
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Looks up the series for an issuer and invoice type. When none matches, it falls back to
        /// the overload that searches by issuer alone.
        /// </summary>
        public contFactSerie buscarContfactseriesSegunIcodcli(string instancia, int numEmpresa, int icodEmisor, int? idtipofact)
        {
            string consulta = " SELECT * FROM [ContFactSerie]  WHERE  icodEmisor = @icodEmisor and idtipofact = @idtipofact ";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));
            lstParametros.Add(new Parametro(DbType.Int32, "idtipofact", idtipofact));
            DataTable tblContFactSerie = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
            if (tblContFactSerie.Rows.Count > 0)
            {
                DataRow fila = tblContFactSerie.Rows[0];
                return getContfactserieFromDataRow(fila);
            }
            else return buscarContfactseriesSegunIcodcli(instancia, numEmpresa, icodEmisor);
        }
    }
}
