/*
 * Reads and writes invoice lines in the `linefact` table of the company database picked by
 * `instancia` and `numEmpresa`; every method builds a list of `Parametro` and runs its SQL through
 * `FactoriaConexionSqlServer`. A line is keyed by year, invoice number, `codsubusu`, serie,
 * concept date and line number, and numbering restarts per concept date: insert and date-changing
 * update both take max(linea)+1 within that key and date. Creating a line from an account fills it
 * from the invoice and the account, then goes through the insert path. The lookups differ on empty
 * results (throw, null or a plain flag), so callers must handle each one as its method does. The
 * file also answers whether a document or an account line is already tied to an invoice or
 * proforma.
 */
using MySql.Data.MySqlClient;
using Modelo.DAOs.Factorias;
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
		/// Checks `facturas` first and returns true as soon as a row matches, so `proforma` is only
		/// queried when no invoice with that number, year, `codsubusu` and serie exists.
		/// </summary>
		public bool perteneceDctoAFact(string instancia, int numEmpresa, int sinumfactura, int syearfact, int scodsubusu, int stipoprof, string sserie)
		{
			string sql = @"select inumfactura from facturas where inumfactura=@sinumfactura and yearfact=@syearfact  and codsubusu=@scodsubusu and serie=@sserie";
			// Parametros
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "sinumfactura", sinumfactura));
			parametros.Add(new Parametro(DbType.Int32, "syearfact", syearfact));
			parametros.Add(new Parametro(DbType.Int32, "scodsubusu", scodsubusu));
			parametros.Add(new Parametro(DbType.String, "sserie", sserie));
			
			// Lectura
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			// Revisamos rows
			if (tabla.Rows.Count > 0) return true;
			else
			{
				// The proforma check ignores `sserie` and filters on `tipoprof` instead, so a
				// proforma of that number, year and `codsubusu` counts only when its type also
				// matches.
				sql = @"select inumfactura from proforma where inumfactura=@sinumfactura and yearfact=@syearfact  and codsubusu=@scodsubusu and tipoprof=@stipoprof";
				// Parametros
				parametros = new List<Parametro>();
				parametros.Add(new Parametro(DbType.Int32, "sinumfactura", sinumfactura));
				parametros.Add(new Parametro(DbType.Int32, "syearfact", syearfact));
				parametros.Add(new Parametro(DbType.Int32, "scodsubusu", scodsubusu));
				parametros.Add(new Parametro(DbType.String, "stipoprof", stipoprof));

				// Lectura
				tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

				// True when at least one proforma row matched; otherwise neither table holds the
				// document.
				return (tabla.Rows.Count > 0);
			}
			
		}

		public int insertarLineaFactura(string instancia, int numEmpresa, linefact lineaFactura)
		{
			// The next line number is scoped to the same year, invoice, `codsubusu`, serie and
			// concept date, so two lines on different dates may share the same number.
			string sqlmaxlinea = "SELECT max(linea) FROM linefact WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and fechaconcep = @fechaconcept and serie = @serie";

			// This list only feeds the max query; the INSERT below uses a list rebuilt from the
			// entity.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", lineaFactura.yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineaFactura.inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", lineaFactura.codsubusu));
			parametros.Add(new Parametro(DbType.DateTime, "fechaconcept", lineaFactura.fechaconcep));
			parametros.Add(new Parametro(DbType.String, "serie", lineaFactura.serie));

			// Lectura
			object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlmaxlinea, parametros);
			lineaFactura.linea = (resultado is DBNull ? 0 : (int)resultado) + 1;
			
			string sql = @"INSERT INTO linefact(yearfact, inumfactura, codsubusu, fechaconcep, linea, tipo, descripcion, entrada, salida, inumexpexho, iyear, lineacuentas, entradaeuro, salidaeuro, Iva, Irpf, Dcto, TotalIva, TotalIvaEuro, TotalIrpf, TotalIrpfEuro, TotalDcto, TotalDctoEuro, TotalEuro, Total, CtaProvSupl, Origen, Agrupacion, fechaseg, lineaseg, ctaiva, ctairpf, entradaext, salidaext, fcambio, totalivaext, totalirpfext, unidades, fpreciounitario, notas, CtaServArt, serie, porrecargo,poriva, DctoLinea, tipounidad, inumproformarel,yearproformarel,codsubusuproformarel,tipoproformarel, fechaconcepproformarel,lineaproformarel,     pedidor,      numero  ) " +
											  @"VALUES (@yearfact, @inumfactura, @codsubusu, @fechaconcep, @linea, @tipo, @descripcion, @entrada, @salida, @inumexpexho, @iyear, @lineacuentas, @entradaeuro, @salidaeuro, @Iva, @Irpf, @Dcto, @TotalIva, @TotalIvaEuro, @TotalIrpf, @TotalIrpfEuro, @TotalDcto, @TotalDctoEuro, @TotalEuro, @Total, @CtaProvSupl, @Origen, @Agrupacion, @fechaseg, @lineaseg, @ctaiva, @ctairpf, @entradaext, @salidaext, @fcambio, @totalivaext, @totalirpfext, @unidades, @fpreciounitario, @notas, @CtaServArt, @serie, @porrecargo, @poriva, @DctoLinea, @tipounidad, @inumproformarel,@yearproformarel,@codsubusuproformarel,@tipoproformarel, @fechaconcepproformarel,@lineaproformarel,      @pedidor,      @numero  ) ";
			// Parametros
			parametros.Clear();
			// The parameters are built from the entity only now, after `linea` has been set above,
			// so the INSERT carries the new number; building them earlier would send the old
			// value.
			parametros = ILinefact.crearParametrosLinea(lineaFactura);

			// Ejecutar
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			// Devolver
			return lineaFactura.linea;
		}

		/// <summary>
		/// Finds the invoice line number linked to accounting line `lineacuentas` for one invoice
		/// and date; the date is cut to its day part so a time of day in `fechaconcept` does not
		/// stop the match.
		/// </summary>
		public int? buscarLineaFacturaDesdeCuenta(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie,  DateTime fechaconcept, int lineacuentas)
		{
			string sql = "SELECT linea FROM linefact WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND serie = @serie AND fechaconcep = @fechaconcep AND lineacuentas = @lineacuentas";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcept.Date));
			parametros.Add(new Parametro(DbType.Int32, "lineacuentas", lineacuentas));

			#region Ejecutar consulta
			// The typed overload returns the first column of the result as int?, which also lets a
			// missing row be reported without a cast.
			return FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int?>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, 0);
			#endregion
		}

		/// <summary>
		/// Loads one line by its full key and fails loudly: when no row matches it throws
		/// `InstanceNotFoundException` with the key values in the message instead of returning
		/// null.
		/// </summary>
		public linefact buscarLineaFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcept, int linea, string serie)
		{
			// `serie` is compared with LIKE, so a serie holding `%` or `_` acts as a pattern and
			// may match other series; the first matching row is the one returned.
			string sql = "SELECT * FROM linefact WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND fechaconcep = @fechaconcep AND linea = @linea AND serie like @serie";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcept.Date));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			#region Ejecutar consulta
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if(tabla.Rows.Count > 0)
			{
				// Only the first row is parsed, using the shared parser in `ILinefact` rather than
				// the local row reader below.
				return ILinefact.parsearLineaFactura(tabla.Rows[0]);
			}
			else
			{
				// The message lists year, number, `codsubusu`, short date and line, but not the
				// serie.
				throw new System.Management.Instrumentation.InstanceNotFoundException(yearfact.ToString() + " " + inumfactura.ToString() + " " + codsubusu.ToString() + " " + fechaconcept.ToShortDateString() + " " + linea.ToString() + " linefact");
			}
			#endregion
		}

		/// <summary>
		/// Returns the first line of the invoice whose `origen` matches, or null when none does, so
		/// callers test for null rather than catch.
		/// </summary>
		public linefact obtenerLineaAsociadaACuentaFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcept, string serie, string origen)
		{
			// Both `origen` and `serie` use LIKE, so wildcard characters in either widen the
			// match.
			string sql = "SELECT * FROM linefact WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND fechaconcep = @fechaconcep AND origen like @origen AND serie like @serie";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			// Unlike the other lookups, `fechaconcept` is passed with its time part, so the match
			// depends on how the stored date compares with that full value.
			parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcept));
			parametros.Add(new Parametro(DbType.String, "origen", origen));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			#region Ejecutar consulta
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if(tabla.Rows.Count > 0)
			{
				return ILinefact.parsearLineaFactura(tabla.Rows[0]);
			}
			else
			{
				return null;
			}
			#endregion
		}

		/// <summary>
		/// Maps one `linefact` row to an entity. The five key columns go through `Convert`, which
		/// throws on DBNull, so a row with a null key fails here; every other column goes through
		/// the nullable helpers.
		/// </summary>
		private linefact getLinefactFromDataRow(DataRow fila)
		{
			linefact lineaFactura = new linefact();

			#region Parseo de cada campo
			// Datos obligatorios
			lineaFactura.yearfact = Convert.ToInt32(fila["yearfact"]);
			lineaFactura.inumfactura = Convert.ToInt32(fila["inumfactura"]);
			lineaFactura.codsubusu = Convert.ToInt32(fila["codsubusu"]);
			lineaFactura.fechaconcep = Convert.ToDateTime(fila["fechaconcep"]);
			lineaFactura.linea = Convert.ToInt32(fila["linea"]);
			// Datos normales
			lineaFactura.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
			lineaFactura.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			lineaFactura.entrada = FactoriaConexionSqlServer.getNullableDecimal(fila["entrada"]);
			lineaFactura.salida = FactoriaConexionSqlServer.getNullableDecimal(fila["salida"]);
			lineaFactura.inumexpexho = FactoriaConexionSqlServer.getNullableInt(fila["inumexpexho"]);
			lineaFactura.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
			lineaFactura.lineacuentas = FactoriaConexionSqlServer.getNullableInt(fila["lineacuentas"]);
			lineaFactura.entradaeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["entradaeuro"]);
			lineaFactura.salidaeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["salidaeuro"]);
			lineaFactura.Iva = FactoriaConexionSqlServer.getNullableDecimal(fila["Iva"]);
			lineaFactura.Irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["Irpf"]);
			lineaFactura.Dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["Dcto"]);
			lineaFactura.TotalIva = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIva"]);
			lineaFactura.TotalIvaEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIvaEuro"]);
			lineaFactura.TotalIrpf = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIrpf"]);
			lineaFactura.TotalIrpfEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalIrpfEuro"]);
			lineaFactura.TotalDcto = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalDcto"]);
			lineaFactura.TotalDctoEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalDctoEuro"]);
			lineaFactura.TotalEuro = FactoriaConexionSqlServer.getNullableDecimal(fila["TotalEuro"]);
			lineaFactura.Total = FactoriaConexionSqlServer.getNullableDecimal(fila["Total"]);
			lineaFactura.CtaProvSupl = FactoriaConexionSqlServer.getNullableString(fila["CtaProvSupl"]);
			lineaFactura.Origen = FactoriaConexionSqlServer.getNullableString(fila["Origen"]);
			lineaFactura.Agrupacion = FactoriaConexionSqlServer.getNullableShort(fila["Agrupacion"]);
			lineaFactura.fechaseg = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaseg"]);
			lineaFactura.lineaseg = FactoriaConexionSqlServer.getNullableInt(fila["lineaseg"]);
			lineaFactura.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
			lineaFactura.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
			lineaFactura.fcambio = FactoriaConexionSqlServer.getNullableDecimal(fila["fcambio"]);
			lineaFactura.unidades = FactoriaConexionSqlServer.getNullableDouble(fila["unidades"]);
			lineaFactura.fpreciounitario = FactoriaConexionSqlServer.getNullableDecimal(fila["fpreciounitario"]);
			lineaFactura.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			lineaFactura.CtaServArt = FactoriaConexionSqlServer.getNullableString(fila["CtaServArt"]);
			// `Convert.ToString` turns a DBNull serie into an empty string instead of null.
			lineaFactura.serie = Convert.ToString(fila["serie"]);
			lineaFactura.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(fila["porrecargo"]);
			lineaFactura.poriva = FactoriaConexionSqlServer.getNullableDecimal(fila["poriva"]);
			lineaFactura.inumproformarel = FactoriaConexionSqlServer.getNullableInt(fila["inumproformarel"]);
			lineaFactura.yearproformarel = FactoriaConexionSqlServer.getNullableInt(fila["yearproformarel"]);
			lineaFactura.codsubusuproformarel = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuproformarel"]);
			lineaFactura.tipoproformarel = FactoriaConexionSqlServer.getNullableInt(fila["tipoproformarel"]);
			lineaFactura.fechaconcepproformarel = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaconcepproformarel"]);
			lineaFactura.lineaproformarel = FactoriaConexionSqlServer.getNullableInt(fila["lineaproformarel"]);
			lineaFactura.tipounidad = FactoriaConexionSqlServer.getNullableString(fila["tipounidad"]);
			lineaFactura.pedidor = FactoriaConexionSqlServer.getNullableInt(fila["pedidor"]);
			lineaFactura.numero = FactoriaConexionSqlServer.getNullableInt(fila["numero"]);

			#endregion

			return lineaFactura;
		}
		/// <summary>
		/// Returns every line of the invoice across all concept dates, in whatever order the
		/// database yields since there is no ORDER BY.
		/// </summary>
		public List<linefact> obtenerLineasAsociadaACuentaFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
		{
			// Serie is matched with equality here, unlike the LIKE used by the single-line
			// lookups.
			string sql = "SELECT * FROM linefact WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu  AND serie = @serie";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			#region Ejecutar consulta
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if( tabla.Rows.Count > 0 )
			{
				List<linefact> listaRetorno = new List<linefact>();

				foreach( DataRow fila in tabla.Rows )
				{
					// Rows are parsed with the private reader in this class, not with
					// `ILinefact.parsearLineaFactura`.
					linefact lineaFactura = getLinefactFromDataRow(fila);

					listaRetorno.Add(lineaFactura);
				}

				return listaRetorno;
			}
			else
			{
				// No matching lines give null, not an empty list, so callers must check for null
				// before iterating.
				return null;
			}
			#endregion
		}

		/// <summary>
		/// Builds a new line for `factura` from an account entry and stores it at once; the
		/// returned object already holds the assigned line number.
		/// </summary>
		public linefact crearLineaFacturaDesdeCuenta(string instancia, int numEmpresa, ICuenta cuenta, facturas factura)
		{
			linefact lineaFactura = new linefact();

			// The invoice key fields are copied before the account data is applied.
			lineaFactura.serie = factura.serie;
			lineaFactura.yearfact = factura.yearfact;
			lineaFactura.inumfactura = factura.inumfactura;
			lineaFactura.codsubusu = factura.codsubusu;

			// `bcalculoportotal` equal to 1 selects the calculation-by-total mode; any other
			// value, including 0, passes false.
			ILinefact.cubrirLinefactConDatosDeCuenta(lineaFactura, cuenta, factura.bcalculoportotal == 1 ? true : false);

			// `Origen` is set after the account fill-in, so the invoice origin overrides any value
			// written there.
			lineaFactura.Origen = factura.origen;
			// `insertarLineaFactura` already writes the new number into this same object; the
			// assignment stores the same value again.
			lineaFactura.linea = this.insertarLineaFactura(instancia, numEmpresa, lineaFactura);

			return lineaFactura;
		}

		/// <summary>
		/// Rewrites a line and may renumber it. The WHERE uses the entity's current year, invoice,
		/// `codsubusu` and serie, so this method can move a line to another date but cannot change
		/// those key fields. The returned value is the line number after the update.
		/// </summary>
		public int actualizarLineaFactura(string instancia, int numEmpresa, linefact lineaFactura, DateTime old_dfechaconcep)
		{
			// The number is saved before any renumbering because the WHERE clause must find the
			// row under its old number.
			int linea = lineaFactura.linea;

			#region Recalcular linea por fechaconcept
			if(old_dfechaconcep.Date != lineaFactura.fechaconcep)
			{
				string sqlmaxlinea = "SELECT max(linea) FROM linefact WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and fechaconcep = @fechaconcept and serie = @serie";
				// Parametros
				List<Parametro> parametros = new List<Parametro>();
				parametros.Add(new Parametro(DbType.Int32, "yearfact", lineaFactura.yearfact));
				parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineaFactura.inumfactura));
				parametros.Add(new Parametro(DbType.Int32, "codsubusu", lineaFactura.codsubusu));
				parametros.Add(new Parametro(DbType.DateTime, "fechaconcept", lineaFactura.fechaconcep));
				parametros.Add(new Parametro(DbType.String, "serie", lineaFactura.serie));
				

				// Lectura
				object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlmaxlinea, parametros);
				// Same rule as on insert: no lines on the new date give 1.
				lineaFactura.linea = (resultado is DBNull ? 0 : (int)resultado) + 1;
			}
			#endregion


			string sql = @"UPDATE linefact SET yearfact = @yearfact, inumfactura = @inumfactura, codsubusu = @codsubusu, fechaconcep = @fechaconcep, linea = @linea, tipo = @tipo, descripcion = @descripcion, entrada = @entrada, salida = @salida, inumexpexho = @inumexpexho, iyear = @iyear, lineacuentas = @lineacuentas, entradaeuro = @entradaeuro, salidaeuro = @salidaeuro, Iva = @Iva, Irpf = @Irpf, Dcto = @Dcto, TotalIva = @TotalIva, TotalIvaEuro = @TotalIvaEuro, TotalIrpf = @TotalIrpf, TotalIrpfEuro = @TotalIrpfEuro, TotalDcto = @TotalDcto, TotalDctoEuro = @TotalDctoEuro, TotalEuro = @TotalEuro, Total = @Total, CtaProvSupl = @CtaProvSupl, Origen = @Origen, Agrupacion = @Agrupacion, fechaseg = @fechaseg, lineaseg = @lineaseg, ctaiva = @ctaiva, ctairpf = @ctairpf, entradaext = @entradaext, salidaext = @salidaext, fcambio = @fcambio, totalivaext = @totalivaext, totalirpfext = @totalirpfext, unidades = @unidades, fpreciounitario = @fpreciounitario, notas = @notas, CtaServArt = @CtaServArt, serie = @serie, porrecargo = @porrecargo,poriva = @poriva, DctoLinea = @DctoLinea, inumproformarel = @inumproformarel, yearproformarel = @yearproformarel, codsubusuproformarel = @codsubusuproformarel, tipoproformarel = @tipoproformarel, fechaconcepproformarel = @fechaconcepproformarel, lineaproformarel = @lineaproformarel, tipounidad = @tipounidad,      pedidor = @pedidor,      numero = @numero " +
						   @"WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and fechaconcep = @old_fechaconcept and linea = @old_linea AND serie = @serie";
			// Parametros
			List<Parametro> parametros_update = ILinefact.crearParametrosLinea(lineaFactura);
            // The old date is cut to its day part here as well, so a time of day in
            // `old_dfechaconcep` does not stop the row from being found.
            parametros_update.Add(new Parametro(DbType.DateTime, "old_fechaconcept", old_dfechaconcep.Date));
			parametros_update.Add(new Parametro(DbType.Int32, "old_linea", linea));
			// Ejecutar
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros_update);

			// Devolver
			return lineaFactura.linea;
		}

		/// <summary>
		/// Re-points every line of `inumexpexho` = `icodcli` from one follow-up entry (date and
		/// line) to another; any number of rows may change, including none.
		/// </summary>
		public void cambiarFechaLineaSegFactura(string instancia, int numEmpresa, int icodcli, int iyear, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
		{
			string cond = "";
			// An `iyear` of 0 drops the year filter and updates matching lines of any year; the
			// `iyear` parameter is still sent but unused then.
			if (iyear != 0) cond = " AND iyear = @iyear";
			// `@cond` is the plain local variable `cond`; the `@` only marks a verbatim
			// identifier.
			string consulta = "UPDATE linefact SET FechaSeg = @nuevaFechaSeg, LineaSeg = @nuevaLineaSeg WHERE inumexpexho = @icodcli  AND FechaSeg = @FechaSeg AND LineaSeg = @LineaSeg " + @cond;
			List<Parametro> parametros = new List<Parametro>() {
				new Parametro(DbType.Int32, "icodcli", icodcli),
				new Parametro(DbType.DateTime, "FechaSeg", FechaSeg),
				new Parametro(DbType.Int32, "LineaSeg", LineaSeg),
				new Parametro(DbType.DateTime, "nuevaFechaSeg", nuevaFechaSeg),
				new Parametro(DbType.Int32, "nuevaLineaSeg", nuevaLineaSeg),
				new Parametro(DbType.Int32, "iyear", iyear)
			};

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Tells whether an account line (code, date, line) is already used by an invoice or
		/// proforma line. A value in `icodcli` selects client mode and ignores `inumexp` and
		/// `iyear`; otherwise expedient mode is used.
		/// </summary>
		public bool existeLineaAsociadaACuenta(string instancia, int numEmpresa, int? icodcli, int? inumexp, int? iyear, DateTime dfecha, int linea)
		{
			string sql = "";


			int codigo;
			List<Parametro> parametros = new List<Parametro>();
			string sql1 = "";

			if (icodcli.HasValue)
			{
				// Client lines are those with origin 'cli' and no year, stored as 0 or NULL.
				sql1 = " and (iYear=0 or iYear is null) and origen='cli' ";
				codigo = (int)icodcli;
			}
			else
			{
				sql1 = " and iYear=@iyear and origen='exp' ";
				// In expedient mode `inumexp` must have a value, or the cast throws
				// `InvalidOperationException`.
				codigo = (int)inumexp;
				parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			}

			// The same filter is appended to both halves of the UNION, so `linefact` and
			// `lineprof` are checked with identical conditions.
			sql = "select inumexpexho from linefact where iNumExpExho=@codigo and LineaCuentas=@linea and fechaconcep=@fecha " + sql1 +
				  "union select iNumExpExho from lineprof where iNumExpExho=@codigo and LineaCuentas=@linea and fechaconcep=@fecha " + sql1;

			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			parametros.Add(new Parametro(DbType.DateTime, "fecha", dfecha));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));

			#region Ejecutar
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			// Revisamos rows
			if(tabla.Rows.Count > 0)
			{
				// A row from either table is enough for true.
				return true;
			}
			else
			{
				return false;
			}
			#endregion
		}
	}
}
