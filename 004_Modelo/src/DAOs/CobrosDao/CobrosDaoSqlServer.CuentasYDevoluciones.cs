/*
 * Checks whether a payment posting is tied to an invoice, reads the account movements for an
 * invoice payment, and stores return records in fradevol. It also resets the collection or unpaid
 * fields on a matching prevcobros row and picks a payment account from a client or file record.
 * Every query runs on the company connection from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa). Most methods branch on a journal
 * flag: when it is 'S', rows are matched by posting number (asiento) and date or year; otherwise
 * they are matched by invoice keys with the journal column null. crearFradevol and
 * actualizarFradevol share crearParametrosFradevol, so the parameter names must match the
 * placeholders in both statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Conversores;
using static Modelo.Factorias.Servicios;

namespace Modelo.DAOs.CobrosDao
{

	public partial class CobrosDaoSqlServer
	{
		/// <summary>
		/// Runs up to four lookups in a fixed order and stops at the first one that finds a row:
		/// fracobro, then fradevol, then collected linereme receipts, then unpaid linereme
		/// receipts. sdiario must not be null, because ToUpper is called on it; it is compared
		/// case-insensitively, so "s" also selects the posting-number branch.
		/// </summary>
		public bool perteneceCobroAFact(String instancia, int numEmpresa, int sinumfactura, int syearfact, int scodsubusu, int sasiento, int syearconta, int slineacobro, int slineaimpagado, int sicodcli, String sserie, String sdiario, String origen, DateTime sfecha)
		{
			bool hayDevolucion;
			String consulta;
			List<Parametro> parametros;

			// In journal mode the fracobro lookup ignores the invoice keys and matches only the
			// posting number and the year of the row's date, so syearconta must be the accounting
			// year, not the invoice year.
			if (sdiario.ToUpper().Equals("S"))
			{
				consulta = "select inumfactura from fracobro "
						+ "  where asiento=@sasiento and year(fecha)=@syearconta and diario='S'";

				parametros = new List<Parametro>();
				parametros.Add(new Parametro((DbType.Int32), "sasiento", sasiento));
				parametros.Add(new Parametro((DbType.Int32), "syearconta", syearconta));
			}
			else
			{
				consulta = "select inumfactura from fracobro "
							+ " where inumfactura=@sinumfactura and yearfact=@syearfact and codsubusu=@scodsubusu and serie=@sserie "
							+ " and linea=@slineacobro and fecha=@sfecha and diario is null ";
				parametros = new List<Parametro>();
				parametros.Add(new Parametro((DbType.Int32), "sinumfactura", sinumfactura));
				parametros.Add(new Parametro((DbType.Int32), "syearfact", syearfact));
				parametros.Add(new Parametro((DbType.Int32), "scodsubusu", scodsubusu));
				parametros.Add(new Parametro((DbType.String), "sserie", sserie));
				parametros.Add(new Parametro((DbType.Int32), "slineacobro", slineacobro));
				parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
			}

			// Any returned row counts as a match; the inumfactura values themselves are never
			// read.
			hayDevolucion = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null).Rows.Count > 0;
			if (!hayDevolucion)
			{
				// The fradevol journal lookup matches asientodev against the same posting number,
				// but against the exact date (sfecha) rather than the year used for fracobro.
				if (sdiario.ToUpper().Equals("S"))
				{
					consulta = "select inumfactura from fradevol "
						+ " where asientodev=@sasiento and fecha=@sfecha and diario='S'";

					parametros = new List<Parametro>();
					parametros.Add(new Parametro((DbType.Int32), "sasiento", sasiento));
					parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
				}
				else
				{
					// In non-journal mode the return lookup matches linea against slineaimpagado,
					// while the fracobro lookup used slineacobro, so callers must pass both line
					// numbers correctly.
					consulta = "select inumfactura from fradevol "
								+ "  where inumfactura=@sinumfactura and yearfact=@syearfact and codsubusu=@scodsubusu and serie=@sserie "
								+ " and linea=@slineaimpagado and fecha=@sfecha and diario is null ";
					parametros = new List<Parametro>();
					parametros.Add(new Parametro((DbType.Int32), "sinumfactura", sinumfactura));
					parametros.Add(new Parametro((DbType.Int32), "syearfact", syearfact));
					parametros.Add(new Parametro((DbType.Int32), "scodsubusu", scodsubusu));
					parametros.Add(new Parametro((DbType.String), "sserie", sserie));
					parametros.Add(new Parametro((DbType.Int32), "slineaimpagado", slineaimpagado));
					parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
				}
				hayDevolucion = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null).Rows.Count > 0;
			}
			if (!hayDevolucion)
			{
				// The list is created before the branches so each branch adds only the parameters
				// its query names. origen is compared with == and is case-sensitive: only exactly
				// "cli" adds the client filter on icodcli; any other value, including null,
				// searches receipts for all clients.
				parametros = new List<Parametro>();
				if (sdiario.ToUpper().Equals("S"))
				{
					if (origen == "cli")
					{
						consulta = "select nrecibo from linereme "
							+ "  where asientocobro=@sasiento and fechacobro=@sfecha and cobrado=1 and icodcli=@sicodcli";
						parametros.Add(new Parametro((DbType.Int32), "sicodcli", sicodcli));
					}
					else
					{
						consulta = "select nrecibo from linereme "
							+ " where asientocobro=@sasiento and fechacobro=@sfecha and cobrado=1";
					}
					parametros.Add(new Parametro((DbType.Int32), "sasiento", sasiento));
					parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
				}
				else
				{
					if (origen == "cli")
					{
						consulta = "select nrecibo from linereme "
							+ "  where cobrado=1 and fechacobro=@sfecha and lineacobro=@slineacobro and codsubusu=@scodsubusu "
							+ " and icodcli=@sicodcli";
						parametros.Add(new Parametro((DbType.Int32), "sicodcli", sicodcli));
					}
					else
					{
						consulta = "select nrecibo from linereme "
							+ "  where cobrado=1 and fechacobro=@sfecha and lineacobro=@slineacobro and codsubusu=@scodsubusu";
					}
					// These three parameters are added after the branch because both non-journal
					// queries use them; sicodcli is added only when the query names it.
					parametros.Add(new Parametro((DbType.Int32), "slineacobro", slineacobro));
					parametros.Add(new Parametro((DbType.Int32), "scodsubusu", scodsubusu));
					parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
				}
				hayDevolucion = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null).Rows.Count > 0;
			}
			// Same shape as the collected-receipt check, but against the unpaid columns (impagado,
			// asientoimpagado, fechaimpagado, lineaimpagado).
			if (!hayDevolucion)
			{
				parametros = new List<Parametro>();
				if (sdiario.ToUpper().Equals("S"))
				{
					if (origen == "cli")
					{
						consulta = "select nrecibo from linereme "
							+ "  where asientoimpagado=@sasiento and fechaimpagado=@sfecha and impagado=1 and icodcli=@sicodcli";
						parametros.Add(new Parametro((DbType.Int32), "sicodcli", sicodcli));
					}
					else
					{
						consulta = "select nrecibo from linereme where asientoimpagado=@sasiento and fechaimpagado=@sfecha and impagado=1";
					}
					parametros.Add(new Parametro((DbType.Int32), "sasiento", sasiento));
					parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
				}
				else
				{
					if (origen == "cli")
					{
						consulta = "select nrecibo from linereme "
							+ "  where impagado=1 and fechaimpagado=@sfecha and lineaimpagado=@slineaimpagado and codsubusu=@scodsubusu "
							+ " and icodcli=@sicodcli";
						parametros.Add(new Parametro((DbType.Int32), "sicodcli", sicodcli));
					}
					else
					{
						consulta = "select nrecibo from linereme "
							+ "  where impagado=1 and fechaimpagado=@sfecha and lineaimpagado=@slineaimpagado and codsubusu=@scodsubusu";
					}
					parametros.Add(new Parametro((DbType.Int32), "slineaimpagado", slineaimpagado));
					parametros.Add(new Parametro((DbType.Int32), "scodsubusu", scodsubusu));
					parametros.Add(new Parametro((DbType.DateTime), "sfecha", sfecha));
				}
				hayDevolucion = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null).Rows.Count > 0;
			}
			// False only when all four lookups returned no rows.
			return hayDevolucion;
		}


		/// <summary>
		/// Returns the COBRO movements for one fracobro line from both cuenexpe and cuencli in a
		/// single table. The DCTO column tags each row 'EXP' or 'CLI'. cuencli rows put icodcli in
		/// the inumexp column and a constant 0 in iyear, so both selects have the same columns in
		/// the same order. UNION also removes rows that are identical across both selects.
		/// </summary>
		public DataTable ObtenerICuentasCobroDeFracobro(String instancia, int numEmpresa, fracobro fracobro)
		{
			//UNION entre CUENCLI y CUENEXPE (puede salir dos lineas de cada)
			String consulta = @"SELECT 'EXP' as DCTO, inumexp, iyear, linea, fsalidas, fentradas, fsalidaseuro, fentradaseuro, fentradasext, fsalidasext, dfecha
				FROM cuenexpe WHERE stipo = 'COBRO' AND inumfactura = @sinumfactura AND yearfact = @syearfact AND lineacobro = @slineacobro AND serie = @sserie AND subusu = @scodsubusu AND {0}
				UNION
				SELECT 'CLI' as DCTO, icodcli AS inumexp, CAST(0 AS int) AS iyear, linea, fsalidas, fentradas, fsalidaseuro, fentradaseuro, fentradasext, fsalidasext, dfecha
				FROM cuencli WHERE stipo = 'COBRO' AND inumfactura = @sinumfactura and yearfact = @syearfact AND lineacobro = @slineacobro AND serie = @sserie AND subusu = @scodsubusu AND {1}";

			String where;
			List<Parametro> listaParametros = new List<Parametro>();

			// Here diario is compared exactly with uppercase 'S', unlike the ToUpper comparison in
			// perteneceCobroAFact. In journal mode the year comes from fracobro.fecha.Year; for
			// example, a payment dated in 2023 filters YearConta = 2023.
			if (fracobro.diario == 'S')
			{
				where = "Asiento = @iasiento AND YearConta = @iyearconta";
				listaParametros.Add(new Parametro((DbType.Int32), "iasiento", fracobro.asiento));
				listaParametros.Add(new Parametro((DbType.Int32), "iyearconta", fracobro.fecha.Year));
			}
			else
			{
				where = "diario IS null";
			}

			// The same filter fills both {0} and {1}, so the two halves share the named parameters
			// added around it.
			consulta = string.Format(consulta, where, where);
			listaParametros.Add(new Parametro((DbType.Int32), "sinumfactura", fracobro.inumfactura));
			listaParametros.Add(new Parametro((DbType.Int32), "syearfact", fracobro.yearfact));
			listaParametros.Add(new Parametro((DbType.Int32), "slineacobro", fracobro.linea));
			listaParametros.Add(new Parametro((DbType.String), "sserie", fracobro.serie));
			listaParametros.Add(new Parametro((DbType.Int32), "scodsubusu", fracobro.codsubusu));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros, null);
		}

		/// <summary>
		/// Finds the prevcobros row that records this fracobro payment (factura = 1, matching
		/// invoice keys, line and date) and clears its collection fields, or its unpaid fields when
		/// bImpagado is true. The change is saved through actualizarPrevisionCobro.
		/// </summary>
		public void QuitarFracobroDePrevcobro(String instancia, int numEmpresa, fracobro fracobro,bool bImpagado = false)
		{
			String consulta = "SELECT * FROM prevcobros WHERE yearfact = @syearfact AND inumfactura = @sinumfactura AND subusufact = @scodsubusu AND serie = @sserie AND lineacobro = @slineacobro AND fechacobro = @sfecha AND factura = 1";
			List<Parametro> parametros = new List<Parametro>();
			if (fracobro.diario == 'S')
			{
				// In journal mode the row must also carry the same posting number; otherwise the
				// journal column must be null.
				consulta += " AND diariocobro = 'S' AND asientocobro = @sasiento";
				parametros.Add(new Parametro((DbType.Int32), "sasiento", fracobro.asiento));
			}
			else
			{
				consulta += " AND diariocobro IS null";
			}
			parametros.Add(new Parametro((DbType.Int32), "syearfact", fracobro.yearfact));
			parametros.Add(new Parametro((DbType.Int32), "sinumfactura", fracobro.inumfactura));
			parametros.Add(new Parametro((DbType.Int32), "scodsubusu", fracobro.codsubusu));
			parametros.Add(new Parametro((DbType.String), "sserie", fracobro.serie));
			parametros.Add(new Parametro((DbType.Int32), "slineacobro", fracobro.linea));
			parametros.Add(new Parametro((DbType.DateTime), "sfecha", fracobro.fecha));

			DataTable consultaPrevision = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

			// If no row matches, the method returns without changing anything. If several rows
			// match, only the first is used.
			if (consultaPrevision.Rows.Count > 0)
			{
				DataRow fila = consultaPrevision.Rows[0];
				int idPrev = Convert.ToInt32(fila["id"]);

				// Reloads the full entity by id, so every column is available to update.
				prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idPrev, true);

				if (prevision.bproformarel == 1)
				{
					// The proforma totals are updated while the prevision still holds its
					// collection or unpaid values, before the fields below are cleared.
					ServicioCobros.ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, bImpagado);
				}

				// A plain payment reversal clears only the collection fields and leaves any unpaid
				// data as it was.
				if (bImpagado == false)
				{
					prevision.diariocobro = null;
					prevision.cobrado = 0;
					prevision.fechacobro = null;
					prevision.lineacobro = null;
					prevision.asientocobro = null;
					prevision.yearcontacobro = null;
					prevision.ctacobrado = null;
				}
				else
				{
					// An unpaid reversal also clears the final-default fields (impdef and
					// related). importeimpagado is reset to 0 rather than null, while
					// importeimpdef is set to null.
					prevision.diarioimpagado = null;
					prevision.impagado = 0;
					prevision.fechaimpagado = null;
					prevision.lineaimpagado = null;
					prevision.asientoimpagado = null;
					prevision.yearcontaimpagado = null;
					prevision.ctaimpagado = null;
					prevision.tipoimpago = null;
					prevision.importeimpagado = 0.0M;
					prevision.impdef = 0;
					prevision.fechaimpdef = null;
					prevision.conceptoimpdef = null;
					prevision.observacionesimpdef = null;
					prevision.importeimpdef = null;
				}

				actualizarPrevisionCobro(instancia, numEmpresa, prevision);
			}
		}

		/// <summary>
		/// Returns the payment account stored on the client record (origen "cli", where inumexp is
		/// used as icodcli and iyear is ignored) or on the file record (inumexp and iyear). It
		/// falls back to ctaDefecto when no row is found or when Cadenas.strVacio reports the
		/// stored value empty. origen must not be null, because Equals is called on it.
		/// </summary>
		public string ObtenerCtaCobroDesdeFichaDelPrevcobro(String instancia, int numEmpresa, int inumexp, int iyear, string origen, String ctaDefecto = null)
		{
			string res = ctaDefecto;
			String consulta = null;
			List<Parametro> parametros = new List<Parametro>();

			if (origen.Equals("cli"))
				consulta = "SELECT ctaCobroCli AS sctaCobro FROM clientes WHERE icodcli = @inumexp";
			else
			{
				consulta = "SELECT ctaCobroExp AS sctaCobro FROM expedien WHERE inumexp = @inumexp AND iyear = @iyear";
				parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			}

			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));

			DataTable consultaCtaDefecto = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

			if (consultaCtaDefecto.Rows.Count > 0)
			{
				string ctaDefectoDeFicha = Convert.ToString(consultaCtaDefecto.Rows[0]["sctaCobro"]);
				if (!Cadenas.strVacio(ctaDefectoDeFicha)) res = ctaDefectoDeFicha;
			}

			return res;
		}

		/// <summary>
		/// Builds one parameter for each fradevol column, named after the column. The INSERT uses
		/// all of them, and the UPDATE uses the key ones in its WHERE clause and the rest in SET.
		/// Adding a column means changing this list and both statements.
		/// </summary>
		private List<Parametro> crearParametrosFradevol(fradevol fradevol)
		{
			List<Parametro> res = new List<Parametro>();

			res.Add(new Parametro(DbType.Int32, "yearfact", fradevol.yearfact));
			res.Add(new Parametro(DbType.Int32, "inumfactura", fradevol.inumfactura));
			res.Add(new Parametro(DbType.Int32, "codsubusu", fradevol.codsubusu));
			res.Add(new Parametro(DbType.DateTime, "fecha", fradevol.fecha));
			res.Add(new Parametro(DbType.Int32, "asientodev", fradevol.asientodev));
			res.Add(new Parametro(DbType.Int32, "linea", fradevol.linea));
			res.Add(new Parametro(DbType.String, "serie", fradevol.serie));
			res.Add(new Parametro(DbType.Double, "importe", fradevol.importe));
			res.Add(new Parametro(DbType.Int16, "alcobro", fradevol.alcobro));
			res.Add(new Parametro(DbType.Int16, "impagado", fradevol.impagado));
			res.Add(new Parametro(DbType.Int32, "asientocobimp", fradevol.asientocobimp));
			res.Add(new Parametro(DbType.DateTime, "fechacobimp", fradevol.fechacobimp));
			res.Add(new Parametro(DbType.String, "ctacajban", fradevol.ctacajban));
			res.Add(new Parametro(DbType.String, "ctacontra", fradevol.ctacontra));
			res.Add(new Parametro(DbType.String, "concepto", fradevol.concepto));
			res.Add(new Parametro(DbType.String, "observaciones", fradevol.observaciones));
			res.Add(new Parametro(DbType.Int32, "lineacobro", fradevol.lineacobro));
			res.Add(new Parametro(DbType.String, "diario", fradevol.diario));
			res.Add(new Parametro(DbType.String, "conceptocobimp", fradevol.conceptocobimp));
			res.Add(new Parametro(DbType.String, "observacionescobimp", fradevol.observacionescobimp));
			res.Add(new Parametro(DbType.Double, "importecobimp", fradevol.importecobimp));
			res.Add(new Parametro(DbType.DateTime, "fechacobro", fradevol.fechacobro));
			res.Add(new Parametro(DbType.String, "ctacobrardenuevo", fradevol.ctacobrardenuevo));
			res.Add(new Parametro(DbType.String, "tipoimpago", fradevol.tipoimpago));
			res.Add(new Parametro(DbType.Int32, "lineacobimp", fradevol.lineacobimp));
			res.Add(new Parametro(DbType.Int16, "bproformarel", fradevol.bproformarel));
			res.Add(new Parametro(DbType.Int32, "inumproformarel", fradevol.inumproformarel));
			res.Add(new Parametro(DbType.Int32, "yearproformarel", fradevol.yearproformarel));
			res.Add(new Parametro(DbType.Int32, "codsubusuproformarel", fradevol.codsubusuproformarel));
			res.Add(new Parametro(DbType.Int32, "tipoproformarel", fradevol.tipoproformarel));

			return res;
		}
		/// <summary>
		/// Inserts a fradevol row and returns the line number it was stored under. That number is
		/// also written to fradevol.linea. The line is numbered within the group of rows sharing
		/// yearfact, inumfactura, codsubusu, fecha, asientodev and serie.
		/// </summary>
		public int crearFradevol(String instancia, int numEmpresa, fradevol fradevol)
		{
			String consulta = "SELECT max(linea) FROM fradevol WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and fecha = @fecha and asientodev = @asientodev and serie = @serie";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", fradevol.yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", fradevol.inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", fradevol.codsubusu));
			parametros.Add(new Parametro(DbType.DateTime, "fecha", fradevol.fecha));
			parametros.Add(new Parametro(DbType.Int32, "asientodev", fradevol.asientodev));
			parametros.Add(new Parametro(DbType.String, "serie", fradevol.serie));

			object resultadoConsulta = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			fradevol.linea = (resultadoConsulta is DBNull ? 0 : (int)resultadoConsulta) + 1;

			parametros.Clear();
			// The parameters are rebuilt after linea is assigned, so @linea carries the new
			// number.
			parametros = crearParametrosFradevol(fradevol);

			consulta = " INSERT INTO [fradevol] " +
		"  ( " +
		"      yearfact, " +
		"      inumfactura, " +
		"      codsubusu, " +
		"      fecha, " +
		"      asientodev, " +
		"      linea, " +
		"      serie, " +
		"      importe, " +
		"      alcobro, " +
		"      impagado, " +
		"      asientocobimp, " +
		"      fechacobimp, " +
		"      ctacajban, " +
		"      ctacontra, " +
		"      concepto, " +
		"      observaciones, " +
		"      lineacobro, " +
		"      diario, " +
		"      conceptocobimp, " +
		"      observacionescobimp, " +
		"      importecobimp, " +
		"      fechacobro, " +
		"      ctacobrardenuevo, " +
		"      tipoimpago, " +
		"      lineacobimp, " +
		"      bproformarel, " +
		"      inumproformarel, " +
		"      yearproformarel, " +
		"      codsubusuproformarel, " +
		"      tipoproformarel " +
		"  ) " +
		"  VALUES " +
		"  ( " +
		"      @yearfact, " +
		"      @inumfactura, " +
		"      @codsubusu, " +
		"      @fecha, " +
		"      @asientodev, " +
		"      @linea, " +
		"      @serie, " +
		"      @importe, " +
		"      @alcobro, " +
		"      @impagado, " +
		"      @asientocobimp, " +
		"      @fechacobimp, " +
		"      @ctacajban, " +
		"      @ctacontra, " +
		"      @concepto, " +
		"      @observaciones, " +
		"      @lineacobro, " +
		"      @diario, " +
		"      @conceptocobimp, " +
		"      @observacionescobimp, " +
		"      @importecobimp, " +
		"      @fechacobro, " +
		"      @ctacobrardenuevo, " +
		"      @tipoimpago, " +
		"      @lineacobimp, " +
		"      @bproformarel, " +
		"      @inumproformarel, " +
		"      @yearproformarel, " +
		"      @codsubusuproformarel, " +
		"      @tipoproformarel " +
		"  ) ";

			// If another insert takes the same line first, the key violation is caught, both
			// fradevol.linea and the @linea parameter are raised by one, and the insert is tried
			// again. For example, if 3 was taken, 4 is tried next. This repeats until the insert
			// succeeds; any other SqlException is rethrown.
			while (true)
			{
				try
				{
					FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
					return fradevol.linea;
				}
				catch (SqlException e)
				{
					if (e.Number == PRIMARY_KEY_VIOLATION)
						FactoriaConexionSqlServer.SetParametro(parametros, "linea", ++fradevol.linea);
					else
						throw e;
				}
			}
		}


		/// <summary>
		/// Overwrites every non-key column of the row identified by its seven key columns, linea
		/// included. fradevol.linea must therefore already hold the stored line number, such as the
		/// one set by crearFradevol.
		/// </summary>
		public void actualizarFradevol(String instancia, int numEmpresa, fradevol fradevol)
		{
			String consulta = " UPDATE [fradevol]" +
		" SET " +
		"      importe = @importe, " +
		"      alcobro = @alcobro, " +
		"      impagado = @impagado, " +
		"      asientocobimp = @asientocobimp, " +
		"      fechacobimp = @fechacobimp, " +
		"      ctacajban = @ctacajban, " +
		"      ctacontra = @ctacontra, " +
		"      concepto = @concepto, " +
		"      observaciones = @observaciones, " +
		"      lineacobro = @lineacobro, " +
		"      diario = @diario, " +
		"      conceptocobimp = @conceptocobimp, " +
		"      observacionescobimp = @observacionescobimp, " +
		"      importecobimp = @importecobimp, " +
		"      fechacobro = @fechacobro, " +
		"      ctacobrardenuevo = @ctacobrardenuevo, " +
		"      tipoimpago = @tipoimpago, " +
		"      lineacobimp = @lineacobimp, " +
		"      bproformarel = @bproformarel, " +
		"      inumproformarel = @inumproformarel, " +
		"      yearproformarel = @yearproformarel, " +
		"      codsubusuproformarel = @codsubusuproformarel, " +
		"      tipoproformarel = @tipoproformarel " +
		"  WHERE " +
		"      yearfact = @yearfact AND " +
		"      inumfactura = @inumfactura AND " +
		"      codsubusu = @codsubusu AND " +
		"      fecha = @fecha AND " +
		"      asientodev = @asientodev AND " +
		"      linea = @linea AND " +
		"      serie = @serie ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosFradevol(fradevol));
		}

	}
}
