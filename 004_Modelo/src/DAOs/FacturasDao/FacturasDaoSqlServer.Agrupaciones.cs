/*
 * Reads and writes factagru rows, which sit under an invoice and are keyed by year, invoice
 * number, codsubusu, agrupacion and serie, and runs read-only queries over invoices, payment
 * forecasts, proformas, fee lines and journal entries for totals and consistency checks. Every
 * method except the row mapper builds a parameterised SQL text, gets the company connection from
 * Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), and hands both to
 * FactoriaConexionSqlServer to write, to fill a DataTable or to return one value. Reads of single
 * rows go through buscarFactagru, which uses getFactagruFromDataRow to turn the first row into an
 * entity. The methods keep no state between calls, so they can be called in any order.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Modelo.DAOs.FacturasDao
{
	public partial class FacturasDaoSqlServer
	{
		/// <summary>
		/// Inserts one grouping row with all its columns, the key included. Insert and update both
		/// take their values from crearParametrosFactagru, so each @ name used in the two
		/// statements has to be supplied by that list.
		/// </summary>
		public void crearFactagru(string instancia, int numEmpresa, factagru factagru)
		{
			string consultaEscritura = " INSERT INTO [factagru] " +
				" (" +
				"     yearfact, " +
				"     inumfactura, " +
				"     codsubusu, " +
				"     agrupacion, " +
				"     serie, " +
				"     tipo, " +
				"     descripcion, " +
				"     entrada, " +
				"     salida, " +
				"     entradaeuro, " +
				"     salidaeuro, " +
				"     Iva, " +
				"     Irpf, " +
				"     Dcto, " +
				"     TotalIva, " +
				"     TotalIvaEuro, " +
				"     TotalIrpf, " +
				"     TotalIrpfEuro, " +
				"     TotalDcto, " +
				"     TotalDctoEuro, " +
				"     TotalEuro, " +
				"     Total, " +
				"     Origen, " +
				"     dctolinea " +
				" ) " +
				" VALUES " +
				" ( " +
				"     @yearfact, " +
				"     @inumfactura, " +
				"     @codsubusu, " +
				"     @agrupacion, " +
				"     @serie, " +
				"     @tipo, " +
				"     @descripcion, " +
				"     @entrada, " +
				"     @salida, " +
				"     @entradaeuro, " +
				"     @salidaeuro, " +
				"     @Iva, " +
				"     @Irpf, " +
				"     @Dcto, " +
				"     @TotalIva, " +
				"     @TotalIvaEuro, " +
				"     @TotalIrpf, " +
				"     @TotalIrpfEuro, " +
				"     @TotalDcto, " +
				"     @TotalDctoEuro, " +
				"     @TotalEuro, " +
				"     @Total, " +
				"     @Origen, " +
				"     @dctolinea " +
				" ) ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaEscritura, crearParametrosFactagru(factagru));
		}

		/// <summary>
		/// The five key columns appear only in the WHERE clause, so this update cannot move a row
		/// to another key. Any of the other fields left null on the entity are written as they come
		/// back from crearParametrosFactagru. If no row has that key, nothing is changed.
		/// </summary>
		public void actualizarFactagru(string instancia, int numEmpresa, Entidades.factagru factagru)
		{
			string consultaEscritura = " UPDATE [factagru] SET " +
				"     tipo = @tipo, " +
				"     descripcion = @descripcion, " +
				"     entrada = @entrada, " +
				"     salida = @salida, " +
				"     entradaeuro = @entradaeuro, " +
				"     salidaeuro = @salidaeuro, " +
				"     Iva = @Iva, " +
				"     Irpf = @Irpf, " +
				"     Dcto = @Dcto, " +
				"     TotalIva = @TotalIva, " +
				"     TotalIvaEuro = @TotalIvaEuro, " +
				"     TotalIrpf = @TotalIrpf, " +
				"     TotalIrpfEuro = @TotalIrpfEuro, " +
				"     TotalDcto = @TotalDcto, " +
				"     TotalDctoEuro = @TotalDctoEuro, " +
				"     TotalEuro = @TotalEuro, " +
				"     Total = @Total, " +
				"     Origen = @Origen, " +
				"     dctolinea = @dctolinea " +
				" WHERE " +
				"     yearfact = @yearfact AND" +
				"     inumfactura = @inumfactura AND " +
				"     codsubusu = @codsubusu AND " +
				"     agrupacion = @agrupacion AND " +
				"     serie = @serie ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaEscritura, crearParametrosFactagru(factagru));
		}

		public void eliminarFactagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion, string serie)
		{
			// Removes the single grouping row that matches the full five-part key, in the same
			// order of key columns used by the update and by buscarFactagru.
			string consultaEscritura = " DELETE [factagru] " +
				" WHERE " +
				"     yearfact = @yearfact AND" +
				"     inumfactura = @inumfactura AND " +
				"     codsubusu = @codsubusu AND " +
				"     agrupacion = @agrupacion AND " +
				"     serie = @serie ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			// agrupacion is the only short in the key, so it is bound as Int16 to match the entity
			// field read back with Convert.ToInt16.
			parametros.Add(new Parametro(DbType.Int16, "agrupacion", agrupacion));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaEscritura, parametros);
		}

		/// <summary>
		/// Maps one result row of factagru onto a new entity. The key columns go through Convert,
		/// which throws on DBNull for the numeric ones, so rows passed here must have those filled.
		/// The other columns go through the factory's nullable helpers, so those entity fields may
		/// be left null. The column names must match the table's, or the DataRow indexer throws.
		/// </summary>
		public factagru getFactagruFromDataRow(DataRow fila)
		{
			Entidades.factagru factagru = new Entidades.factagru();
			factagru.yearfact = Convert.ToInt32(fila["yearfact"]);
			factagru.inumfactura = Convert.ToInt32(fila["inumfactura"]);
			factagru.codsubusu = Convert.ToInt32(fila["codsubusu"]);
			factagru.agrupacion = Convert.ToInt16(fila["agrupacion"]);
			// Convert.ToString turns a DBNull serie into an empty string rather than null.
			factagru.serie = Convert.ToString(fila["serie"]);
			factagru.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
			factagru.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			factagru.entrada = FactoriaConexionSqlServer.getNullableDecimal(fila["entrada"]);
			factagru.salida = FactoriaConexionSqlServer.getNullableDecimal(fila["salida"]);
			factagru.entradaeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["entradaeuro"]);
			factagru.salidaeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["salidaeuro"]);
			factagru.Iva = FactoriaConexionSqlServer.getNullableDecimal(fila["Iva"]);
			factagru.Irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["Irpf"]);
			factagru.Dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["Dcto"]);
			factagru.TotalIva = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIva"]);
			factagru.TotalIvaEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIvaEuro"]);
			factagru.TotalIrpf = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIrpf"]);
			factagru.TotalIrpfEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIrpfEuro"]);
			factagru.TotalDcto = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalDcto"]);
			factagru.TotalDctoEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalDctoEuro"]);
			factagru.TotalEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalEuro"]);
			factagru.Total = FactoriaConexionSqlServer.getNullableDecimal(fila["Total"]);
			factagru.Origen = FactoriaConexionSqlServer.getNullableString(fila["Origen"]);
			factagru.dctolinea = FactoriaConexionSqlServer.getNullableDecimal(fila["dctolinea"]);
			return factagru;
		}
		
		/// <summary>
		/// Looks up one grouping row by its full key and returns null when none matches. If several
		/// rows match, only the first one the query returns is mapped.
		/// </summary>
		public factagru buscarFactagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion, string serie)
		{
			string consultaLectura = " SELECT * FROM [factagru] " +
				" WHERE " +
				"     yearfact = @yearfact AND" +
				"     inumfactura = @inumfactura AND " +
				"     codsubusu = @codsubusu AND " +
				"     agrupacion = @agrupacion AND " +
				"     serie = @serie ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.Int16, "agrupacion", agrupacion));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			if (tablaResultado.Rows.Count > 0)
			{
				DataRow fila = tablaResultado.Rows[0];
				return getFactagruFromDataRow(fila);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns every grouping row of an invoice as a raw DataTable, using the invoice key
		/// without agrupacion. The key values come from the facturas entity, so passing null for it
		/// throws before any query runs.
		/// </summary>
		public DataTable obtenerFactagruDeFactura(string instancia, int numEmpresa, facturas factura)
		{
			string consultaLectura = " SELECT * FROM [factagru] " +
				" WHERE " +
				"     yearfact = @yearfact AND" +
				"     inumfactura = @inumfactura AND " +
				"     codsubusu = @codsubusu AND " +
				"     serie = @serie ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", factura.inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", factura.codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", factura.serie));

			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}

		/// <summary>
		/// Deletes all grouping rows of one invoice, whatever their agrupacion. The argument order
		/// here puts inumfactura before yearfact, unlike eliminarFactagru; both are ints, so
		/// swapping them compiles and simply matches other rows.
		/// </summary>
		public void eliminarAgrupacionesFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			string consultaEscritura = "DELETE factagru WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie";
			List<Parametro> parametros = new List<Parametro>();

			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaEscritura, parametros);
		}

		/// <summary>
		/// Reads the journal references (diario, yearconta, asiento, dfecha) of an invoice from a
		/// table whose name the caller passes. A table name can't be sent as a parameter, so stabla
		/// is checked against letters, digits, underscore, square brackets and dots before it is
		/// put into the text, and any other character throws ArgumentException before the query
		/// runs.
		/// </summary>
		public DataTable obtenerDatosAsientoCuentasFact(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, string stabla)
		{
			if (stabla != null && !Regex.IsMatch(stabla, @"^[A-Za-z0-9_\[\]\.]*$"))
			{
				throw new ArgumentException("Nombre de tabla no válido", "stabla");
			}

			List<Parametro> parametros = new List<Parametro>();

			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			string consultaLectura = "select diario, yearconta, asiento, dfecha from " + stabla + " where yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie  ";

			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		/// <summary>
		/// Sums the total of the payment forecast rows of a sales invoice (factura = 1) that are
		/// marked collected. The inner isnull counts a null total as 0 and the outer one gives 0
		/// when no row matches. For example, collected rows of 100 and 50 plus an uncollected row
		/// of 30 give 150.
		/// </summary>
		public decimal obtenerTotalCobradoFacturaDePrevcobros(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			string consultaLectura = " select isnull(sum(isnull(p.total, 0)), 0) as totalcobros " +
										" from prevcobros p " +
										" where p.factura = 1 and isnull(p.cobrado, 0)= 1" +
										" and p.inumfactura = @inumfactura and p.yearfact = @yearfact" +
										" and p.subusufact = @codsubusu" +
										" and p.serie = @serie ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			object valorUnico = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			// ?? 0 keeps the return at zero when the helper gives back null.
			return FactoriaConexionSqlServer.getNullableDecimal(valorUnico) ?? 0;
		}
		/// <summary>
		/// Same shape as the collected total but sums importeimpagado over rows flagged impagado =
		/// 1. A row counts here only through that flag, whether or not it is also marked collected.
		/// For example, two unpaid rows of 40 and 60 give 100.
		/// </summary>
		public decimal obtenerTotalImpagadoFacturaDePrevcobros(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			string consultaLectura = " select isnull(sum(isnull(p.importeimpagado, 0)), 0) as totalimpagado " +
										" from prevcobros p " +
										" where p.factura = 1 and isnull(p.impagado, 0)= 1" +
										" and p.inumfactura = @inumfactura and p.yearfact = @yearfact" +
										" and p.subusufact = @codsubusu" +
										" and p.serie = @serie ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			object valorUnico = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return FactoriaConexionSqlServer.getNullableDecimal(valorUnico) ?? 0;
		}
		/// <summary>
		/// Works out what has been paid on account against one proforma, as four correlated sums
		/// taken for the row of proforma that matches the key and type. First the collected totals
		/// of forecasts tied to it directly (factura = 2), minus their unpaid amounts, then plus
		/// the collected totals of forecasts linked through the proforma relation fields
		/// (bproformarel = 1), minus their unpaid amounts. For example, 500 collected directly, 100
		/// of it unpaid, and 200 collected through links gives 500 - 100 + 200 - 0 = 600. Each sum
		/// is wrapped in isnull, so a part with no rows adds 0.
		/// </summary>
		public decimal obtenerTotACuentaProformaDePrevcobros(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			string consultaLectura = " select isnull((select sum(isnull(total,0)) from prevcobros where prevcobros.factura=2 and prevcobros.inumfactura=proforma.inumfactura " +
															 " and prevcobros.yearfact=proforma.yearfact and prevcobros.subusufact=proforma.codsubusu and prevcobros.tipoprof=proforma.tipoprof and isnull(prevcobros.cobrado,0)=1),0)- " +
															 " isnull((select sum(isnull(importeimpagado,0)) from prevcobros where prevcobros.factura=2 and prevcobros.inumfactura=proforma.inumfactura " +
															 " and prevcobros.yearfact=proforma.yearfact and prevcobros.subusufact=proforma.codsubusu and prevcobros.tipoprof=proforma.tipoprof and isnull(prevcobros.impagado,0)=1),0)+ " +
															 " isnull((select sum(isnull(total,0)) from prevcobros where prevcobros.bproformarel=1 and prevcobros.inumproformarel=proforma.inumfactura " +
															 " and prevcobros.yearproformarel=proforma.yearfact and prevcobros.codsubusuproformarel=proforma.codsubusu and prevcobros.tipoproformarel=proforma.tipoprof " +
														     " and isnull(prevcobros.cobrado,0)=1),0)- " +
															 " isnull((select sum(isnull(importeimpagado,0)) from prevcobros where prevcobros.bproformarel=1 and prevcobros.inumproformarel=proforma.inumfactura " +
														     " and prevcobros.yearproformarel=proforma.yearfact and prevcobros.codsubusuproformarel=proforma.codsubusu and prevcobros.tipoproformarel=proforma.tipoprof and isnull(prevcobros.impagado,0)=1),0) " +
															 " as importecobrado " +
															 " from proforma " +
															 " where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and tipoprof=@tipoprof";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

			object valorUnico = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return FactoriaConexionSqlServer.getNullableDecimal(valorUnico) ?? 0;
        }
		//<summary>
		// Obtiene todas las distintas series usadas en un ejercicio especifico
		//</summary>
		public DataTable obtenerDistintasSeries(string instancia, int numEmpresa, int ejercici)
		{
			// The method's ejercici argument is matched against the yearfact column, and ORDER BY
			// returns the series alphabetically.
			string consultaLectura = "SELECT distinct serie from facturas where yearfact = @ejercici ORDER BY serie ASC";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "ejercici", ejercici));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene el numero menor y mayor de las factura de una series en un ejercicio en concreto
		//</summary>
		public DataTable obtenerMinMaxNumFact(string instancia, int numEmpresa, int yearfact, string serie)
		{
			// An aggregate without GROUP BY always returns one row, so when the series has no
			// invoices in that year the result still has a row, with DBNull in minimo and maximo.
			// Callers must check for that before converting.
			string consultaLectura = "select MIN(inumfactura) as minimo, MAX(inumfactura) as maximo from facturas where yearfact = @yearfact and serie = @serie ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene el listado de factura de una serie determinada en un ejercicio especifico
		//</summary>
		public DataTable obtenerNumFactDeUnaSerie(string instancia, int numEmpresa, int yearfact, string serie)
		{
			// The parentheses do not change DISTINCT, which removes duplicate numbers; no ORDER BY
			// is given, so the row order is not fixed.
			string consultaLectura = "select distinct(inumfactura) from facturas where yearfact = @yearfact and serie =@serie ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene el listado de facturas de una serie determinada en un ejercicio especifico con la fecha y el codsubusu
		//</summary>
		public DataTable obtenerFechaNumFactDeUnaSerie(string instancia, int numEmpresa, int yearfact, string serie)
		{
			// Here DISTINCT applies to the whole row, so one invoice number appears once for each
			// different pair of fecha and codsubusu it has. Rows come sorted by number and then by
			// date.
			string consultaLectura = "select distinct(inumfactura),fecha,codsubusu from facturas where yearfact = @yearfact and serie =@serie order by inumfactura,fecha";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene los datos de las lineas de honorarios que no tienen cuenta de Ingreso
		//</summary>
		public DataTable obtenerHonorarioSinCtaServArt(string instancia, int numEmpresa, int yearfact)
		{
			// Picks fee lines (stipo 'honorario') that are invoiced ('S'), have an invoice number
			// and have no tipoprof. Of those it keeps the lines whose income account is null,
			// empty or starts with 6, for example '600000' is listed and '705000' is not.
			string consultaLectura = "select icodcli,dfecha,linea,sdescripcion,ctaservart,inumfactura,yearfact,codsubusu,serie from cuencli where stipo='honorario' "+
									 " and ((ctaservart is null) or (ctaservart='') or (ctaservart like '6%')) and facturado = 'S' and inumfactura is not null and tipoprof is null "+
									 " and yearfact = @yearfact";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene los datos de las lineas de honorarios que no tienen cuenta Iva
		//</summary>
		public DataTable obtenerHonorarioSinCtaIva(string instancia, int numEmpresa, int yearfact)
		{
			// Same filters as the income-account check, but tests ctaiva: a line is listed when it
			// is null, empty or starts with 472, so '472000' is listed and '477000' is not.
			string consultaLectura = "select icodcli,dfecha,linea,sdescripcion,ctaiva,inumfactura,yearfact,codsubusu,serie from cuencli where stipo='honorario' " +
									 " and ((ctaiva is null) or (ctaiva='') or (ctaiva like '472%')) and facturado = 'S' and inumfactura is not null and tipoprof is null " +
									 " and yearfact = @yearfact";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene los datos de las facturas cuyos clientes tienen el cif no coincidente
		//</summary>
		 public DataTable obtenerCifNoCoincide(string instancia, int numEmpresa, int ejercicio)
		{
			// Lists issued invoices whose stored client NIF differs from the NIF on their account,
			// joined with received invoices whose supplier NIF from clientes differs from the NIF
			// on their creditor account. Both sides strip hyphens, dots and spaces and turn null
			// into '' before comparing, so 'B-12.345 678' and 'B12345678' count as equal and are
			// left out, and a null on one side equals an empty string on the other. UNION also
			// drops rows repeated across the two halves.
			string consultaLectura = "select 'Factura Emitida' as tipo, serie, inumfactura as numfactura, nombrecli as nombre, nifcli, nif,cueconcli as cta " +
						" from facturas " +
						" left join  [{0}cuentas] on cueconcli = numcta " +
						" where isnull(replace(replace(replace(nifcli, '-', ''), '.', ''), ' ', ''), '') <> isnull(replace(replace(replace(nif, '-', ''), '.', ''), ' ', ''), '') and yearfact = @yearfact " +
						"	union " +
						" select 'Factura Recibida' as tipo,serie, numfactura, nombre, clientes.snifcli as nifcli, nif, ctaacreedor as cta " +
						" from contagastos " +
						" left join clientes on contagastos.icodcli = clientes.icodcli " +
						" left join [{1}cuentas] on ctaacreedor = numcta " +
						" where isnull(replace(replace(replace(clientes.snifcli, '-', ''), '.', ''), ' ', ''), '')<> isnull(replace(replace(replace(nif, '-', ''), '.', ''), ' ', ''), '') and ejercicio = @ejercicio";
			// Fills both {0} and {1} with the exercise number, so the joined accounts table is the
			// year followed by cuentas, for example [2023cuentas] for 2023, while the year filters
			// themselves stay as parameters.
			consultaLectura = string.Format(consultaLectura, ejercicio, ejercicio);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", ejercicio));
			parametros.Add(new Parametro(DbType.Int32, "ejercicio", ejercicio));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
		//<summary>
		// Obtiene los datos de las facturas que no coinciden entre sus cuentas de cliente y las del asiento
		//</summary>
		public DataTable obtenerCtaNoCoincide(string instancia, int numEmpresa, int ejercicio)
        {
			// Finds VAT journal lines (debe or haber account starting with 472 or 477, tipofact V
			// or C, not an opening entry) whose counter account differs from the account on the
			// invoice they post. Issued invoices join the journal through asiefact and are
			// filtered by yearcontafac; received ones join through their asiento and are filtered
			// by ejercicio. Both sides treat null accounts as '' in the comparison.
			string consultaLectura = "select 'Facturas Emitidas' as tipo, facturas.serie, inumfactura as numfactura, nombrecli as nombre,cueconcli as cta,contrapartida,dia.asiento,dia.asiver " +
							" from facturas " +
							" inner join [{0}diario] dia on asiefact = asiento" +
							" where yearcontafac = @yearfact and ((cuentadebe like '472%') or (cuentadebe like '477%') or (cuentahaber like '472%') or (cuentahaber like '477%')) " +
							" and ((apertura is null) or (apertura = '')) " +
							" and ((dia.tipofact = 'V') or (dia.tipofact = 'C')) " +
							" and (isnull(cueconcli, '') <> isnull(contrapartida, '')) " +
							" union " +
							" select 'Facturas Recibidas' as tipo, contagastos.serie, contagastos.numfactura, nombre,ctaacreedor as cta,contrapartida,dia.asiento,dia.asiver " +
							" from contagastos " +
							" inner join [{1}diario] dia on contagastos.asiento = dia.asiento " +
							" where ejercicio = @ejercicio and ((cuentadebe like '472%') or (cuentadebe like '477%') or (cuentahaber like '472%') or (cuentahaber like '477%')) " +
							" and ((apertura is null) or (apertura = '')) " +
							" and ((dia.tipofact = 'V') or (dia.tipofact = 'C')) " +
							" and (isnull(ctaacreedor, '') <> isnull(contrapartida, ''))";

			// As in the NIF check, the year fills both placeholders, so each half reads the year's
			// own journal table, for example [2023diario].
			consultaLectura = string.Format(consultaLectura, ejercicio, ejercicio);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", ejercicio));
			parametros.Add(new Parametro(DbType.Int32, "ejercicio", ejercicio));
			DataTable tablaResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLectura, parametros);
			return tablaResultado;
		}
	}
}
