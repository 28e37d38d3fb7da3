/*
 * Reads and updates rows of the segexp table, where an action of a case (inumexp, iyear) is
 * identified by dfechaact and linea or by its id. It also manages the link table segexprelexpperD1
 * and computes time-report totals. Every method builds the SQL text and a list of Parametro,
 * resolves the connection from instancia and numEmpresa through ObtenerConfiguracion, and runs it
 * once through FactoriaConexionSqlServer. Totals add a sum over the case's own segexp rows to a
 * sum over segcli rows reached through expedien and oporcli, unless actuacionesRelacionadas is
 * false. No state is kept between calls; setBackcolorActuacion is the only method that reads the
 * row before writing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System.Resources;

namespace Modelo.DAOs.HistorialExpedientesDao
{
	public partial class HistorialExpedientesDaoSqlServer
	{
		/// <summary>
		/// Actualiza el campo backcolor de un segexp.
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="inumexp"></param>
		/// <param name="iyear"></param>
		/// <param name="dfechaact"></param>
		/// <param name="linea"></param>
		/// <param name="backcolor"></param>
		public void ActualizarCampoHistorial(string instancia, int numEmpresa, int id, string campo, object valor)
		{
			// campo is placed into the statement text rather than passed as a parameter, so it
			// must be the name of an existing segexp column; only the value and the id travel as
			// parameters.
			string sentenciaSql = string.Format(" UPDATE [segexp] SET {0} = @valor WHERE id = @id", campo);
			// A null valor is sent as DBNull.Value so the column is set to SQL NULL; valor gets no
			// explicit DbType, unlike id.
			var parametros = new List<Parametro>
			{
				new Parametro("valor", valor ?? DBNull.Value),
				new Parametro(DbType.Int32, "id", id)
			};
			// The update targets the row whose id matches; the affected-row count returned by the
			// write is discarded.
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, parametros);
		}

		/// <summary>
		/// Returns false and writes nothing when the action already has acturealizada == 1;
		/// otherwise it updates backcolor on the row matching the four key fields and, when the row
		/// has agenda == 1, passes the colour on to the agenda event through ServicioAgenda.
		/// </summary>
		public bool setBackcolorActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int? backcolor)
		{
			String sentenciaSql = " UPDATE [segexp] SET      backcolor = @backcolor  WHERE      inumexp = @inumexp      AND iyear = @iyear      AND dfechaact = @dfechaact      AND linea = @linea";
			var parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear)),
				(new Parametro(DbType.DateTime, "dfechaact", dfechaact)),
				(new Parametro(DbType.Int32, "linea", linea)),
				(new Parametro(DbType.Int32, "backcolor", backcolor))
			};

			// The row is read before the write so that the acturealizada check and the agenda
			// decision use the stored values.
			var segexp = buscar(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, true);
			if (segexp.acturealizada == 1)
			{
				//No permitimos actualizar actuaciones realizadas.
				return false;
			}

			//Actualizar actuación.
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, parametros);

			//actualizar agenda.
			if (segexp.agenda == 1)
			{
				// Rows with acturealizada == 1 have already returned false above, so the realizada
				// flag passed here is false for every call that reaches this line.
				ServicioAgenda.setBackcolorEvento(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, (segexp.acturealizada != null && segexp.acturealizada == 1), backcolor);
			}
			// true means the update was issued, not that a row was found to match the key.
			return true;
		}

		/// <summary>
		/// Obtiene los datos de la actuacion correspondiente a los parametros solicitados.
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="inumexp"></param>
		/// <param name="iyear"></param>
		/// <param name="dfechaact"></param>
		/// <param name="linea"></param>
		/// <param name="campos">Los campos a devolver</param>
		/// <returns></returns>
		internal IEnumerable<Object> obtenerCampos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, string[] campos)
		{
			// The values come back in the order of campos, taken from the first matching row; the
			// result is empty when campos is empty or when no row matches.
			List<Object> camposRet = new List<Object>();

			// Without this guard an empty campos would produce "SELECT  FROM segexp", which is not
			// valid SQL.
			if (campos.Length > 0)
			{
				// For example, campos {"backcolor","agenda"} gives "SELECT backcolor,agenda FROM
				// segexp WHERE ..."; the names are joined as text, while the key values are
				// parameters.
				String sentenciaSql = "SELECT " + string.Join(",", campos) + " FROM segexp WHERE inumexp = @inumexp and iyear = @iyear and dfechaact = @dfechaact and linea = @linea";
				List<Parametro> parametros = new List<Parametro>
				{
					(new Parametro() { nombre = "inumexp", valor = inumexp }),
					(new Parametro() { nombre = "iyear", valor = iyear }),
					(new Parametro() { nombre = "dfechaact", valor = dfechaact }),
					(new Parametro() { nombre = "linea", valor = linea })
				};

				DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sentenciaSql, parametros);
				if (dt.Rows.Count > 0)
				{
					// Only row 0 is read, and one value is added per returned column, so the list
					// matches campos when each name yields one column.
					for (int i = 0; i < dt.Columns.Count; i++)
					{
						camposRet.Add(dt.Rows[0][i]);
					}
				}
			}

			// DBNull values are mapped to null so callers can test for null; the Select is lazy
			// and runs over the finished list.
			return camposRet.Select(x => Convert.IsDBNull(x) ? null : x);
		}

		/// <summary>
		/// Obtiene los terceros del historial
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="segexp"></param>
		/// <returns></returns>
		internal DataTable obtenerTercerosHistorial(string instancia, int numEmpresa, segexp segexp)
		{
			DataTable dt = null;
			// Each row carries a constant estado of 0. The left join keeps third parties that have
			// no matching clientes row, with null name, phone and fax. The four key values are
			// taken from the segexp object passed in.
			String sentenciaSql = "select 0 as estado, segexpterceros.id, segexpterceros.icodtercero, segexpterceros.principal, clientes.snombrecli, clientes.stelefonocli, clientes.sfaxcli"
				+ " from segexpterceros"
				+ " left join clientes on segexpterceros.icodtercero=clientes.icodcli"
				+ " where segexpterceros.inumexp = @inumexp and segexpterceros.iyear = @iyear and segexpterceros.dfechaact = @dfechaact and segexpterceros.linea = @linea";
			List<Parametro> parametros = new List<Parametro>
			{
				(new Parametro() { nombre = "inumexp", valor = segexp.inumexp }),
				(new Parametro() { nombre = "iyear", valor = segexp.iyear }),
				(new Parametro() { nombre = "dfechaact", valor = segexp.dfechaact }),
				(new Parametro() { nombre = "linea", valor = segexp.linea })
			};

			dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sentenciaSql, parametros);
			return dt;
		}

		/// <summary>
		/// Inserts the link only when no row with the same eight key values exists. It returns true
		/// when it inserts and false when the link was already present.
		/// </summary>
		public bool asociarBienSegexpRelExpperD1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea, int inumexprel, int iyearrel, int linearel, int codigorel)
		{
			DataTable dtSegExpRelExpperD1 = buscarSegExpRelExpperD1(instancia, numEmpresa, inumexp, iyear, fechaact, linea, inumexprel, iyearrel, linearel, codigorel);
			if (dtSegExpRelExpperD1.Rows.Count == 0)
			{
				String sentenciaInsert = "INSERT INTO segexprelexpperD1 (inumexp, iyear, dfechaact, linea, inumexprel, iyearrel,linearel,codigorel)"
					+ " VALUES (@inumexp, @iyear, @fechaact, @linea, @inumexprel, @iyearrel,@linearel,@codigorel)";

				List<Parametro> parametros = new List<Parametro>();
				// Parameters are matched to the @names in the statement, so their order in the
				// list does not need to follow the column order of the INSERT.
				parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
				parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
				parametros.Add(new Parametro(DbType.Int32, "linea", linea));
				// The parameter is named fechaact while the column is dfechaact; the VALUES clause
				// refers to @fechaact.
				parametros.Add(new Parametro(DbType.DateTime, "fechaact", fechaact));
				parametros.Add(new Parametro(DbType.Int32, "inumexprel", inumexprel));
				parametros.Add(new Parametro(DbType.Int32, "iyearrel", iyearrel));
				parametros.Add(new Parametro(DbType.Int32, "linearel", linearel));
				parametros.Add(new Parametro(DbType.Int32, "codigorel", codigorel));
				FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaInsert, parametros);
				return true;
			}
			return false;
		}

		public void desasociarBienSegexpRelExpperD1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea, int inumexprel, int iyearrel, int linearel, int codigorel)
		{
			// Deletes every row matching all eight values; when nothing matches, the statement
			// simply affects zero rows and the method returns normally.
			String sentenciaDelete = "delete segexprelexpperD1 where inumexp = @inumexp and iyear = @iyear and dfechaact = @fechaact and linea = @linea and inumexprel = @inumexprel and iyearrel = @iyearrel and linearel = @linearel and codigorel = @codigorel";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			parametros.Add(new Parametro(DbType.DateTime, "fechaact", fechaact));
			parametros.Add(new Parametro(DbType.Int32, "inumexprel", inumexprel));
			parametros.Add(new Parametro(DbType.Int32, "iyearrel", iyearrel));
			parametros.Add(new Parametro(DbType.Int32, "linearel", linearel));
			parametros.Add(new Parametro(DbType.Int32, "codigorel", codigorel));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaDelete, parametros);

		}

		public DataTable buscarSegExpRelExpperD1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea, int inumexprel, int iyearrel, int linearel, int codigorel)
		{
			// Returns all columns of the matching link rows. An empty table means the link does
			// not exist, which is how asociarBienSegexpRelExpperD1 decides whether to insert.
			String sentenciaSql = "select * from segexprelexpperD1 where inumexp = @inumexp AND iyear = @iyear AND dfechaact = @fechaact AND linea = @linea AND inumexprel = @inumexprel AND iyearrel = @iyearrel AND linearel = @linearel AND codigorel=@codigorel";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			parametros.Add(new Parametro(DbType.DateTime, "fechaact", fechaact));
			parametros.Add(new Parametro(DbType.Int32, "inumexprel", inumexprel));
			parametros.Add(new Parametro(DbType.Int32, "iyearrel", iyearrel));
			parametros.Add(new Parametro(DbType.Int32, "linearel", linearel));
			parametros.Add(new Parametro(DbType.Int32, "codigorel", codigorel));

			DataTable dtSegExp = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sentenciaSql, parametros);
			return dtSegExp;
		}

		public void marcarEsFacturable(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			// Toggles facturable: a stored 1 becomes 0, and any other value, including 0 or NULL,
			// becomes 1.
			String sentenciaUpdateActuacion = @"UPDATE segexp SET 
				facturable = CASE WHEN facturable = 1 THEN 0 ELSE 1 END 
				WHERE inumexp = @inumexp  AND iyear = @iyear and dfechaact = @dfechaact and linea = @linea ";


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			int rowAfectedActuacion = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaUpdateActuacion, parametros);
		}

		/// <summary>
		/// Actualiza el valor de las actuaciones a realizada o no.
		/// <returns type='int'>Rows afectadas de la tabla segExp (maximo 1)</returns>
		/// </summary>
		public int marcarRealizadaNoRealizada(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			// In a SQL Server UPDATE every CASE reads the pre-update values. With an old
			// acturealizada of 1 the row becomes 0 with a NULL fecharealizacion; with an old value
			// of 0 or NULL it becomes 1 with today's date.
			String sentenciaUpdateActuacion = @"UPDATE segexp SET 
				acturealizada = CASE WHEN acturealizada = 1 THEN 0 ELSE 1 END,
				fecharealizacion = CASE WHEN acturealizada = 1 THEN NULL ELSE @hoy END
				WHERE inumexp = @inumexp  AND iyear = @iyear and dfechaact = @dfechaact and linea = @linea ";


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			// DateTime.Today carries no time part, so fecharealizacion is stored at midnight of
			// the current local date.
			parametros.Add(new Parametro(DbType.DateTime, "hoy", DateTime.Today));
			int rowAfected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaUpdateActuacion, parametros);
			return rowAfected;
		}

		/// <summary>
		/// Obtiene el id de la tabla segexp.
		/// <returns type='int'>Id de la tabla segexp o -1 si no existe</returns>
		/// </summary>
		public int ObtenerIdActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			String sentenciaIdSegExp = @"SELECT id FROM segexp
				WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaIdSegExp, parametros);
			// Returns -1 when no row matches; if several rows match, the id of the first returned
			// row is used.
			return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["id"]) : -1;
		}

		/// <summary>
		/// Devuelve si el historial tiene coste horario de usuario.
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="inumexp"></param>
		/// <param name="iyear"></param>
		/// <returns></returns>
		public bool historialExpTieneCosteHoraUsuario(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			// The result is true when at least one done action of the case has a user with
			// costehora greater than 0 and passes FiltroSqlTimeReport, which is inserted as text.
			// Because of ISNULL(...,0) > 0, actions whose user has no subusu row fail the test
			// even though the join is a left join, and TOP 1 suffices because only existence is
			// checked.
			String sentenciaSql = string.Format("SELECT TOP 1 nombre"
						+ " FROM segexp s"
						+ " LEFT JOIN subusu usu ON s.subusu = usu.icodsubusu"
						+ " WHERE s.inumexp = @inumexp AND s.iyear = @iyear AND ISNULL(usu.costehora, 0) > 0 AND s.acturealizada = 1"
						+ " AND {0}",
						Modelo.Entidades.IActuacion.FiltroSqlTimeReport
			);

			List<Parametro> parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear))
			};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, parametros);
			return (dt.Rows.Count > 0);
		}

		#region Time report

		public DataTable obtenerActuacionesTiempoTR(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			// The enum value is cast to int and written into the filter as a literal;
			// obtenerActuacionesExpediente receives the filter as extra SQL text.
			return obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, string.Format(" AND segexp.tipohistotr = {0} ", (int)Modelo.Entidades.IActuacion.TipoHistoTR.TiempoTR));
		}

		public DataTable obtenerActuacionesGastoTR(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			return obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, string.Format(" AND segexp.tipohistotr = {0} ", (int)Modelo.Entidades.IActuacion.TipoHistoTR.GastoTR));
		}

		public int obtenerTotalTiempoTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
		{
			// A missing own total (SUM over no rows is NULL) counts as 0. With TipoDatoTR.Tiempo
			// the related total falls into the default branch below, so it covers both TiempoTR
			// and GastoTR rows that are marked done.
			var ret = FactoriaConexionSqlServer.getNullableInt(obtenerDatoTotalTR(instancia, numEmpresa, inumexp, iyear, TipoDatoTR.Tiempo)) ?? 0;
			if (actuacionesRelacionadas)
			{
				ret += ObtenerTotalTiempoTareasRelacionadas<int>(
					instancia,
					numEmpresa,
					inumexp,
					iyear,
					TipoDatoTR.Tiempo//Tiempo
				);
			}
			return ret;
		}

		public T ObtenerTotalTiempoTareasRelacionadas<T>(string instancia, int numEmpresa, int inumexp, int iyear, TipoDatoTR tipoCampo)
		{
			// Only Gasto totals include rows that are not done; Tiempo, Precio and Coste totals
			// require acturealizada = 1.
			var buscarSoloActRealizadas = tipoCampo != TipoDatoTR.Gasto;
			List<IActuacion.TipoHistoTR> tipos = new List<IActuacion.TipoHistoTR>();
			// Gasto selects GastoTR only and Coste selects TiempoTR only. Tiempo, Precio and any
			// other value select both types.
			switch (tipoCampo)
			{
				case TipoDatoTR.Gasto:
					tipos.Add(IActuacion.TipoHistoTR.GastoTR);
					break;
				case TipoDatoTR.Coste:
					tipos.Add(IActuacion.TipoHistoTR.TiempoTR);
					break;
				default:
					tipos.Add(IActuacion.TipoHistoTR.TiempoTR);
					tipos.Add(IActuacion.TipoHistoTR.GastoTR);
					break;
			}
			// The summed segcli column is the ToDescription text of tipoCampo. The join path is
			// expedien to oporcli by inumexp and iyear, then segcli by icodopor. With Gasto the
			// condition starts directly at "s.tipohistotr IN (...)", without the acturealizada
			// test. ISNULL turns an empty sum into 0.
			var sentenciaSql = $"SELECT ISNULL(SUM(s.{tipoCampo.ToDescription()}),0) as total " +
				$"FROM expedien ex LEFT JOIN oporcli o on ex.inumexp = o.inumexp and ex.iyear = o.iyear LEFT JOIN segcli s on s.icodopor = o.icodopor " +
				$"WHERE {(buscarSoloActRealizadas ? "s.acturealizada = 1 AND " : "") }s.tipohistotr IN ({string.Join(",", tipos.Select(x => (int)x))}) AND ex.inumexp = @inumexp AND ex.iyear = @iyear";

			var parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear))
			};
			return FactoriaConexionSqlServer.ejecutarConsultaValorUnico<T>(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
				sentenciaSql,
				parametros,
				0);
		}

		public decimal obtenerTotalPrecioTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
		{
			// The own total is the Precio sum of done TiempoTR and GastoTR rows in segexp, and it
			// becomes decimal.Zero when no such rows exist.
			var ret = FactoriaConexionSqlServer.getNullableDecimal(obtenerDatoTotalTR(instancia, numEmpresa, inumexp, iyear, TipoDatoTR.Precio)) ?? decimal.Zero;
			if (actuacionesRelacionadas)
			{
				ret += ObtenerTotalTiempoTareasRelacionadas<decimal>(
					instancia,
					numEmpresa,
					inumexp,
					iyear,
					TipoDatoTR.Precio//Precio
				);
			}
			return ret;
		}

		private object obtenerDatoTotalTR(string instancia, int numEmpresa, int inumexp, int iyear, /*además de precio también admite tiempo y coste*/TipoDatoTR campo)
		{
			// Returns the raw aggregate: DBNull when no done TiempoTR or GastoTR rows match,
			// otherwise the sum of the column named by campo.ToDescription(). Callers turn it into
			// a number with getNullableInt or getNullableDecimal.
			var sentenciaSql = $"SELECT SUM({campo.ToDescription()}) AS total FROM segexp s " +
				$"WHERE acturealizada = 1 AND inumexp = @inumexp AND iyear=@iyear AND tipohistotr IN ({(int)IActuacion.TipoHistoTR.TiempoTR}, {(int)IActuacion.TipoHistoTR.GastoTR})";


			var parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear))
			};

			object dato = null;
			var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sentenciaSql, parametros);
			// An ungrouped SUM returns one row, so this check only guards the read of row 0; the
			// value itself may still be DBNull.
			if (dt.Rows.Count > 0)
			{
				dato = dt.Rows[0]["total"];
			}

			return dato;
		}

		public decimal ObtenerTotalCosteTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
		{
			// The cost total sums preciocoste only over done TiempoTR rows, which matches the
			// Coste branch used for related rows below.
			var sentenciaSql = $"SELECT SUM(preciocoste) AS total FROM segexp WHERE acturealizada = 1 AND inumexp = @inumexp AND iyear=@iyear AND tipohistotr = {(int)IActuacion.TipoHistoTR.TiempoTR}";
			var parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear))
			};

			decimal dato = 0;
			var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sentenciaSql, parametros);
			if (dt.Rows.Count > 0)
			{
				// A NULL sum, meaning no matching rows, becomes 0 so that the related total can be
				// added.
				dato = FactoriaConexionSqlServer.getNullableDecimal(dt.Rows[0]["total"]) ?? decimal.Zero;
			}

			if (actuacionesRelacionadas)
			{
				dato += ObtenerTotalTiempoTareasRelacionadas<decimal>(
					instancia,
					numEmpresa,
					inumexp,
					iyear,
					TipoDatoTR.Coste//Coste
				);
			}
			return dato;
		}

		public decimal obtenerTotalGastoTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
		{
			// Unlike the cost total, expenses are summed over GastoTR rows without an
			// acturealizada filter, which matches the Gasto branch used for related rows.
			var sentenciaSql = $"SELECT SUM(preciocoste) AS total FROM segexp WHERE inumexp = @inumexp AND iyear=@iyear and tipohistotr = {(int)IActuacion.TipoHistoTR.GastoTR}";
			var parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear))
			};

			decimal dato = 0;
			var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sentenciaSql, parametros);
			if (dt.Rows.Count > 0)
			{
				dato = FactoriaConexionSqlServer.getNullableDecimal(dt.Rows[0]["total"]) ?? decimal.Zero;
			}

			if (actuacionesRelacionadas)
			{
				dato += ObtenerTotalTiempoTareasRelacionadas<decimal>(
					instancia,
					numEmpresa,
					inumexp,
					iyear,
					TipoDatoTR.Gasto//Gasto
				);
			}
			return dato;
		}

		public void marcarDesmarcarTimeReport(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			// A TiempoTR or GastoTR value becomes NULL, and anything else, including NULL, becomes
			// TiempoTR. Toggling a GastoTR row therefore clears it, and toggling it again sets
			// TiempoTR rather than GastoTR.
			var sentenciaSql = string.Format(@"UPDATE segexp SET tipohistotr = (CASE WHEN tipohistotr IN ({0}, {1}) THEN null ELSE {2} END)
				WHERE inumexp = @inumexp  AND iyear = @iyear and dfechaact = @dfechaact and linea = @linea ", (int)Modelo.Entidades.IActuacion.TipoHistoTR.TiempoTR, (int)Modelo.Entidades.IActuacion.TipoHistoTR.GastoTR, (int)Modelo.Entidades.IActuacion.TipoHistoTR.TiempoTR);

			var parametros = new List<Parametro>
			{
				(new Parametro(DbType.Int32, "inumexp", inumexp)),
				(new Parametro(DbType.Int32, "iyear", iyear)),
				(new Parametro(DbType.DateTime, "dfechaact", dfechaact)),
				(new Parametro(DbType.Int32, "linea", linea))
			};
			var rowAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, parametros);
		}

		#endregion
	}
}
