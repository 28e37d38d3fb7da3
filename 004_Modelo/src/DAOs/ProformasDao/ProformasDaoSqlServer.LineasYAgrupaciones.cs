/*
 * Reads and writes proforma lines (lineprof), their linked account entries (cuencli or cuenexpe),
 * proforma headers and groupings (profagru) on SQL Server. Each method builds its own SQL text and
 * a list of Parametro, resolves the company connection from instancia and numEmpresa, and hands
 * both to a FactoriaConexionSqlServer helper for a write, a table read or a single value. The
 * methods share no state, so they can be called in any order. Read methods map DataRows to
 * entities through ILinefact or ICuenta. Inserting and updating groupings share one parameter
 * builder.
 */
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
namespace Modelo.DAOs.ProformasDao
{
	public partial class ProformasDaoSqlServer
	{
		/// <summary>
		/// Replaces the follow-up key (FechaSeg, LineaSeg) with new values on the lines of one
		/// client, found through inumexpexho = icodcli. When iyear is 0 the year filter is left
		/// out, so matching lines of every year are changed.
		/// </summary>
		public void cambiarFechaLineaSegProforma(string instancia, int numEmpresa, int icodcli, int iyear, System.DateTime FechaSeg, int LineaSeg, System.DateTime nuevaFechaSeg, int nuevaLineaSeg)
		{
			string sQuery = "UPDATE lineprof SET FechaSeg = @nuevaFechaSeg, LineaSeg = @nuevaLineaSeg WHERE inumexpexho = @icodcli  AND FechaSeg = @FechaSeg AND LineaSeg = @LineaSeg ";
			// Any nonzero iyear restricts the update to that year. A value of 0 means the update
			// applies to all years.
			if (iyear != 0)
				sQuery += " AND iyear = @iyear";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parameters.Add(new Parametro(DbType.DateTime, "FechaSeg", FechaSeg));
			parameters.Add(new Parametro(DbType.Int32, "LineaSeg", LineaSeg));
			parameters.Add(new Parametro(DbType.DateTime, "nuevaFechaSeg", nuevaFechaSeg));
			parameters.Add(new Parametro(DbType.Int32, "nuevaLineaSeg", nuevaLineaSeg));
			parameters.Add(new Parametro(DbType.Int32, "iyear", iyear));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters);
		}
		/// <summary>
		/// Deletes one proforma line, found by its full key: year, number, sub-user code, proforma
		/// type, concept date and line number. If no row matches, the statement changes nothing.
		/// </summary>
		public void eliminarLineaProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, System.DateTime fechaconcep, int linea)
		{
			// T-SQL accepts DELETE without FROM, so this statement is valid as written.
			string sQuery = "DELETE lineprof WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and tipoprof = @tipoprof AND fechaconcep = @fechaconcep AND linea = @linea";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
			parameters.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcep));
			parameters.Add(new Parametro(DbType.Int32, "linea", linea));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters);
		}
		/// <summary>
		/// Returns all lines of one proforma as a raw DataTable. Each line is enriched with the lot
		/// and bonus flag of its account entry, and with the article code, reference and warehouse
		/// name. Because every join is a LEFT JOIN, a line with no matching entry is still
		/// returned, with those columns null. Rows come newest concept date first.
		/// </summary>
		public System.Data.DataTable obtenerListaLineasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			// A line matches its cuencli entry on year, number and sub-user. It also needs
			// lineprof.tipoprof to equal cuencli.clasecuenta, fechaconcep to equal dfecha, and
			// lineacuentas to equal cuencli.linea. Articles and warehouses are then found through
			// the entry's idartstock and idalmacen.
			string sQuery = " SELECT " + 
						"  lineprof.yearfact, lineprof.inumfactura, lineprof.codsubusu, lineprof.fechaconcep, lineprof.linea, lineprof.lineacuentas, " + 
						"  lineprof.tipo, lineprof.descripcion, lineprof.entradaeuro, lineprof.salidaeuro, lineprof.unidades, lineprof.fpreciounitario, " + 
						"  lineprof.TotalIvaEuro, lineprof.TotalIrpfEuro, lineprof.totaleuro, lineprof.ctaiva, lineprof.dcto, lineprof.dctolinea, lineprof.iva, lineprof.ctairpf, lineprof.irpf, " + 
						"  lineprof.inumexpexho, lineprof.tipoprof, lineprof.inumproformarel, lineprof.yearproformarel, lineprof.codsubusuproformarel, " + 
						"  lineprof.tipoproformarel, lineprof.fechaconcepproformarel, lineprof.lineaproformarel, lineprof.facturada,lineprof.tipounidad, lineprof.pedidor, lineprof.numero, " + 
						
						"  cuencli.bhonoarticulo, " + 
						"  cuencli.lote, almacen.nombre as ubicacion, articulos.codigo, articulos.referencia, lineprof.ctaservart " +
						 " FROM " + 
						"  lineprof " + 
						"  left join cuencli on lineprof.yearfact = cuencli.yearfact " + 
						"     and lineprof.inumfactura = cuencli.inumfactura " + 
						"       and lineprof.codsubusu = cuencli.codsubusu " + 
						"       and lineprof.tipoprof = cuencli.clasecuenta " + 
						"       and lineprof.fechaconcep = cuencli.dfecha " + 
						"    and lineprof.lineacuentas = cuencli.linea " + 
						"  left join articulos on articulos.id = cuencli.idartstock " + 
						"    left join almacen on almacen.id = cuencli.idalmacen" + 
						"    WHERE " + 
						"  lineprof.yearfact = @yearfact and lineprof.inumfactura = @inumfactura and " + 
						"  lineprof.codsubusu = @codsubusu and lineprof.tipoprof = @tipoprof ORDER BY fechaconcep DESC ";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters, null);
		}
		/// <summary>
		/// Filters lines the same way as obtenerListaLineasProforma but without joins, and maps
		/// each row to a lineprof entity. The list comes back empty when the proforma has no lines.
		/// There is no ORDER BY, so the order is whatever the database returns.
		/// </summary>
		public List<lineprof> obtenerListaLineasProformaList(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			List<lineprof> lineasProforma = new List<lineprof>();
			string sQuery = " SELECT * FROM " + " lineprof " + " WHERE " + 
						"  lineprof.yearfact = @yearfact and lineprof.inumfactura = @inumfactura and " + 
						"  lineprof.codsubusu = @codsubusu and lineprof.tipoprof = @tipoprof";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters, null);
			lineprof lineaProforma;
			foreach (DataRow fila in resultado.Rows)
			{
				lineaProforma = ILinefact.parsearLineaProforma(fila);
				lineasProforma.Add(lineaProforma);
			}
			return lineasProforma;
		}

        /// <summary>
        /// Lists the account entries behind a proforma. The table is cuenexpe when origen is "exp",
        /// and cuencli for any other value, null included. Each entry is left-joined to its
        /// lineprof row. The key columns matched against the parameters depend on tipoprof.
        /// </summary>
        public List<ICuenta> ObtenerListaCuentasProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof, string origen, bool ordenarPorNumero = false) {

            string ncuenta = (origen == "exp") ? "cuenexpe" : "cuencli";			

			// The join condition differs by source. Expedient entries match lineprof on inumexp
			// and iyear. Client entries match on icodcli with no year. Both also need the concept
			// date to equal dfecha and lineacuentas to equal the entry's line.
			string tncuenta = (origen == "exp") ? "left join lineprof L on L.inumexpexho =C.inumexp and L.iyear=C.iyear and L.fechaconcep=C.dfecha and L.lineacuentas = C.linea  " : "left join lineprof L on L.inumexpexho = C.icodcli and L.fechaconcep = C.dfecha and L.lineacuentas = C.linea";

			string qygyear, qinumfact, ssubsu, cfacturado;
            // When ordenarPorNumero is set, entries are sorted by numero first, with null numero
            // treated as 99999. For example, numero 3, null and 1 come out as 1, 3, null, with
            // ties broken by dfecha. Otherwise numorderby stays null, and concatenating null adds
            // nothing, so the sort is by dfecha alone.
            string numorderby = ordenarPorNumero ? "COALESCE(C.numero, 99999)," : null;
            // Type 2 selects entries through their presupuesto key columns (yearfactpresu,
            // inumfactpresu, codsubpresu) with no invoiced filter. Every other type uses the
            // regular invoice key and keeps only entries with facturado = 'S'.
            if (tipoprof == 2) {

				qygyear = "C.yearfactpresu";
				qinumfact = "C.inumfactpresu";
				ssubsu = "C.codsubpresu";
				cfacturado = "";
			}
			else {
				qygyear = "C.yearfact";
				qinumfact = "C.inumfactura";
				ssubsu = "C.codsubusu";
				cfacturado = "C.facturado = 'S'";
			}

			// Only fixed literals chosen above are formatted into the SQL. The table, join and
			// column names never come from the caller. All caller values travel as parameters.
			string sQuery = 
					string.Format(
					"  SELECT " +
					"	*" +
					"    FROM " +
					"	{0} C" +
					"    {1}" +
					"    WHERE " +
					"	{2} = @yearfact AND {3} = @inumfactura AND " +
					"	{4} = @codsubusu AND c.tipoprof = @tipoprof  ", ncuenta, tncuenta, qygyear, qinumfact, ssubsu);
			// An empty cfacturado happens only for type 2, so the invoiced condition is appended
			// for every other type.
			if (cfacturado != "")
				sQuery += " and "+cfacturado;
			
			sQuery+=" ORDER BY " + numorderby + " dfecha ASC ";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.String, "tipoprof", tipoprof));
			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters, null);
			List<ICuenta> cuencli = new List<ICuenta>();
			// The parser is chosen with the same origen test as the table name. This keeps each
			// row read with the column layout of the table it came from.
			foreach (DataRow fila in resultado.Rows) {
                if (origen == "exp") cuencli.Add(ICuenta.parsearFilaCuenexpe(fila));
                else cuencli.Add(ICuenta.parsearFilaCuencli(fila));
			}
			return cuencli;
		}
		/// <summary>
		/// Finds the lineprof row tied to one client account entry, by client code, concept date
		/// and account line. Only rows with origin 'cli' and a year of 0 or null are considered.
		/// Returns null when nothing matches, and only the first row when several do.
		/// </summary>
		public lineprof obtenerLineaAsociadaACuentaProforma(string instancia, int numEmpresa, int icodcli, System.DateTime dfecha, int linea)
		{
			string sQueryL = "select * from lineprof where iNumExpExho=@codigo and (iYear=0 or iYear is null) and LineaCuentas=@linea and origen='cli' and fechaconcep=@fecha ";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "codigo", icodcli));
			parameters.Add(new Parametro(DbType.DateTime, "fecha", dfecha));
			parameters.Add(new Parametro(DbType.Int32, "linea", linea));
			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQueryL, parameters, null);
			if (resultado.Rows.Count == 0)
				return null;
			else
			{
				return ILinefact.parsearLineaProforma(resultado.Rows[0]);
			}
		}
		/// <summary>
		/// Undoes the invoiced link of one proforma line in two separate write calls. The first
		/// clears facturada and the invoice reference columns (type, number, year, sub-user,
		/// series) on that line. The second clears the same fields on the proforma header.
		/// </summary>
		public void EliminarRelacionConLineProf(string instancia, int numEmpresa, int inumproformarel, int iyearproformarel, int icodsubusuproformarel, int itipoproformarel, int ilineaproformarel, System.DateTime dfechaconcepproformarel)
		{
			string sqlUProfacturada = " update lineprof set facturada=null,tipofactfacturada=null,inumfacturada=null,yearfacturada=null,codsubusufacturada=null,seriefacturada=null "  +
				" where inumfactura=@inumfactura and yearfact=@iyearfact and codsubusu=@icodsubusu and tipoprof=@itipoprof " +
				" and fechaconcep=@dfechaconcep and linea=@ilinea";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumproformarel));
			parameters.Add(new Parametro(DbType.Int32, "iyearfact", iyearproformarel));
			parameters.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusuproformarel));
			parameters.Add(new Parametro(DbType.Int32, "itipoprof", itipoproformarel));
			parameters.Add(new Parametro(DbType.Int32, "ilinea", ilineaproformarel));
			parameters.Add(new Parametro(DbType.DateTime, "dfechaconcep", dfechaconcepproformarel));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlUProfacturada, parameters);
			
			
			// isnull(facturada,0)=1 limits the header update to headers marked invoiced; a null
			// flag counts as 0 and is left alone. The parameter list from the line update is
			// reused, and this statement refers only to its four proforma-key parameters.
			sqlUProfacturada = " update proforma set facturada=null,tipofactfacturada=null,inumfacturada=null,yearfacturada=null,codsubusufacturada=null,seriefacturada=null "  +
				" where isnull(facturada,0)=1 and inumfactura=@inumfactura and yearfact=@iyearfact and codsubusu=@icodsubusu and tipoprof=@itipoprof ";
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlUProfacturada, parameters);
		}
		/// <summary>
		/// Counts lines of the proforma whose facturada flag is 1, with null counted as not
		/// invoiced. COUNT always yields one row, so valor holds a number, and the result is true
		/// when it is at least 1.
		/// </summary>
		public bool EsProformaConLineasFacturadas(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			string sQuery = "select COUNT(inumfactura) as numlineasfacturadas from lineprof " + " where ISNULL(facturada,0)=1 and inumfactura=@inumfactura and yearfact=@yearfact " + " and codsubusu=@codsubusu and tipoprof=@tipoprof ";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
			object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters);
			return System.Convert.ToInt32(valor) > 0;
		}
		/// <summary>
		/// Returns true when a client-origin proforma line exists that matches the client code,
		/// proforma number, year, sub-user, account line, concept date and the given tipoprof. The
		/// check only looks for a row; the returned column is never read.
		/// </summary>
		public bool perteneceAPresupuesto(string instancia, int numEmpresa, int sinumfactura, int syearfact, int scodsubusu, int slineacuentas, int stipoprof, int sicodcli, System.DateTime sfecha)
		{
			string sQuery = "select inumexpexho from lineprof where inumexpexho=@sicodcli and inumfactura=@sinumfactura and yearfact=@syearfact " + " and codsubusu=@scodsubusu and lineacuentas=@slineacuentas and origen='cli' and fechaconcep=@sfecha and tipoprof=@stipoprof";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "sicodcli", sicodcli));
			parameters.Add(new Parametro(DbType.Int32, "sinumfactura", sinumfactura));
			parameters.Add(new Parametro(DbType.Int32, "syearfact", syearfact));
			parameters.Add(new Parametro(DbType.Int32, "scodsubusu", scodsubusu));
			parameters.Add(new Parametro(DbType.Int32, "slineacuentas", slineacuentas));
			parameters.Add(new Parametro(DbType.Int32, "stipoprof", stipoprof));
			parameters.Add(new Parametro(DbType.DateTime, "sfecha", sfecha));
			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters, null);
			return resultado.Rows.Count > 0;
		}
		/// <summary>
		/// Builds the parameter list shared by crearProfagru and actualizarProfagru, so each name
		/// here must match a placeholder in both statements. agrupacion is sent as Int16 to match
		/// its short key, and every amount and rate is sent as Decimal.
		/// </summary>
		private List<Parametro> crearParametrosProfagru(profagru profagru)
		{
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", profagru.yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", profagru.inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", profagru.codsubusu));
			parameters.Add(new Parametro(DbType.Int16, "agrupacion", profagru.agrupacion));
			parameters.Add(new Parametro(DbType.String, "tipo", profagru.tipo));
			parameters.Add(new Parametro(DbType.String, "descripcion", profagru.descripcion));
			parameters.Add(new Parametro(DbType.Decimal, "entrada", profagru.entrada));
			parameters.Add(new Parametro(DbType.Decimal, "salida", profagru.salida));
			parameters.Add(new Parametro(DbType.Decimal, "entradaeuro", profagru.entradaeuro));
			parameters.Add(new Parametro(DbType.Decimal, "salidaeuro", profagru.salidaeuro));
			parameters.Add(new Parametro(DbType.Decimal, "Iva", profagru.Iva));
			parameters.Add(new Parametro(DbType.Decimal, "Irpf", profagru.Irpf));
			parameters.Add(new Parametro(DbType.Decimal, "Dcto", profagru.Dcto));
			parameters.Add(new Parametro(DbType.Decimal, "TotalIva", profagru.TotalIva));
			parameters.Add(new Parametro(DbType.Decimal, "TotalIvaEuro", profagru.TotalIvaEuro));
			parameters.Add(new Parametro(DbType.Decimal, "TotalIrpf", profagru.TotalIrpf));
			parameters.Add(new Parametro(DbType.Decimal, "TotalIrpfEuro", profagru.TotalIrpfEuro));
			parameters.Add(new Parametro(DbType.Decimal, "TotalDcto", profagru.TotalDcto));
			parameters.Add(new Parametro(DbType.Decimal, "TotalDctoEuro", profagru.TotalDctoEuro));
			parameters.Add(new Parametro(DbType.Decimal, "TotalEuro", profagru.TotalEuro));
			parameters.Add(new Parametro(DbType.Decimal, "Total", profagru.Total));
			parameters.Add(new Parametro(DbType.String, "Origen", profagru.Origen));
			parameters.Add(new Parametro(DbType.Decimal, "dctolinea", profagru.dctolinea));
			return parameters;
		}
		/// <summary>
		/// Inserts one grouping row, writing every field that crearParametrosProfagru supplies.
		/// </summary>
		public void crearProfagru(string instancia, int numEmpresa, profagru profagru)
		{
			//taula profagru
			string sQuery = " INSERT INTO [profagru] " + " ( " + "     yearfact, " + "     inumfactura, " + "     codsubusu, " + "     agrupacion, " + 
						"     tipo, " + "     descripcion, " + "     entrada, " + "     salida, " + "     entradaeuro, " + "     salidaeuro, " + "     Iva, " + "     Irpf, " + "     Dcto, " + 
						"     TotalIva, " + "     TotalIvaEuro, " + "     TotalIrpf, " + "     TotalIrpfEuro, " + "     TotalDcto, " + "     TotalDctoEuro, " + "     TotalEuro, " + "     Total, " + 
						"     Origen, " + "     dctolinea " + " ) " + " VALUES " + " ( " + "     @yearfact, " + "     @inumfactura, " + "     @codsubusu, " + "     @agrupacion, " + 
						"     @tipo, " + "     @descripcion, " + "     @entrada, " + "     @salida, " + "     @entradaeuro, " + "     @salidaeuro, " + "     @Iva, " + "     @Irpf, " + 
						"     @Dcto, " + "     @TotalIva, " + "     @TotalIvaEuro, " + "     @TotalIrpf, " + "     @TotalIrpfEuro, " + "     @TotalDcto, " + "     @TotalDctoEuro, " + 
						"     @TotalEuro, " + "     @Total, " + "     @Origen, " + "     @dctolinea " + " ) ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, crearParametrosProfagru(profagru));
		}
		/// <summary>
		/// Overwrites all non-key fields of the grouping found by yearfact, inumfactura, codsubusu
		/// and agrupacion. The key fields themselves are never changed. When no row matches,
		/// nothing is updated and no row is inserted.
		/// </summary>
		public void actualizarProfagru(string instancia, int numEmpresa, profagru profagru)
		{
			string sQuery = " UPDATE [profagru] SET " + "     tipo = @tipo, " + "     descripcion = @descripcion, " + "     entrada = @entrada, " + "     salida = @salida, " + 
						"     entradaeuro = @entradaeuro, " + "     salidaeuro = @salidaeuro, " + "     Iva = @Iva, " + "     Irpf = @Irpf, " + "     Dcto = @Dcto, " + 
						"     TotalIva = @TotalIva, " + "     TotalIvaEuro = @TotalIvaEuro, " + "     TotalIrpf = @TotalIrpf, " + "     TotalIrpfEuro = @TotalIrpfEuro, " + "     TotalDcto = @TotalDcto, " + 
						"     TotalDctoEuro = @TotalDctoEuro, " + "     TotalEuro = @TotalEuro, " + "     Total = @Total, " + "     Origen = @Origen, " + "     dctolinea = @dctolinea " + " WHERE " + 
						"     yearfact = @yearfact AND " + "     inumfactura = @inumfactura AND " + "     codsubusu = @codsubusu AND " + "     agrupacion = @agrupacion ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, crearParametrosProfagru(profagru));
		}
		/// <summary>
		/// Moves one proforma header from sub-user subusu_old to codsubusu, matching on number,
		/// year and type. Only the proforma table is changed; lineprof and profagru rows keyed by
		/// codsubusu are not touched. The connection is resolved with getCadenaConexion instead of
		/// getConexionEmpresa.
		/// </summary>
		public void actualizarCodSubusuProformas(string instancia, int numEmpresa, int codsubusu, int numfact, int yearfact, int tipoprof, int subusu_old)
		{
			string sQuery = "update proforma set codsubusu = @codsubusu where inumfactura=@numfact and yearfact=@yearfact and tipoprof = @tipoprof and codsubusu=@subusu_old";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.Int32, "numfact", numfact));
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.String, "tipoprof", tipoprof));
			parameters.Add(new Parametro(DbType.String, "subusu_old", subusu_old));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sQuery, parameters);
		}
		/// <summary>
		/// Deletes one grouping using the same four-column key that actualizarProfagru matches on.
		/// It deletes nothing if no grouping has that key.
		/// </summary>
		public void eliminarProfagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion)
		{
			string sQuery = " DELETE " + 
						"[profagru] " + " WHERE " + "     yearfact = @yearfact AND " + "     inumfactura = @inumfactura AND " + "     codsubusu = @codsubusu AND " + 
						"     agrupacion = @agrupacion ";

			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parameters.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parameters.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parameters.Add(new Parametro(DbType.Int16, "agrupacion", agrupacion));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sQuery, parameters);
		}
	}
}
