/*
 * Reads and updates the ContFactSerie invoice-number counters, and runs single-statement queries
 * and updates on invoices and on the rows linked to them (collections, returns, client accounts,
 * follow-ups) in one company's database. Each method builds parameterized SQL and runs it through
 * FactoriaConexionSqlServer's read, write or single-value helpers, most of them on the connection
 * that ObtenerConfiguracion.getConexionEmpresa picks from instancia and numEmpresa. Invoices are
 * identified throughout by the four columns inumfactura, yearfact, serie and codsubusu. No state
 * is kept between calls and nothing here opens a transaction, so a caller that needs several of
 * these steps to succeed or fail together must group them itself.
 */
using System;
using System.Transactions;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.FacturasDao
{
	public partial class FacturasDaoSqlServer
	{

		/// <summary>
		/// Returns the counter row for an emitter among rows whose idtipofact is NULL, or null when
		/// none matches; with several matches only the first is mapped, and without an ORDER BY the
		/// server decides which row comes first.
		/// </summary>
		public contFactSerie buscarContfactseriesSegunIcodcli(String instancia, int numEmpresa, int icodEmisor)
		{
			String sql = " SELECT * FROM [ContFactSerie]  WHERE  icodEmisor = @icodEmisor and idtipofact is null ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));

			DataTable ultimoContador = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if (ultimoContador.Rows.Count > 0)
			{
				DataRow fila = ultimoContador.Rows[0];
				return getContfactserieFromDataRow(fila);
			}
			else
				return null;

		}

		/// <summary>
		/// The worker code is bound to the icodEmisor column. Unlike the previous lookup, this one
		/// does not filter on idtipofact. A lookup with no match returns null.
		/// </summary>
		public contFactSerie buscarContfactseriesSegunTrabajadorProveedor(String instancia, int numEmpresa, int icodtrabajador, int icodproveedor)
		{
			String sql = " SELECT * FROM [ContFactSerie]  WHERE      icodEmisor = @icodEmisor and icodproveedor=@icodproveedor ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodEmisor", icodtrabajador));
			parametros.Add(new Parametro(DbType.Int32, "icodproveedor", icodproveedor));

			DataTable ultimoContador = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if (ultimoContador.Rows.Count > 0)
			{
				DataRow fila = ultimoContador.Rows[0];
				return getContfactserieFromDataRow(fila);
			}
			else
				return null;

		}

		/// <summary>
		/// The series is compared with LIKE, so % or _ in serie act as wildcards and more than one
		/// counter row can receive the same value.
		/// </summary>
		public int actualizarContadorSegunSerie(String instancia, int numEmpresa, String serie, int contador)
		{
			String sql = "UPDATE ContFactSerie SET contador = @contador WHERE serie LIKE @serie";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.String, "contador", contador));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Rewrites every editable column of the counter row with this id, including the emitter
		/// and supplier codes.
		/// </summary>
		public int actualizarContadorSegunId(String instancia, int numEmpresa, int id, int contador, String serie, int icodEmisor, int icodproveedor)
		{
			String sql = "UPDATE ContFactSerie SET contador = @contador, serie = @serie, icodEmisor = @icodEmisor, icodproveedor = @icodproveedor WHERE id = @id";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", contador));
			parametros.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));
			parametros.Add(new Parametro(DbType.Int32, "icodproveedor", icodproveedor));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// This overload leaves icodEmisor and icodproveedor untouched and changes only the number
		/// and the series.
		/// </summary>
		public int actualizarContadorSegunId(String instancia, int numEmpresa, int id, int contador, String serie)
		{
			String sql = "UPDATE ContFactSerie SET contador = @contador, serie = @serie WHERE id = @id";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", contador));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}


		/// <summary>
		/// Runs the same UPDATE as the seven-argument actualizarContadorSegunId, taking every value
		/// from the entity; its id picks the row, so an entity built by getContfactserieFromDataRow
		/// can be changed and written back.
		/// </summary>
		public int actualizarContador(String instancia, int numEmpresa, contFactSerie contFactSerie)
		{
			String sql = "UPDATE ContFactSerie SET contador = @contador, serie = @serie, icodEmisor = @icodEmisor, icodproveedor = @icodproveedor WHERE id = @id";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", contFactSerie.id));
			parametros.Add(new Parametro(DbType.String, "serie", contFactSerie.serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", contFactSerie.contador));
			parametros.Add(new Parametro(DbType.Int32, "icodEmisor", contFactSerie.icodEmisor));
			parametros.Add(new Parametro(DbType.Int32, "icodproveedor", contFactSerie.icodproveedor));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}


		/// <summary>
		/// Deletes the counter row by primary key.
		/// </summary>
		public int eliminarContadorSeries(string instancia, int numEmpresa, int id)
		{
			String sql = "DELETE from ContFactSerie WHERE id = @id";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}



		/// <summary>
		/// Inserts a counter without emitter or supplier, so those columns take whatever the
		/// table's defaults are.
		/// </summary>
		public int crearContadorSeries(string instancia, int numEmpresa, string serie, int contador)
		{
			String sql = "INSERT INTO ContFactSerie (serie, contador) values (@serie, @contador)";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", contador));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

		}

		/// <summary>
		/// Inserts a full counter row from the entity; its id is not sent, so the id column is left
		/// to the database.
		/// </summary>
		public int crearContadorSeries(string instancia, int numEmpresa, contFactSerie cont)
		{
			String sql = "INSERT INTO ContFactSerie (serie, contador, icodEmisor, icodproveedor) values (@serie, @contador, @icodEmisor, @icodproveedor)";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", cont.serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", cont.contador));
			parametros.Add(new Parametro(DbType.Int32, "icodEmisor", cont.icodEmisor));
			parametros.Add(new Parametro(DbType.Int32, "icodproveedor", cont.icodproveedor));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

		}

		/// <summary>
		/// Maps one ContFactSerie row to the entity. id and contador go through Convert.ToInt32,
		/// which throws InvalidCastException on DBNull, so those columns must hold values; the
		/// emitter and supplier columns may be NULL and are read with getNullableInt.
		/// </summary>
		private contFactSerie getContfactserieFromDataRow(DataRow fila)
		{
			contFactSerie cfs = new contFactSerie();

			cfs.id = Convert.ToInt32(fila["id"]);
			cfs.serie = Convert.ToString(fila["serie"]);
			cfs.contador = Convert.ToInt32(fila["contador"]);
			cfs.icodEmisor = FactoriaConexionSqlServer.getNullableInt(fila["icodEmisor"]);
			cfs.icodproveedor = FactoriaConexionSqlServer.getNullableInt(fila["icodproveedor"]);
			return cfs;

		}

		/// <summary>
		/// Gives the highest invoice number already used for a series within one year, or 0 when
		/// there is none. MAX over zero rows still returns one row holding NULL, which makes
		/// Rows[0] always present and maps to 0. Example: numbers 1 to 57 in that series and year
		/// give 57, and an unused series gives 0.
		/// </summary>
		public int obtenerMaxFacturaSegunSerie(String instancia, int numEmpresa, string serie, int yearfact)
		{
			String sql = " SELECT max(inumfactura) as maxfactura FROM facturas WHERE serie like @serie and yearfact=@yearfact ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			DataTable ultimoContador = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			// The DBNull check must come before the conversion, because Convert.ToInt32 throws on
			// DBNull.
			return (ultimoContador.Rows[0]["maxfactura"] is DBNull)
					? 0
					: Convert.ToInt32(ultimoContador.Rows[0]["maxfactura"]);
		}





		/// <summary>
		/// Stores the invoice's background colour; color is nullable and is read back by
		/// obtenerColorFondoFactura, which turns a NULL column into null.
		/// </summary>
		public int actualizarColorFondoFactura(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int? color)
		{
			string cadena = "UPDATE facturas SET backcolor = @backcolor WHERE inumfactura = @inumfactura and yearfact= @yearfact and serie = @serie and codsubusu = @codsubusu";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "backcolor", color ));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadena, parametros);

		}
		/// <summary>
		/// Reads the background colour of one invoice; the column comes back as a single scalar
		/// value.
		/// </summary>
		public int? obtenerColorFondoFactura(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			string cadena = "SELECT backcolor FROM facturas WHERE inumfactura = @inumfactura and yearfact= @yearfact and serie = @serie and codsubusu = @codsubusu";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
		  object color = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadena, parametros);
			// A NULL column becomes null; any other value is unboxed straight to int, so the
			// column must yield an Int32 or the cast throws.
			return color == DBNull.Value ? (int?)null : (int)color;
		}

		/// <summary>
		/// Moves one invoice from subuser subusu_old to codsubusu. Because the WHERE clause also
		/// matches the old subuser, only a row still under subusu_old is changed, and calling it
		/// again after the move changes nothing.
		/// </summary>
		public void actualizarCodSubusuFacturas(string instancia, int numEmpresa, int codsubusu, int numfact, int yearfact, string serie, int subusu_old)
		{
			string sql = "update facturas set codsubusu = @codsubusu where inumfactura=@numfact and yearfact=@yearfact and serie = @serie and codsubusu=@subusu_old";
			// The braces after the list declaration form only a plain statement block that fills
			// the list; they do not create a collection initializer.
			List<Parametro> parametros = new List<Parametro>();{
				parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
				parametros.Add(new Parametro(DbType.Int32, "numfact", numfact));
				parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
				parametros.Add(new Parametro(DbType.String, "serie", serie));
				parametros.Add(new Parametro(DbType.String, "subusu_old", subusu_old));
			};

		 FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
		}

		
		/// <summary>
		/// Writes one value into the named column of one invoice. The five key and date columns are
		/// refused without any error, compared case-insensitively through ToLower; a null campo
		/// throws NullReferenceException on that call.
		/// </summary>
		internal void actualizarFacturaCampo(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, string campo, object valor)
		{
			if (campo.ToLower() == "inumfactura" || campo.ToLower() == "yearfact" || campo.ToLower() == "codsubusu" || campo.ToLower() == "serie" || campo.ToLower() == "fecha")
				return;

			// The column name is wrapped in square brackets with any ] doubled, so the whole name
			// is read as one quoted identifier; the value itself travels as a parameter.
			string sql = String.Format("UPDATE facturas SET [{0}] = @valor WHERE inumfactura = @inumfactura and yearfact= @yearfact and serie = @serie and codsubusu = @codsubusu", campo.Replace("]", "]]"));
			List<Parametro> listaParametros = new List<Parametro>
				                                  {
					                                  new Parametro(DbType.Int32, "inumfactura", inumfactura),
					                                  new Parametro(DbType.Int32, "yearfact", yearfact),
					                                  new Parametro(DbType.Int32, "codsubusu", codsubusu),
					                                  new Parametro(DbType.String, "serie", serie),
					                                  new Parametro("valor", valor)
														};
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
		}

		/// <summary>
		/// True when the invoice has a planned collection row linked to it (factura=1) that is
		/// already collected or marked as defaulted.
		/// </summary>
		public bool EsFacturaConPrevCobrosCobImp(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			string sql = "select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu  and serie=@serie and factura=1 and (cobrado=1 or impagado=1)";
			return ejecutarConsultaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, sql).Rows.Count > 0;
		}
		/// <summary>
		/// The same check without the collected-or-defaulted condition. This overload takes
		/// yearfact before inumfactura, unlike its neighbours, so callers must pass the year first.
		/// </summary>
		public bool EsFacturaConPrevCobros(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
		{
			string sql = "select id from prevcobros where yearfact=@yearfact and inumfactura=@inumfactura and subusufact=@codsubusu  and serie=@serie and factura=1";
			return ejecutarConsultaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, sql).Rows.Count > 0;
		}






		/// <summary>
		/// True when fracobro holds at least one collection row for the invoice; only the row count
		/// is used.
		/// </summary>
		public bool tieneCobrosSueltos(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{

			string sql = "SELECT yearfact FROM fracobro where iNUMFACTURA=@inumfactura and YEARFACT=@yearfact and codsubusu=@codsubusu and serie=@serie";
			return ejecutarConsultaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, sql).Rows.Count > 0;
		}

		public DataTable BuscarCobrosSueltosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
		{
			string sql = " SELECT * FROM fracobro " +
						 "				where inumfactura = @inumfactura and yearfact = @yearfact and codsubusu = @codsubusu and serie = @serie" +
						 "				and" +
						 "				(Select count(*) from prevcobros p where p.factura = 1 and p.inumfactura = fracobro.inumfactura and p.yearfact = fracobro.yearfact and p.subusufact = fracobro.codsubusu" +
						 "				and p.fechacobro = fracobro.fecha and isnull(p.asientocobro, 0) = fracobro.asiento and p.lineacobro = fracobro.linea and p.serie = fracobro.serie and isnull(cobrado, 0) = 1) = 0 ";


			List<Parametro> listaParametros = new List<Parametro> { new Parametro(DbType.Int32, "yearfact", yearfact),
																	new Parametro(DbType.Int32, "inumfactura", inumfactura),
																	new Parametro(DbType.Int32, "codsubusu", codsubusu),
																	new Parametro(DbType.String, "serie", serie)};
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
		}

		/// <summary>
		/// True when fradevol holds any return or unpaid row for the invoice.
		/// </summary>
		public bool tieneImpagadosSueltos(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			string sql = "SELECT yearfact FROM fradevol where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie";
			return ejecutarConsultaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, sql).Rows.Count > 0;
		}

		/// <summary>
		/// Undoes invoicing on a client's budget account rows (clasecuenta=2) tied to one budget
		/// counter. porfacturado and facturadopresu are lowered and pdtfacturar raised by the given
		/// amounts, with NULL counted as 0; for example, a stored porfacturado of 100 less 40 gives
		/// 60. The same statement resets contadorpres to 0 and clears the invoice link, so a second
		/// call with the same contadorpres finds no rows and cannot subtract twice.
		/// </summary>
		public void actualizarCuentaPresupuesto(String instancia, int numEmpresa, int icodcli, int contadorpres, decimal porfacturado, decimal pdtfacturar,
				decimal facturadopresu)
		{
			string sql = "update cuencli set facturado=null,facturar=1,porfacturado=isnull(porfacturado,0)-@porfacturado,pdtfacturar=isnull(pdtfacturar,0)+@pdtfacturar,facturadopresu=isnull(facturadopresu,0)-@facturadopresu, presupuestado = '', contadorpres=0, inumfactura = null, yearfact = null where clasecuenta=2 and icodcli=@icodcli and contadorpres=@contadorpres";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParametros.Add(new Parametro(DbType.Int32, "contadorpres", contadorpres));
			listaParametros.Add(new Parametro(DbType.Decimal, "porfacturado", porfacturado));
			listaParametros.Add(new Parametro(DbType.Decimal, "pdtfacturar", pdtfacturar));
			listaParametros.Add(new Parametro(DbType.Decimal, "facturadopresu", facturadopresu));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
		}

		/// <summary>
		/// Reads porfacturado and contadorpres from the invoice account line (clasecuenta=0) that
		/// matches the invoice key, client, line number and date. contadorpres is the same column
		/// that actualizarCuentaPresupuesto matches on.
		/// </summary>
		public DataTable obtenerValoresPorfacturadoContadorPres(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu,
															string serie, int icodcli, int linea, DateTime dfecha)
		{
			string sql = "select porfacturado,contadorpres from cuencli where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and linea=@linea and clasecuenta=0 and icodcli=@icodcli and serie=@serie and dfecha=@dfecha";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			listaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			listaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			listaParametros.Add(new Parametro(DbType.String, "serie", serie));
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
		  
		}
		/// <summary>
		/// Clears the accounting date on the client's follow-up rows and sets Facturado to -1, but
		/// only on rows whose FechaCuentas equals the given date and whose Facturado column holds
		/// the given line number.
		/// </summary>
		public void reiniciarSegCliFacturado(String instancia, int numEmpresa, int icodcli, DateTime fechacuentas, int lineacuentas)
		{
			string sql = "Update segcli Set Facturado = -1, fechacuentas=null where icodcli=@icodcli and FechaCuentas=@dFecha and Facturado=@Linea";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParametros.Add(new Parametro(DbType.Int32, "Linea", lineacuentas));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfecha", fechacuentas));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
		}

		

		/// <summary>
		/// The same reset for file follow-ups, whose rows are identified by inumexp and iyear
		/// instead of a client code.
		/// </summary>
		public void reiniciarSegExpFacturado(String instancia, int numEmpresa, int inumexp, int iyear, DateTime fechacuentas, int lineacuentas)
		{
			string sql = "Update segexp Set Facturado = -1, fechacuentas=null where inumexp=@inumexp and iyear=@iyear and FechaCuentas=@dFecha and Facturado=@Linea";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			listaParametros.Add(new Parametro(DbType.Int32, "Linea", lineacuentas));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfecha", fechacuentas));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
		}

		/// <summary>
		/// True when at least one igucalen row matches the invoice key, client, invoice line and
		/// date. Every column is selected, but only the row count is used.
		/// </summary>
		public bool ExisteIgucalen(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int icodcli, int linealinefact, DateTime fecha)
		{
			string sql = "select * from igucalen where yearfact=@yearfact and inumfactura=@inumfactura  and codsubusu=@codsubusu and fecha=@fecha and linealinefact=@linea and serie=@serie and icodcli=@icodcli";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			listaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			listaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			listaParametros.Add(new Parametro(DbType.String, "serie", serie));
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linealinefact));
			listaParametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros).Rows.Count > 0;
		  
		}
	}
}
