/*
 * Reads and writes evaluation data in a per-company SQL Server database: tests in
 * PruebasEvaluables, links between an average-type test and the tests it averages in
 * PruebasEvaluablesMedias, per-student marks in EvaluacionesAlumnos, plus grade bands, evaluation
 * presets and personal objectives. Every public method resolves a connection string from instancia
 * and numEmpresa through ObtenerConfiguracion, builds parameterised SQL text and hands it to
 * FactoriaConexionSqlServer, either as a read that returns a DataTable or as a write. Inserts
 * return the new identity through an output parameter filled by SCOPE_IDENTITY. Private helpers
 * turn an entity into a Parametro list or map a result row back to an entity.
 * calcularPonderacionMedia and calcularMedias recompute stored weights and average marks, and
 * obtenerEvaluaciones pivots marks into a grid with one column per test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.EvaluacionesDao
{
	/// <summary>
	/// Has no fields: each method resolves its own connection string and completes its database
	/// work within the call, so one instance can serve any company, and calls need no particular
	/// order except where a method below depends on values another one writes.
	/// </summary>
	public class EvaluacionesDaoSqlServer
	{
		/// <summary>
		/// Builds the complete parameter set for a PruebasEvaluables row, including id, orden and
		/// ancho. The same list is reused by the MAX(orden) read, the INSERT, the full UPDATE and
		/// the orden and ancho updates, and each statement references only the names it needs.
		/// Adding a column therefore means adding it here and to every statement that should write
		/// it.
		/// </summary>
		private List<Parametro> crearParametrosPruebasEvaluables(PruebasEvaluables pruebasEvaluables)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", pruebasEvaluables.id));			
			parametros.Add(new Parametro(DbType.Int32, "inumexp", pruebasEvaluables.inumexp));			
			parametros.Add(new Parametro(DbType.Int32, "iyear", pruebasEvaluables.iyear));			
			parametros.Add(new Parametro(DbType.String, "periodolectivo", pruebasEvaluables.periodolectivo));			
			parametros.Add(new Parametro(DbType.String, "descripcion", pruebasEvaluables.descripcion));			
			parametros.Add(new Parametro(DbType.DateTime, "fecha", pruebasEvaluables.fecha));			
			parametros.Add(new Parametro(DbType.Decimal, "ponderacion", pruebasEvaluables.ponderacion));			
			parametros.Add(new Parametro(DbType.Int32, "tipoprueba", pruebasEvaluables.tipoprueba));
			parametros.Add(new Parametro(DbType.Int32, "orden", pruebasEvaluables.orden));
			parametros.Add(new Parametro(DbType.Int32, "ancho", pruebasEvaluables.ancho));
			return parametros;
		}

		/// <summary>
		/// Inserts a test at the end of its group's ordering and returns the new identity. Two
		/// database calls run in sequence. The first reads the highest orden among tests with the
		/// same inumexp and iyear, and the caller's object is overwritten with that value plus one.
		/// The second inserts the row with that orden. The caller's object therefore comes back
		/// with orden changed while its id stays as it was; only the return value carries the new
		/// id.
		/// </summary>
		public int crearPruebasEvaluables(String instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
		{
			// Only @inumexp and @iyear are referenced here, so the previous orden on the passed
			// object plays no part in the result.
			string consultaMaxOrden = "SELECT MAX(orden) as 'maxorden' FROM PruebasEvaluables WHERE inumexp = @inumexp AND iyear = @iyear ";
			DataTable orden = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaMaxOrden, crearParametrosPruebasEvaluables(pruebasEvaluables), null);
			// MAX over no rows still returns one row, holding DBNull, so an empty group starts at
			// 1. Existing orden values 1, 2 and 5 give 6, because gaps are never filled. The
			// direct (int) cast needs orden to come back as an int column.
			pruebasEvaluables.orden = ((orden.Rows[0]["maxorden"] is DBNull ? 0 : (int)orden.Rows[0]["maxorden"]) + 1);

			// ancho is not inserted, so a new test starts with a NULL ancho, which
			// obtenerEvaluaciones renders as 250 in its column header; SCOPE_IDENTITY in the same
			// batch yields the id generated by this INSERT.
			string consulta = " INSERT INTO [PruebasEvaluables] " +
								 " ( " +
								 "      inumexp, " +
								 "      iyear, " +
								 "      periodolectivo, " +
								 "      descripcion, " +
								 "      fecha, " +
								 "      ponderacion, " +
								 "      tipoprueba, " +
								 "      orden " +
								 " ) " +
								 " VALUES " +
								 " ( " +
								 "      @inumexp, " +
								 "      @iyear, " +
								 "      @periodolectivo, " +
								 "      @descripcion, " +
								 "      @fecha, " +
								 "      @ponderacion, " +
								 "      @tipoprueba, " +
								 "      @orden " +
								 " ) " +
								 " SET @idRetorno = SCOPE_IDENTITY() ";

			// @idRetorno is an output parameter passed separately from the Parametro list; the
			// method reads the new id back from this object's Value once the write call returns.
			SqlParameter reference = new SqlParameter();
			reference.DbType = DbType.Int32;
			reference.ParameterName = "@idRetorno";
			reference.Value = 0;
			reference.Direction = ParameterDirection.Output;
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPruebasEvaluables(pruebasEvaluables), reference);

			return Convert.ToInt32(reference.Value);
		}

		/// <summary>
		/// Rewrites only the descriptive columns of the row matched by id. inumexp and iyear are
		/// never changed here, and orden and ancho are left to ordenarPruebasEvaluables and
		/// redimensionarPruebasEvaluables, so a full entity can be saved without disturbing the
		/// column layout. An id with no row simply updates nothing.
		/// </summary>
		public void actualizarPruebasEvaluables(String instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
		{
			string consulta = " UPDATE [PruebasEvaluables] SET " +
								 "      periodolectivo = @periodolectivo, " +
								 "      descripcion = @descripcion, " +
								 "      fecha = @fecha, " +
								 "      ponderacion = @ponderacion, " +
								 "      tipoprueba = @tipoprueba " +
								 "	 WHERE id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPruebasEvaluables(pruebasEvaluables));
		}

		/// <summary>
		/// Stores on an average-type test the sum of the ponderacion values of the tests linked to
		/// it. With calculoPorRelacion false, id is the average itself; with true, id is a linked
		/// test and every average that includes it is recomputed. Example: average 10 linked to
		/// tests 11 (ponderacion 20) and 12 (ponderacion 30) ends with ponderacion 50. SUM skips
		/// NULL weights, so if every linked weight is NULL the average's ponderacion becomes NULL.
		/// An average with no links produces no summed row and keeps its current value.
		/// </summary>
		public void calcularPonderacionMedia(string instancia, int numEmpresa, int id, bool calculoPorRelacion = false)
		{
			string filtroId = " PM.idMedia = @id ";
			if (calculoPorRelacion) filtroId = " PM.idMedia IN (SELECT idMedia FROM PruebasEvaluablesMedias WHERE idPruebaEvaluableAsociada = @id) ";

			// The temporary table is created and read within the same batch, so both statements
			// must stay in this one command text; filtroId is one of the two fixed fragments above
			// and carries the only parameter, @id.
			string consulta = String.Format(@"SELECT PM.idMedia, SUM(ponderacion) AS ponderacionTotal
			INTO #TablaSumaPonderacion
			FROM PruebasEvaluablesMedias PM
			INNER JOIN PruebasEvaluables P ON PM.idPruebaEvaluableAsociada = P.id
			WHERE {0}
			GROUP BY PM.idMedia

			UPDATE P
			SET P.ponderacion = T.ponderacionTotal
			FROM PruebasEvaluables P
			INNER JOIN #TablaSumaPonderacion T ON P.id = T.idMedia", filtroId);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Writes only orden for the row with the given id; the other parameters built from the
		/// entity are passed but not referenced, so the rest of the object need not be current.
		/// </summary>
		public void ordenarPruebasEvaluables(String instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
		{
			string consulta = " UPDATE [PruebasEvaluables] SET " +
				"     orden = @orden " +
				" WHERE " +
				"     id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPruebasEvaluables(pruebasEvaluables));
		}

		/// <summary>
		/// Writes only ancho, the width that obtenerEvaluaciones embeds in each column header; only
		/// id and ancho of the passed object matter.
		/// </summary>
		public void redimensionarPruebasEvaluables(String instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
		{
			string consulta = " UPDATE [PruebasEvaluables] SET " +
				"     ancho = @ancho " +
				" WHERE " +
				"     id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPruebasEvaluables(pruebasEvaluables));
		}

		/// <summary>
		/// The statement deletes only from PruebasEvaluables. Link rows are removed through the
		/// single-id eliminarPruebasEvaluablesMedias overload, and marks through
		/// eliminarEvaluacionesAlumnos.
		/// </summary>
		public void eliminarPruebasEvaluables(String instancia, int numEmpresa, int id)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			string consulta = " DELETE [PruebasEvaluables] " +
					" WHERE " +
					"     id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Maps a row from SELECT * on PruebasEvaluables. id, inumexp and iyear go through
		/// Convert.ToInt32, which throws on DBNull, so they must be non-null; the other columns
		/// pass through the nullable helpers.
		/// </summary>
		private PruebasEvaluables getPruebasEvaluablesFromDataRow(DataRow fila)
		{
			PruebasEvaluables pruebasEvaluables = new PruebasEvaluables();
			pruebasEvaluables.id = Convert.ToInt32(fila["id"]);
			pruebasEvaluables.inumexp = Convert.ToInt32(fila["inumexp"]);
			pruebasEvaluables.iyear = Convert.ToInt32(fila["iyear"]);
			pruebasEvaluables.periodolectivo = FactoriaConexionSqlServer.getNullableString(fila["periodolectivo"]);
			pruebasEvaluables.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			pruebasEvaluables.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
			pruebasEvaluables.ponderacion = FactoriaConexionSqlServer.getNullableDecimal(fila["ponderacion"]);
			pruebasEvaluables.tipoprueba = FactoriaConexionSqlServer.getNullableInt(fila["tipoprueba"]);
			pruebasEvaluables.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
			pruebasEvaluables.ancho = FactoriaConexionSqlServer.getNullableInt(fila["ancho"]);
			return pruebasEvaluables;
		}

		/// <summary>
		/// Returns the test with that id, or null when no row matches.
		/// </summary>
		public PruebasEvaluables buscarPruebasEvaluables(String instancia, int numEmpresa, int id)
		{
			string consulta = " SELECT * FROM [PruebasEvaluables] " +
				" WHERE " +
				"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getPruebasEvaluablesFromDataRow(fila);
			}
			else
				return null;

		}

		/// <summary>
		/// Looks a test up by its group and exact description and maps only the first row. The
		/// query has no ORDER BY, so when several tests in the group share a description, which one
		/// is returned is not determined. A null descripcion never matches, because equality with
		/// NULL is never true in SQL, so the method then returns null.
		/// </summary>
		public PruebasEvaluables buscarPruebasEvaluables(String instancia, int numEmpresa, int inumexp, int iyear, string descripcion)
		{
			string consulta = " SELECT * FROM [PruebasEvaluables] " +
				" WHERE " +
				"     inumexp = @inumexp " +
				" AND iyear = @iyear " +
				" AND descripcion = @descripcion ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getPruebasEvaluablesFromDataRow(fila);
			}
			else
				return null;

		}

		/// <summary>
		/// Lists the tests of one inumexp and iyear in orden sequence, adding two display columns.
		/// evaluacion is the period, with NULL shown as empty. pruebaPonderacion is the description
		/// plus a space and, when ponderacion is set, the converted number and '%': a ponderacion
		/// of 25 appends 25 and a percent sign. A null tipoprueba returns every type. With
		/// sinEvaluaciones true, tests on which student icodcli already has a row in
		/// EvaluacionesAlumnos are left out.
		/// </summary>
		public DataTable obtenerPruebasEvaluables(String instancia, int numEmpresa, int inumexp, int iyear, int? tipoprueba, bool sinEvaluaciones = false, int icodcli = -1)
		{
			string consulta = " SELECT P.*, ISNULL(periodolectivo, '') AS evaluacion, " +
				" P.descripcion + ' ' + CASE WHEN P.ponderacion IS NULL THEN '' ELSE CONVERT(varchar(10), ISNULL(P.ponderacion, '')) + '%' END AS pruebaPonderacion " +
				" FROM [PruebasEvaluables] P " +
				" WHERE P.inumexp = @inumexp AND P.iyear = @iyear AND (P.tipoprueba = @tipoprueba OR @tipoprueba IS NULL) "+
				(sinEvaluaciones ? " AND NOT id IN (SELECT idpruebaevaluable FROM EvaluacionesAlumnos WHERE icodcli = @icodcli ) " : "" ) +
				" ORDER BY orden ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "tipoprueba", tipoprueba));
			// @icodcli is added only when the subquery that references it is part of the text, so
			// the default of -1 is never sent otherwise.
			if (sinEvaluaciones) parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

			return registros;
		}

		/// <summary>
		/// Parameters for a link row between an average (idMedia) and one of the tests it averages
		/// (idPruebaEvaluableAsociada); id is not used by the INSERT.
		/// </summary>
		private List<Parametro> crearParametrosPruebasEvaluablesMedias(PruebasEvaluablesMedias PruebasEvaluablesMedias)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", PruebasEvaluablesMedias.id));
			parametros.Add(new Parametro(DbType.Int32, "idMedia", PruebasEvaluablesMedias.idMedia));
			parametros.Add(new Parametro(DbType.Int32, "idPruebaEvaluableAsociada", PruebasEvaluablesMedias.idPruebaEvaluableAsociada));
			return parametros;
		}

		/// <summary>
		/// Inserts one average-to-test link and returns its identity. The average's stored
		/// ponderacion and its marks are not recomputed here; calcularPonderacionMedia and
		/// calcularMedias do that when called.
		/// </summary>
		public int crearPruebasEvaluablesMedias(String instancia, int numEmpresa, PruebasEvaluablesMedias PruebasEvaluablesMedias)
		{
			string consulta = " INSERT INTO [PruebasEvaluablesMedias] " +
								 " ( " +
								 "      idMedia, " +
								 "      idPruebaEvaluableAsociada " +
								 " ) " +
								 " VALUES " +
								 " ( " +
								 "      @idMedia, " +
								 "      @idPruebaEvaluableAsociada " +
								 " ) " +
								 " SET @idRetorno = SCOPE_IDENTITY() ";

			SqlParameter reference = new SqlParameter();
			reference.DbType = DbType.Int32;
			reference.ParameterName = "@idRetorno";
			reference.Value = 0;
			reference.Direction = ParameterDirection.Output;
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPruebasEvaluablesMedias(PruebasEvaluablesMedias), reference);

			return Convert.ToInt32(reference.Value);
		}

		/// <summary>
		/// Removes one specific link, matched on both ids; other links of the same average stay.
		/// </summary>
		public void eliminarPruebasEvaluablesMedias(String instancia, int numEmpresa, int idMedia, int idPruebaEvaluableAsociada)
		{

			string consulta = " DELETE [PruebasEvaluablesMedias] " +
					" WHERE " +
					"     idMedia = @idMedia " +
					" AND idPruebaEvaluableAsociada = @idPruebaEvaluableAsociada ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idMedia", idMedia));
			parametros.Add(new Parametro(DbType.Int32, "idPruebaEvaluableAsociada", idPruebaEvaluableAsociada));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Removes every link in which id takes part in either role, as the average or as a linked
		/// test, so one call clears all links of a test of either kind.
		/// </summary>
		public void eliminarPruebasEvaluablesMedias(String instancia, int numEmpresa, int id)
		{

			string consulta = " DELETE [PruebasEvaluablesMedias] " +
					" WHERE " +
					"     idMedia = @id OR idPruebaEvaluableAsociada = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}


		/// <summary>
		/// All three columns go through Convert.ToInt32, so a row must carry non-null values for
		/// each.
		/// </summary>
		private PruebasEvaluablesMedias getPruebasEvaluablesMediasFromDataRow(DataRow fila)
		{
			PruebasEvaluablesMedias PruebasEvaluablesMedias = new PruebasEvaluablesMedias();
			PruebasEvaluablesMedias.id = Convert.ToInt32(fila["id"]);
			PruebasEvaluablesMedias.idMedia = Convert.ToInt32(fila["idMedia"]);
			PruebasEvaluablesMedias.idPruebaEvaluableAsociada = Convert.ToInt32(fila["idPruebaEvaluableAsociada"]);
			return PruebasEvaluablesMedias;
		}

		/// <summary>
		/// Either filter may be null to disable it. With both null the whole table is returned;
		/// with both set, only the links of that exact pair.
		/// </summary>
		public DataTable obtenerPruebasEvaluablesMedias(String instancia, int numEmpresa, int? idMedia, int? idPruebaEvaluableAsociada)
		{
			string consulta = " SELECT * FROM [PruebasEvaluablesMedias] " +
				" WHERE " +
				"     (idMedia = @idMedia OR @idMedia IS NULL) " +
				" AND " +
				"     (idPruebaEvaluableAsociada = @idPruebaEvaluableAsociada OR @idPruebaEvaluableAsociada IS NULL) ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idMedia", idMedia));
			parametros.Add(new Parametro(DbType.Int32, "idPruebaEvaluableAsociada", idPruebaEvaluableAsociada));
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			return registros;
		}

		/// <summary>
		/// Returns each icodcli that has at least one row in EvaluacionesAlumnos for any test of
		/// that inumexp and iyear, once each because of DISTINCT, whatever the marks are.
		/// </summary>
		public DataTable obtenerAlumnosEvaluados(String instancia, int numEmpresa, int inumexp, int iyear)
		{
			string consulta = " SELECT DISTINCT EA.icodcli FROM EvaluacionesAlumnos EA " +
							  " INNER JOIN PruebasEvaluables P ON EA.idpruebaevaluable = P.id " +
							  " WHERE P.inumexp = @inumexp AND P.iyear = @iyear ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Full parameter set for a mark row: the INSERT uses every name except id, and the UPDATE
		/// uses every name except icodcli and idpruebaevaluable.
		/// </summary>
		private List<Parametro> crearParametrosEvaluacionesAlumnos(EvaluacionesAlumnos evaluacionesAlumnos)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", evaluacionesAlumnos.id));			
			parametros.Add(new Parametro(DbType.Int32, "icodcli", evaluacionesAlumnos.icodcli));			
			parametros.Add(new Parametro(DbType.Int32, "idpruebaevaluable", evaluacionesAlumnos.idpruebaevaluable));			
			parametros.Add(new Parametro(DbType.Int32, "idcalificacion", evaluacionesAlumnos.idcalificacion));			
			parametros.Add(new Parametro(DbType.Decimal, "fnota", evaluacionesAlumnos.fnota));			
			parametros.Add(new Parametro(DbType.String, "notas", evaluacionesAlumnos.notas));			
			parametros.Add(new Parametro(DbType.DateTime, "dfecha", evaluacionesAlumnos.dfecha));			
			parametros.Add(new Parametro(DbType.Int32, "idfase", evaluacionesAlumnos.idfase));
			parametros.Add(new Parametro(DbType.Int32, "idobjetivo", evaluacionesAlumnos.idobjetivo));			
			return parametros;
		}

		/// <summary>
		/// Inserts one mark with its fields as given and returns the new identity. Unlike
		/// crearActualizarEvaluacionesAlumnos, it does not derive idcalificacion from fnota and
		/// does not look for an existing row with the same student, test and objective.
		/// </summary>
		public int crearEvaluacionesAlumnos(String instancia, int numEmpresa, EvaluacionesAlumnos evaluacionesAlumnos)
		{
			string consulta = " INSERT INTO [EvaluacionesAlumnos] " +
								 " ( " +
								 "      icodcli, " +
								 "      idpruebaevaluable, " +
								 "      idcalificacion, " +
								 "      fnota, " +
								 "      notas, " +
								 "      dfecha, " +
								 "      idfase, " +
								 "      idobjetivo " +
								 " ) " +
								 " VALUES " +
								 " ( " +
								 "      @icodcli, " +
								 "      @idpruebaevaluable, " +
								 "      @idcalificacion, " +
								 "      @fnota, " +
								 "      @notas, " +
								 "      @dfecha, " +
								 "      @idfase, " +
								 "      @idobjetivo " +
								 " ) " +
								 " SET @idRetorno = SCOPE_IDENTITY() ";

			SqlParameter reference = new SqlParameter();
			reference.DbType = DbType.Int32;
			reference.ParameterName = "@idRetorno";
			reference.Value = 0;
			reference.Direction = ParameterDirection.Output;
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEvaluacionesAlumnos(evaluacionesAlumnos), reference);

			return Convert.ToInt32(reference.Value);
		}

		/// <summary>
		/// Updates the mark matched by id; the student and the test it belongs to cannot be changed
		/// through this method.
		/// </summary>
		public void actualizarEvaluacionesAlumnos(String instancia, int numEmpresa, EvaluacionesAlumnos evaluacionesAlumnos)
		{
			string consulta = " UPDATE [EvaluacionesAlumnos] SET " +
				"      idcalificacion = @idcalificacion, " +
				"      fnota = @fnota, " +
				"      notas = @notas, " +
				"      dfecha = @dfecha, " +
				"      idfase = @idfase, " +
				"      idobjetivo = @idobjetivo " +
				"  WHERE " +
				"      id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEvaluacionesAlumnos(evaluacionesAlumnos));
		}

		/// <summary>
		/// Inserts or updates the mark of one student on one test for one objective, and sets its
		/// grade band from the number. The band is the CalificacionesPredef row whose notaInicio
		/// and notaFin both include fnota, bounds inclusive: with a band from 7 to 8.99, an fnota
		/// of 7 picks that band's id. When no band contains fnota the variable stays NULL and the
		/// mark is stored without a band. An existing row keeps its notas and dfecha; a new one
		/// gets empty notas, the server's current date and no idfase.
		/// </summary>
		public void crearActualizarEvaluacionesAlumnos(String instancia, int numEmpresa, int icodcli, int idpruebaevaluable, decimal fnota, int? idobjetivo)
		{
			// If bands overlap, the variable assignment keeps the value from whichever matching
			// row is read last, and that order is not fixed.
			string consulta = " DECLARE @IdCalificacion AS int " +
					" SET @IdCalificacion = null " +
					" SELECT @IdCalificacion = id FROM CalificacionesPredef WHERE notaInicio <= @fnota AND notaFin >= @fnota "+
					" IF EXISTS(SELECT 1 FROM EvaluacionesAlumnos WHERE icodcli = @icodcli AND idpruebaevaluable = @idpruebaevaluable AND (idobjetivo = @idobjetivo OR (@idobjetivo IS NULL AND idobjetivo IS NULL))) " +
					" BEGIN " +
					"     UPDATE EvaluacionesAlumnos " +
					" 	SET IdCalificacion = @IdCalificacion, fnota = @fnota " +
					"     WHERE icodcli = @icodcli AND idpruebaevaluable = @idpruebaevaluable AND (idobjetivo = @idobjetivo OR (@idobjetivo IS NULL AND idobjetivo IS NULL)) " +
					" END " +
					" ELSE " +
					" BEGIN " +
					" 	INSERT INTO EvaluacionesAlumnos(icodcli, idpruebaevaluable, idcalificacion, fnota, notas, dfecha, idobjetivo) " +
					" 	VALUES(@icodcli, @idpruebaevaluable, @idcalificacion, @fnota, '', GETDATE(), @idobjetivo) " +
					" END ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Decimal, "fnota", fnota));
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.Int32, "idpruebaevaluable", idpruebaevaluable));
			// idobjetivo is matched NULL-to-NULL in both the existence test and the UPDATE, so a
			// null idobjetivo addresses only the row without an objective and never the rows of
			// specific objectives.
			parametros.Add(new Parametro(DbType.Int32, "idobjetivo", idobjetivo));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Deletes one mark by id.
		/// </summary>
		public void eliminarEvaluacionesAlumnos(String instancia, int numEmpresa, int id)
		{
			string consulta = " DELETE [EvaluacionesAlumnos] " +
					" WHERE " +
					"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Deletes the marks of one test, narrowed by student and objective when those are given.
		/// Unlike crearActualizarEvaluacionesAlumnos, a null idobjetivo here means any objective,
		/// not "no objective": a test id with icodcli 5 and a null idobjetivo removes all of that
		/// student's rows on the test, whatever their objective. With both null, every mark of the
		/// test is cleared.
		/// </summary>
		public void eliminarEvaluacionesAlumnos(String instancia, int numEmpresa, int idpruebaevaluable, int? icodcli, int? idobjetivo)
		{
			string consulta = " DELETE [EvaluacionesAlumnos] " +
					" WHERE " +
					"     (icodcli = @icodcli OR @icodcli IS NULL) " +
					" AND " +
					"     idpruebaevaluable = @idpruebaevaluable " +
					" AND " +
					"     (idobjetivo = @idobjetivo OR @idobjetivo IS NULL)";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.Int32, "idpruebaevaluable", idpruebaevaluable));
			parametros.Add(new Parametro(DbType.Int32, "idobjetivo", idobjetivo));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Recomputes and stores the marks of average-type tests from the marks on the tests each
		/// one links to. idPrueba selects the averages: either the average itself or, with
		/// calculoPorRelacion, every average linked to that test. Only averages whose own
		/// tipoprueba equals tipoPrueba are processed. The work runs as one batch of five
		/// statements that share two temporary tables: gather rows, compute one result per average,
		/// student and objective, update existing marks, insert missing ones, then delete marks no
		/// longer produced.
		/// </summary>
		public void calcularMedias(string instancia, int numEmpresa, int tipoPrueba, int idPrueba, bool calculoPorRelacion = false)
		{
			//Ponderación calculo
			string filtroPonderacionDatos = " AVG(ISNULL(fnota, 0)) ";
			// For any tipoPrueba other than 2, no extra join is added and the aggregate stays a
			// plain mean in which a NULL fnota counts as 0. A linked test with no row at all for
			// that student is not averaged in: marks 8 and NULL average to 4, while a single row
			// with 8 averages to 8.
			string tablaAdicional = "";

			// With tipoPrueba 2 the mark is a weighted sum instead of a mean. Each linked test
			// contributes fnota times its weight divided by 100, where the weight is the test's
			// own ponderacion when that is set and nonzero. Tests without a weight evenly share
			// whatever the average's stored ponderacion leaves below 100, and they get 0 once that
			// stored value reaches 100.
			if (tipoPrueba == 2)
			{
				// The derived table counts, per average, student and objective, how many gathered
				// rows have no weight, matching NULL to NULL so rows without a student or
				// objective still find their count. ISNULL(...,1) in the formula covers groups
				// where every row is weighted and no count row joins.
				tablaAdicional = @"  LEFT JOIN (SELECT COUNT(1) AS numeroSinPonderacion, idMedia, icodcli, idobjetivo FROM #TablaDatos 
											WHERE (ponderacion IS NULL OR ponderacion = 0)
											GROUP BY idMedia, icodcli, idobjetivo) A ON T.idMedia = A.idMedia 
											AND (T.icodcli = A.icodcli  OR (T.icodcli IS NULL AND A.icodcli IS NULL))	
											AND (T.idobjetivo = A.idobjetivo OR (T.idobjetivo IS NULL AND A.idobjetivo IS NULL)) ";

				// Example: an average with stored ponderacion 60, linked test A with ponderacion
				// 60 and test B with none. A student with 8 on A and 5 on B has one unweighted
				// row, so B's weight is (100 - 60) / 1 = 40, and the result is 8 times 60 / 100
				// plus 5 times 40 / 100 = 4.8 + 2 = 6.8. The stored ponderacion of the average is
				// the sum written by calcularPonderacionMedia, so the result depends on that value
				// being current.
				filtroPonderacionDatos = @" SUM((ISNULL(fnota, 0) * 
									(CASE WHEN (ponderacion IS NULL OR ponderacion = 0) AND NOT ISNULL(ponderacionMedia,0) >= 100
									THEN (100 - ISNULL(ponderacionMedia,0)) / ISNULL(numeroSinPonderacion,1) 
									ELSE ISNULL(ponderacion, 0) END)) / 100) ";
			}

			// tipoPrueba is formatted into the text as an integer, so only its digits reach SQL,
			// and @idPrueba is the only parameter. With calculoPorRelacion false, idPrueba must be
			// the average's own id; with true, it is a linked test id and every average linking to
			// it is reprocessed.
			string filtroId = " AND P.id = @idPrueba ";
			if (calculoPorRelacion) filtroId = " AND P.id IN (SELECT idMedia FROM PruebasEvaluablesMedias WHERE idPruebaEvaluableAsociada = @idPrueba) ";

			// #TablaDatos gets one row per average, link and existing mark through LEFT JOINs, so
			// an average without links appears once with a NULL link, and a linked test without
			// marks appears with NULL icodcli and idobjetivo. #TablaMedia drops rows without a
			// link and yields one Calificacion per average, student and objective. The UPDATE sets
			// only fnota. The INSERT adds missing marks by position, relying on
			// EvaluacionesAlumnos having these eight non-identity columns in this order. The
			// DELETE removes marks on processed averages that no group produced, so an average
			// whose links are gone loses all its marks.
			string consulta = string.Format(@"SELECT P.id AS idMedia, P.ponderacion AS ponderacionMedia , E.icodcli, E.idobjetivo, E.fnota, PA.ponderacion, PM.idPruebaEvaluableAsociada
			INTO #TablaDatos
			FROM PruebasEvaluables P
			LEFT JOIN PruebasEvaluablesMedias PM ON P.id = PM.idMedia
			LEFT JOIN PruebasEvaluables PA ON PM.idPruebaEvaluableAsociada = PA.id
			LEFT JOIN EvaluacionesAlumnos E ON PA.id = E.idpruebaevaluable
			WHERE P.tipoprueba = {0} {1}

			SELECT T.idMedia, T.icodcli, T.idobjetivo,
			{2} AS Calificacion
			INTO #TablaMedia
			FROM #TablaDatos T
			{3}
			WHERE NOT idPruebaEvaluableAsociada IS NULL
			GROUP BY T.idMedia, T.icodcli, T.idobjetivo, ponderacionMedia

			UPDATE E
			SET E.fnota = T.Calificacion
			FROM dbo.EvaluacionesAlumnos E
			INNER JOIN #TablaMedia T ON 
			(E.icodcli = T.icodcli  OR (T.icodcli IS NULL AND E.icodcli IS NULL))
			AND E.idpruebaevaluable = T.idMedia
			AND (E.idobjetivo = T.idobjetivo OR (T.idobjetivo IS NULL AND E.idobjetivo IS NULL))
			

			INSERT INTO EvaluacionesAlumnos
			SELECT T.icodcli, T.idMedia, null, T.Calificacion, null, null, null, T.idobjetivo
			FROM #TablaMedia T 
			WHERE NOT EXISTS(SELECT 1 FROM EvaluacionesAlumnos E WHERE 
			(E.icodcli = T.icodcli  OR (T.icodcli IS NULL AND E.icodcli IS NULL))
			AND E.idpruebaevaluable = T.idMedia
			AND (E.idobjetivo = T.idobjetivo OR (T.idobjetivo IS NULL AND E.idobjetivo IS NULL)))
			GROUP BY T.icodcli, T.idMedia, T.Calificacion, T.idobjetivo

		
			DELETE E
			FROM dbo.EvaluacionesAlumnos E
			WHERE E.idpruebaevaluable IN (SELECT idMedia FROM #TablaDatos)
			AND NOT EXISTS (SELECT 1 FROM #TablaMedia T WHERE 
			(E.icodcli = T.icodcli  OR (T.icodcli IS NULL AND E.icodcli IS NULL))
			AND E.idpruebaevaluable = T.idMedia
			AND (E.idobjetivo = T.idobjetivo OR (T.idobjetivo IS NULL AND E.idobjetivo IS NULL))) ", tipoPrueba, filtroId, filtroPonderacionDatos, tablaAdicional);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idPrueba", idPrueba));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Maps a mark together with the joined columns PruebaEvaluable, Calificacion,
		/// PeriodoLectivo and Objetivo, so it accepts only rows from queries that select those
		/// names, such as the two searches below; the DataRow indexer throws ArgumentException for
		/// a missing column. icodcli and idpruebaevaluable must be non-null.
		/// </summary>
		private EvaluacionesAlumnos getEvaluacionesAlumnosFromDataRow(DataRow fila)
		{
			EvaluacionesAlumnos evaluacionesAlumnos = new EvaluacionesAlumnos();
			evaluacionesAlumnos.id = Convert.ToInt32(fila["id"]);
			evaluacionesAlumnos.icodcli = Convert.ToInt32(fila["icodcli"]);
			evaluacionesAlumnos.idpruebaevaluable = Convert.ToInt32(fila["idpruebaevaluable"]);
			evaluacionesAlumnos.idcalificacion = FactoriaConexionSqlServer.getNullableInt(fila["idcalificacion"]);
			evaluacionesAlumnos.fnota = FactoriaConexionSqlServer.getNullableDecimal(fila["fnota"]);
			evaluacionesAlumnos.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			evaluacionesAlumnos.dfecha = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecha"]);
			evaluacionesAlumnos.idfase = FactoriaConexionSqlServer.getNullableInt(fila["idfase"]);
			evaluacionesAlumnos.PruebaEvaluable = FactoriaConexionSqlServer.getNullableString(fila["PruebaEvaluable"]);
			evaluacionesAlumnos.Calificacion = FactoriaConexionSqlServer.getNullableString(fila["Calificacion"]);
			evaluacionesAlumnos.PeriodoLectivo = FactoriaConexionSqlServer.getNullableString(fila["PeriodoLectivo"]);
			evaluacionesAlumnos.idobjetivo = FactoriaConexionSqlServer.getNullableInt(fila["idobjetivo"]);
			evaluacionesAlumnos.Objetivo = FactoriaConexionSqlServer.getNullableString(fila["Objetivo"]);
			return evaluacionesAlumnos;
		}

		/// <summary>
		/// Fetches one mark by id with its test description, band description, period and objective
		/// description. The LEFT JOINs keep the mark when any related row is missing, and ISNULL
		/// turns a missing period or objective into an empty string rather than NULL.
		/// </summary>
		public EvaluacionesAlumnos buscarEvaluacionesAlumnos(String instancia, int numEmpresa, int id)
		{
			string consulta = " SELECT E.*, P.descripcion AS PruebaEvaluable, C.sdescripcion AS Calificacion, ISNULL(P.periodolectivo, '') AS PeriodoLectivo, ISNULL(O.descripcion, '') AS Objetivo " +
				" FROM [EvaluacionesAlumnos] E " +
				" LEFT JOIN PruebasEvaluables P ON E.idpruebaevaluable = P.id " +
				" LEFT JOIN CalificacionesPredef C ON E.idcalificacion = C.id " +
				" LEFT JOIN objetivosPersonales O ON E.idobjetivo = O.id " +
				" WHERE " +
				"     E.id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getEvaluacionesAlumnosFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Calls the filtered listing with no dates and an empty filtroEstado, which disables the
		/// enrollment filter, and maps its first row. The listing has no ORDER BY, so with several
		/// matches which mark is returned is not fixed. Because of its INNER JOIN on Clientes,
		/// marks whose student has no Clientes row are never found.
		/// </summary>
		public EvaluacionesAlumnos buscarEvaluacionesAlumnos(String instancia, int numEmpresa, int? inumexp, int? iyear, int? icodcli, int? idpruebaevaluable, int? tipoprueba, int? idobjetivo)
		{
			System.Data.DataTable registros = obtenerEvaluacionesAlumnos(instancia, numEmpresa, inumexp, iyear, icodcli, idpruebaevaluable, tipoprueba, idobjetivo, null, null, "");
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getEvaluacionesAlumnosFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Returns every mark row as stored, without the joined columns, so these rows cannot be
		/// passed to getEvaluacionesAlumnosFromDataRow.
		/// </summary>
		public DataTable obtenerEvaluacionesAlumnos(String instancia, int numEmpresa)
		{
			string consulta = " SELECT * FROM [EvaluacionesAlumnos] ";

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);

			return registros;
		}

		/// <summary>
		/// Lists marks with display columns under any mix of optional filters, each disabled by
		/// passing null. fechaini and fechafin compare against the objective's date, not the
		/// test's, so once either is given, marks without an objective drop out because O.fecha is
		/// then NULL. The INNER JOINs on PruebasEvaluables and Clientes drop marks whose test or
		/// student row is missing. CalificacionPuntuacion is the band text, a space and the number;
		/// a mark without a band shows only the number, or an empty string.
		/// </summary>
		public DataTable obtenerEvaluacionesAlumnos(String instancia, int numEmpresa, int? inumexp, int? iyear, int? icodcli, int? idpruebaevaluable, int? tipoprueba, int? idobjetivo, DateTime? fechaini, DateTime? fechafin, string filtroEstado, int tipobd = 0)
		{           
            string tabla;

            // tipobd 0 picks exclipro as the enrollment table read by the state filter; any other
            // value picks expalumnos.
            if (tipobd == 0)
            {
                tabla = " exclipro ";
            }
            else
            {
                tabla = " expalumnos  ";
            }

			// filtroEstado is placed inside IN (...) as SQL text, so it must already be a list of
			// values such as 1,3. The result keeps only students whose enrollment row for the same
			// inumexp and iyear has one of those estadocurso values. Only the empty string skips
			// this filter; null takes this branch too and yields an empty list.
			if (filtroEstado != "")
			{				
				filtroEstado = " AND estadocurso IN (" + filtroEstado + ") ";
				filtroEstado = String.Format(@" AND E.icodcli IN (SELECT icodcli FROM {0} A
								WHERE A.icodcli = E.icodcli AND
								(A.inumexp = @inumexp OR @inumexp IS NULL) AND
								(A.iyear = @iyear OR @iyear IS NULL) {1} ) ", tabla, filtroEstado);
			}

			string consulta = " SELECT E.*, P.descripcion AS PruebaEvaluable, C.sdescripcion AS Calificacion, ISNULL(P.periodolectivo, '') AS PeriodoLectivo, snombrecli, snifcli, " +
				" CASE WHEN C.id IS NULL THEN  ISNULL(CONVERT(varchar(20), E.fnota), '') ELSE C.sdescripcion + ' ' + ISNULL(CONVERT(varchar(20), E.fnota), '') END CalificacionPuntuacion,  " +
				" P.inumexp, P.iyear, EX.descripcion AS Expediente, ISNULL(O.descripcion, '') AS Objetivo, O.fecha AS FechaObjetivo, idobjetivo, P.fecha	AS FechaPrueba		 	" +
				" FROM [EvaluacionesAlumnos] E " +
				" INNER JOIN PruebasEvaluables P ON E.idpruebaevaluable = P.id  " +
				" LEFT JOIN CalificacionesPredef C ON E.idcalificacion = C.id " +
				" INNER JOIN Clientes CL ON CL.icodcli = E.icodcli " +
				" LEFT JOIN expedien EX ON P.inumexp = EX.inumexp AND P.iyear = EX.iyear " +
				" LEFT JOIN objetivosPersonales O ON E.idobjetivo = O.id " +
				" WHERE " +
				"    ( P.inumexp = @inumexp OR @inumexp IS NULL) AND " +
				"    ( P.iyear = @iyear OR @iyear IS NULL) AND " +
				"    ( E.icodcli = @icodcli OR @icodcli IS NULL) AND " +
				"     (E.idpruebaevaluable = @idpruebaevaluable OR @idpruebaevaluable IS NULL) AND " +
				"     (P.tipoprueba = @tipoprueba OR @tipoprueba IS NULL) AND " +
				"     (E.idobjetivo = @idobjetivo OR @idobjetivo IS NULL) " + 
                "AND (O.fecha >= @fechaini OR @fechaini IS NULL) AND (O.fecha <= @fechafin OR @fechafin IS NULL) " + 
				filtroEstado;

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.Int32, "idpruebaevaluable", idpruebaevaluable));
			parametros.Add(new Parametro(DbType.Int32, "tipoprueba", tipoprueba));
			parametros.Add(new Parametro(DbType.Int32, "idobjetivo", idobjetivo));
            parametros.Add(new Parametro(DbType.DateTime, "fechaini", fechaini));
            parametros.Add(new Parametro(DbType.DateTime, "fechafin", fechafin));

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			return registros;
		}
		/// <summary>
		/// Lists every mark of one student across all groups, with group, type, owner and band
		/// details, sorted by group description and then by test order. The INNER JOIN on expedien
		/// means tests whose inumexp and iyear have no expedien row are not listed, while a missing
		/// type or owner only leaves those columns empty.
		/// </summary>
		public DataTable obtenerEvaluacionesPorCurso(String instancia, int numEmpresa, int icodcli)
		{
			

			string consulta = " SELECT E.id , EX.expediente, P.inumexp, P.iyear, P.tipoprueba, P.id AS idPruebaEvaluable, E.fnota AS fnota,"+
				" CASE WHEN C.id IS NULL THEN '' ELSE C.sdescripcion END Calificacion, ISNULL(P.periodolectivo, '') AS periodolectivo,"+
				" P.descripcion AS PruebaEvaluable, EX.descripcion AS descExpediente, ISNULL(T.tipoexp, '') AS TipoExp, EX.estado, S.nombre AS usuario, P.orden, E.dfecha AS Fecha,"+
				" EX.dfechaalta AS FechaAltaExp "+
				" FROM [EvaluacionesAlumnos] E "+
				" INNER JOIN PruebasEvaluables P ON E.idpruebaevaluable = P.id "+
				" INNER JOIN expedien EX ON P.inumexp = EX.inumexp AND P.iyear = EX.iyear"+
				" LEFT JOIN tipoexp T ON EX.itipoexp = T.codigo"+
				" LEFT OUTER JOIN subusu S ON EX.codsubusu = S.icodsubusu    " +
				" LEFT JOIN CalificacionesPredef C ON E.idcalificacion = C.id " +
				" WHERE "+
				" E.icodcli = @icodcli "+
				" ORDER BY EX.descripcion, P.orden ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));			

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			return registros;
		}

		/// <summary>
		/// Maps a grade band; only id must be non-null.
		/// </summary>
		private CalificacionesPredef getCalificacionesPredefFromDataRow(DataRow fila)
		{
			CalificacionesPredef calificacionesPredef = new CalificacionesPredef();
			calificacionesPredef.id = Convert.ToInt32(fila["id"]);
			calificacionesPredef.sdescripcion = FactoriaConexionSqlServer.getNullableString(fila["sdescripcion"]);
			calificacionesPredef.fnota = FactoriaConexionSqlServer.getNullableDecimal(fila["fnota"]);
			calificacionesPredef.notaInicio = FactoriaConexionSqlServer.getNullableDecimal(fila["notaInicio"]);
			calificacionesPredef.notaFin = FactoriaConexionSqlServer.getNullableDecimal(fila["notaFin"]);
			return calificacionesPredef;
		}

		/// <summary>
		/// Returns the band with that id, or null when none matches.
		/// </summary>
		public CalificacionesPredef buscarCalificacionesPredef(String instancia, int numEmpresa, int id)
		{
			string consulta = " SELECT * FROM [CalificacionesPredef] " +
				" WHERE " +
				"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getCalificacionesPredefFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Lists bands in range order, adding rangoPuntuaciones as notaInicio, ' - ' and notaFin in
		/// text. If either bound is NULL, the concatenation yields NULL under SQL Server's default
		/// concatenation setting.
		/// </summary>
		public DataTable obtenerCalificacionesPredef(String instancia, int numEmpresa)
		{
			string consulta = " SELECT *, CONVERT(varchar(10), notaInicio) + ' - ' + CONVERT(varchar(10), notaFin) AS rangoPuntuaciones FROM [CalificacionesPredef] ORDER BY notaInicio, notaFin ";

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);

			return registros;
		}

		/// <summary>
		/// Parameters for a band; id is used only by the UPDATE.
		/// </summary>
		private List<Parametro> crearParametrosCalificacionesPredef(CalificacionesPredef calificacionesPredef)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", calificacionesPredef.id));			
			parametros.Add(new Parametro(DbType.String, "sdescripcion", calificacionesPredef.sdescripcion));			
			parametros.Add(new Parametro(DbType.Decimal, "fnota", calificacionesPredef.fnota));			
			parametros.Add(new Parametro(DbType.Decimal, "notaInicio", calificacionesPredef.notaInicio));
			parametros.Add(new Parametro(DbType.Decimal, "notaFin", calificacionesPredef.notaFin));
			return parametros;
		}

		/// <summary>
		/// Inserts a band with its range as given and returns its identity.
		/// crearActualizarEvaluacionesAlumnos later picks bands by whether fnota falls inside that
		/// range.
		/// </summary>
		public int crearCalificacionesPredef(String instancia, int numEmpresa, CalificacionesPredef calificacionesPredef)
		{
			string consulta = " INSERT INTO [CalificacionesPredef] " +
								 " ( " +
								 "      sdescripcion, " +
								 "      fnota, " +
								 "      notaInicio, " +
								 "      notaFin " +
								 " ) " +
								 " VALUES " +
								 " ( " +
								 "      @sdescripcion, " +
								 "      @fnota, " +
								 "      @notaInicio, " +
								 "      @notaFin " +
								 " ) " +
								 " SET @idRetorno = SCOPE_IDENTITY() ";

			SqlParameter reference = new SqlParameter();
			reference.DbType = DbType.Int32;
			reference.ParameterName = "@idRetorno";
			reference.Value = 0;
			reference.Direction = ParameterDirection.Output;
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosCalificacionesPredef(calificacionesPredef), reference);

			return Convert.ToInt32(reference.Value);
		}

		/// <summary>
		/// Updates a band by id. Marks already pointing to it keep their idcalificacion, because
		/// band ids are resolved only when a mark is written through
		/// crearActualizarEvaluacionesAlumnos.
		/// </summary>
		public void actualizarCalificacionesPredef(String instancia, int numEmpresa, CalificacionesPredef calificacionesPredef)
		{
			string consulta = " UPDATE [CalificacionesPredef] SET " +
				"      sdescripcion = @sdescripcion, " +
				"      fnota = @fnota, " +
				"      notaInicio = @notaInicio, " +
				"      notaFin = @notaFin " +
				"  WHERE " +
				"      id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosCalificacionesPredef(calificacionesPredef));
		}

		/// <summary>
		/// Deletes a band by id. Listings join bands with LEFT JOIN, so marks still holding this id
		/// show only their number, without a band description.
		/// </summary>
		public void eliminarCalificacionesPredef(String instancia, int numEmpresa, int id)
		{
			string consulta = " DELETE [CalificacionesPredef] " +
					" WHERE " +
					"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Maps an evaluation preset: id must be non-null, and sdescripcion may be NULL.
		/// </summary>
		private EvaluacionPredef getEvaluacionPredefFromDataRow(DataRow fila)
		{
			EvaluacionPredef evaluacionPredef = new EvaluacionPredef();
			evaluacionPredef.id = Convert.ToInt32(fila["id"]);
			evaluacionPredef.sdescripcion = FactoriaConexionSqlServer.getNullableString(fila["sdescripcion"]);
			return evaluacionPredef;
		}

		/// <summary>
		/// Returns the preset with that id, or null.
		/// </summary>
		public EvaluacionPredef buscarEvaluacionPredef(String instancia, int numEmpresa, int id)
		{
			string consulta = " SELECT * FROM [evaluacionPredef] " +
				" WHERE " +
				"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getEvaluacionPredefFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Returns all presets with no ORDER BY, so row order is not fixed.
		/// </summary>
		public DataTable obtenerEvaluacionPredef(String instancia, int numEmpresa)
		{
			string consulta = " SELECT * FROM [evaluacionPredef] ";

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);

			return registros;
		}

		/// <summary>
		/// Parameters for a preset; the INSERT uses only sdescripcion, and the UPDATE uses both.
		/// </summary>
		private List<Parametro> crearParametrosEvaluacionPredef(EvaluacionPredef evaluacionPredef)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", evaluacionPredef.id));			
			parametros.Add(new Parametro(DbType.String, "sdescripcion", evaluacionPredef.sdescripcion));			
			return parametros;
		}

		/// <summary>
		/// Inserts a preset and returns its identity through the same output-parameter pattern as
		/// the other inserts.
		/// </summary>
		public int crearEvaluacionPredef(String instancia, int numEmpresa, EvaluacionPredef evaluacionPredef)
		{
			string consulta = " INSERT INTO [evaluacionPredef] " +
								 " ( " +
								 "      sdescripcion " +
								 " ) " +
								 " VALUES " +
								 " ( " +
								 "      @sdescripcion " +
								 " ) " +
								 " SET @idRetorno = SCOPE_IDENTITY() ";

			SqlParameter reference = new SqlParameter();
			reference.DbType = DbType.Int32;
			reference.ParameterName = "@idRetorno";
			reference.Value = 0;
			reference.Direction = ParameterDirection.Output;
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEvaluacionPredef(evaluacionPredef), reference);

			return Convert.ToInt32(reference.Value);
		}

		/// <summary>
		/// Replaces the description of the preset matched by id.
		/// </summary>
		public void actualizarEvaluacionPredef(String instancia, int numEmpresa, EvaluacionPredef evaluacionPredef)
		{
			string consulta = " UPDATE [evaluacionPredef] SET " +
				"      sdescripcion = @sdescripcion " +
				"  WHERE " +
				"      id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEvaluacionPredef(evaluacionPredef));
		}

		/// <summary>
		/// Deletes a preset by id.
		/// </summary>
		public void eliminarEvaluacionPredef(String instancia, int numEmpresa, int id)
		{
			string consulta = " DELETE [evaluacionPredef] " +
					" WHERE " +
					"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Maps a personal objective; id and icodcli must be non-null.
		/// </summary>
		private objetivosPersonales getobjetivosPersonalesFromDataRow(DataRow fila)
		{
			objetivosPersonales objetivosPersonales = new objetivosPersonales();
			objetivosPersonales.id = Convert.ToInt32(fila["id"]);
			objetivosPersonales.icodcli = Convert.ToInt32(fila["icodcli"]);
			objetivosPersonales.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			objetivosPersonales.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);

			return objetivosPersonales;
		}

		/// <summary>
		/// Returns the objective with that id, or null.
		/// </summary>
		public objetivosPersonales buscarobjetivosPersonales(String instancia, int numEmpresa, int id)
		{
			string consulta = " SELECT * FROM [objetivosPersonales] " +
				" WHERE " +
				"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow fila = registros.Rows[0];
				return getobjetivosPersonalesFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Returns every objective of one student, unordered.
		/// </summary>
		public DataTable obtenerobjetivosPersonales(String instancia, int numEmpresa, int icodcli)
		{
			string consulta = " SELECT * FROM [objetivosPersonales] " +
				" WHERE " +
				"     icodcli = @icodcli ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			return registros;
		}

		/// <summary>
		/// Parameters for an objective; id is used only by the UPDATE.
		/// </summary>
		private List<Parametro> crearParametrosobjetivosPersonales(objetivosPersonales objetivosPersonales)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", objetivosPersonales.id));			
			parametros.Add(new Parametro(DbType.Int32, "icodcli", objetivosPersonales.icodcli));			
			parametros.Add(new Parametro(DbType.String, "descripcion", objetivosPersonales.descripcion));
			parametros.Add(new Parametro(DbType.DateTime, "fecha", objetivosPersonales.fecha));
			return parametros;
		}

		/// <summary>
		/// Inserts an objective for the student in icodcli and returns its identity.
		/// </summary>
		public int crearobjetivosPersonales(String instancia, int numEmpresa, objetivosPersonales objetivosPersonales)
		{
			string consulta = " INSERT INTO [objetivosPersonales] " +
								 " ( " +
								 "      descripcion, " +
								 "      icodcli, " +
								 "      fecha " +
								 " ) " +
								 " VALUES " +
								 " ( " +
								 "      @descripcion, " +
								 "      @icodcli, " +
								 "      @fecha " +
								 " ) " +
								 " SET @idRetorno = SCOPE_IDENTITY() ";

			SqlParameter reference = new SqlParameter();
			reference.DbType = DbType.Int32;
			reference.ParameterName = "@idRetorno";
			reference.Value = 0;
			reference.Direction = ParameterDirection.Output;
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosobjetivosPersonales(objetivosPersonales), reference);

			return Convert.ToInt32(reference.Value);
		}

		/// <summary>
		/// Updates all three fields by id, icodcli included, so an objective can be moved to
		/// another student; marks referencing it through idobjetivo are not changed.
		/// </summary>
		public void actualizarobjetivosPersonales(String instancia, int numEmpresa, objetivosPersonales objetivosPersonales)
		{
			string consulta = " UPDATE [objetivosPersonales] SET " +
				"      descripcion = @descripcion, " +
				"      icodcli = @icodcli, " +
				"      fecha = @fecha " +
				"  WHERE " +
				"      id = @id ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosobjetivosPersonales(objetivosPersonales));
		}

		/// <summary>
		/// Deletes an objective by id. The statement leaves marks that reference it as they are,
		/// and listings join objectives with LEFT JOIN, so those marks show an empty Objetivo.
		/// </summary>
		public void eliminarobjetivosPersonales(String instancia, int numEmpresa, int id)
		{
			string consulta = " DELETE [objetivosPersonales] " +
					" WHERE " +
					"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Builds a grid with one row per student, or per objective, and one column per test, whose
		/// cells hold the mark text. iyear -1 switches to objective mode: inumexp is then read as
		/// the student's icodcli, rows are that student's personal objectives, and columns are
		/// tests stored with that icodcli as inumexp and iyear -1. A mark fills a cell when its
		/// idobjetivo is the row's objective. Otherwise rows are the students enrolled in inumexp
		/// and iyear. Results go into a temporary table and are pivoted through dynamic SQL,
		/// because the column list depends on the tests found.
		/// </summary>
		public DataTable obtenerEvaluaciones(String instancia, int numEmpresa, int inumexp, int iyear, bool vistaRapida, DateTime? fechaini, DateTime? fechafin, string filtroEstado, bool verNotas = true, bool verFoto = true, int tipobd = 0, bool verPonderacion = false)
		{
			string seleccionCabecera;
            string groupBy;

            string expresionPromedioCalificacion = "";
            string expresionComentario = "";

            // When verPonderacion is set, type-1 headers end with a real line break taken from
            // this verbatim string, then the ponderacion and '%'; a test without ponderacion gets
            // nothing added.
            string notaPonderacion = verPonderacion ? @" + CASE WHEN P.ponderacion IS NULL THEN '' ELSE ' 
' + convert(nvarchar(10), ISNULL(P.ponderacion, 0), 103) + '%' END " : "";

            // In objective mode the caller's filtroEstado is discarded, because the variable is
            // reused to hold the FROM clause, and the date range filters the objective's fecha.
            // The LEFT JOIN from clientes keeps a student without objectives as one row with a
            // NULL Codigo, which the final SELECT drops.
            if (iyear == -1) 
			{
				seleccionCabecera = " A.id AS Codigo, A.descripcion AS Descripcion, A.fecha, ";
                groupBy = " Codigo, Descripcion, fecha ";                

				filtroEstado = @" clientes C
								LEFT JOIN objetivosPersonales A ON C.icodcli = A.icodcli
								LEFT JOIN PruebasEvaluables P ON C.icodcli = P.inumexp AND P.iyear = -1 
								LEFT OUTER JOIN EvaluacionesAlumnos EA ON P.id = EA.idpruebaevaluable AND C.icodcli = EA.icodcli AND A.id = EA.idobjetivo 
								LEFT OUTER JOIN CalificacionesPredef CP ON EA.idcalificacion = CP.id 
								WHERE C.icodcli = @icodcli 
								AND (A.fecha >= @fechaini OR @fechaini IS NULL) AND (A.fecha <= @fechafin OR @fechafin IS NULL) ";
			}
			else 
			{
				string tabla = "";

				// tipobd 0 reads enrollments from exclipro, and any other value reads them from
				// expalumnos.
				if (tipobd == 0)
				{
					tabla = " exclipro A INNER JOIN clientes C ON A.icodcli = C.icodcli ";
				}
				else
				{
					tabla = " expalumnos A INNER JOIN clientes C ON A.icodcli = C.icodcli ";
				}

				// Foto is a copy of icodcli, present only when verFoto is set. groupBy lists the
				// same aliases, so the pivot keeps exactly these header columns.
				seleccionCabecera = "  C.snombrecli AS Descripcion, C.icodcli AS Codigo " + (verFoto ? " , C.icodcli AS Foto " : "") + " , C.snifcli, ";
                groupBy = " Codigo, Descripcion " + (verFoto ? " , Foto " : "") + ", snifcli ";                

				// In student mode, filtroEstado is appended after the WHERE as SQL text, so it
				// must be empty or start with AND. The date range applies to the test's fecha, and
				// because the WHERE tests P after a LEFT JOIN, once a date is given a student with
				// no test in range drops out entirely.
				filtroEstado = tabla + @" LEFT JOIN PruebasEvaluables P ON P.inumexp = A.inumexp AND P.iyear = A.iyear 
								LEFT OUTER JOIN EvaluacionesAlumnos EA ON P.id = EA.idpruebaevaluable AND A.icodcli = EA.icodcli 
								LEFT OUTER JOIN CalificacionesPredef CP ON EA.idcalificacion = CP.id 
								WHERE A.inumexp = @inumexp AND A.iyear = @iyear  
								AND (P.fecha >= @fechaini OR @fechaini IS NULL) AND (P.fecha <= @fechafin OR @fechafin IS NULL) " + filtroEstado;									
			}

			// vistaRapida cells hold only the number. Otherwise the band description and a space
			// come first, and with verNotas the text 'Nota: ' plus notas follows directly after
			// the number. A cell without a mark row is an empty string.
			if (!vistaRapida)
			{
                expresionPromedioCalificacion = " ISNULL(CP.sdescripcion, '') + ' ' + ";

				if (verNotas)
				{
                    expresionComentario = " + CASE WHEN EA.idpruebaevaluable IS NULL THEN '' ELSE 'Nota: ' + CONVERT(varchar(MAX), ISNULL(EA.notas, '')) END ";
				}
			}

            // Each header is the escaped description, the period in parentheses when present, then
            // ' *id;tipoprueba;ancho*' with 1 and 250 standing in for NULL. A non-1 type then adds
            // 'Nota Media'; type 1 adds the date as dd/mm/yyyy, the description again, the period
            // and the ponderacion suffix. A NULL tipoprueba takes the type-1 path, because NOT
            // NULL = 1 is not true. In this verbatim string, \r\n reaches SQL as four literal
            // characters. The embedded id keeps tests with equal descriptions in separate columns.
            string consulta = String.Format(@"SELECT {0} P.orden, P.tipoprueba, P.id AS idPruebaEvaluable, 
			{1} + CASE WHEN P.periodolectivo IS NULL OR P.periodolectivo = '' THEN '' ELSE  ' ('+{2}+ ')' END 
			+ ' *' + CONVERT(varchar(10), P.id) + ';' + CONVERT(varchar(10), ISNULL(P.tipoprueba, 1)) + ';' + CONVERT(varchar(10), ISNULL(P.ancho, 250)) + '*' 
			+ CASE WHEN NOT P.tipoprueba = 1 THEN 'Nota Media' ELSE 
			 CASE WHEN P.fecha IS NULL THEN '' ELSE convert(nvarchar(10), P.fecha, 103) + ' \r\n' END 
			+ {3}
			+ CASE WHEN P.periodolectivo IS NULL THEN '' ELSE ' \r\n' 
			+ {4} END 
		    {5} END
			AS datosPruebas, CASE WHEN EA.id IS NULL THEN '' 
			ELSE {6} ISNULL(CONVERT(varchar(10), EA.fnota) ,'') 
			{7} END AS evaluacion 
			INTO #TempDatos 
			FROM {8} 

			DECLARE @cols AS NVARCHAR(MAX), @query AS NVARCHAR(MAX); 

			SET @cols = STUFF((SELECT ',' + '[' + CONVERT(VARCHAR(128), datosPruebas, 103) + ']' 
			FROM #TempDatos S GROUP BY datosPruebas, orden order by orden FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'),1,1,'') 

			IF(@cols IS NULL) BEGIN SET @query = 'SELECT {9} FROM #TempDatos WHERE NOT Codigo IS NULL ' 
			END ELSE BEGIN 
			SET @query = 'SELECT {10} , ' + @cols + ' FROM(SELECT {11} , datosPruebas, evaluacion FROM #TempDatos WHERE NOT Codigo IS NULL )  
			x PIVOT(MAX(evaluacion) FOR datosPruebas IN(' + @cols + ')) p ' END  

			EXECUTE(@query) ", seleccionCabecera, escaparCampo("P.descripcion"), escaparCampo("P.periodolectivo"), escaparCampo("P.descripcion"), escaparCampo("P.periodolectivo"), notaPonderacion, expresionPromedioCalificacion, expresionComentario, filtroEstado, groupBy, groupBy, groupBy);

			List<Parametro> parametros = new List<Parametro>();
			if (iyear == -1)
			{
				// In objective mode the inumexp argument is sent as @icodcli, and @inumexp and
				// @iyear are not sent because that text does not reference them.
				parametros.Add(new Parametro(DbType.Int32, "icodcli", inumexp));
			}
			else
			{
				parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
				parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			}
			parametros.Add(new Parametro(DbType.DateTime, "fechaini", fechaini));
			parametros.Add(new Parametro(DbType.DateTime, "fechafin", fechafin));

			// The batch builds @cols from the distinct headers in orden sequence, each bracketed
			// and cut to 128 characters. FOR XML PATH with TYPE and .value decodes XML entities
			// again, so characters such as & survive, and STUFF drops the leading comma. With no
			// tests, @cols is NULL and only the header columns come back. EXECUTE runs in the same
			// session, so the dynamic query sees #TempDatos without the parameters, and
			// MAX(evaluacion) keeps one cell when a row has several marks for a test.
			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

			return registros;
        }

		/// <summary>
		/// Returns SQL expression text rather than a value. It wraps the given column in REPLACE
		/// calls that turn '[', ']', ';' and '*' into the marker sequences shown, so 'Tema [1]'
		/// comes out as 'Tema /{/1/}/'. Brackets would break the bracketed pivot column names, and
		/// ';' and '*' would collide with the *id;tipo;ancho* segment; code reading the headers
		/// must map the markers back. Only literal column names are passed in within this class.
		/// </summary>
		public string escaparCampo(string campo)
        {
            return " REPLACE(REPLACE(REPLACE(REPLACE(" + campo + ", '[', '/{/'), ']', '/}/'), ';', '/¨/'), '*', '/#/') ";
        }

		/// <summary>
		/// Returns the mean mark per test, keyed by the test id as a string. A NULL fnota counts as
		/// 0, so marks 8, NULL and 6 give (8 + 0 + 6) / 3. Because of the INNER JOINs, tests with
		/// no qualifying marks are absent from the dictionary rather than mapped to null. With
		/// iyear -1, only marks attached to an existing objective count, filtroAdicional is
		/// appended after AND, and filtroEstado is ignored. Otherwise, marks of students enrolled
		/// through expalumnos count, and filtroEstado is appended as SQL text.
		/// </summary>
		public Dictionary<string, decimal?> obtenerNotaMediaPruebasEvaluables(String instancia, int numEmpresa, int inumexp, int iyear, DateTime? fechaini, DateTime? fechafin, string filtroEstado, string filtroAdicional = null)
		{
			string consulta = "";

			if (iyear == -1)
			{
				consulta=@"SELECT P.id, AVG(ISNULL(E.fnota, 0)) AS media FROM PruebasEvaluables P
					INNER JOIN EvaluacionesAlumnos E ON P.id = E.idpruebaevaluable
					INNER JOIN objetivosPersonales O ON E.idobjetivo = O.id
					WHERE P.inumexp = @inumexp AND P.iyear = @iyear 
					AND (P.fecha >= @fechaini OR @fechaini IS NULL) AND (P.fecha <= @fechafin OR @fechafin IS NULL) ";

					// filtroAdicional is SQL text inserted before the GROUP BY, so it may
					// reference the aliases P, E and O used in this query.
					if (!string.IsNullOrEmpty(filtroAdicional)) consulta += " AND " + filtroAdicional;

					consulta += " GROUP BY P.id ";
			}
			else
			{
				// filtroEstado must be empty or start with AND; a null value concatenates as an
				// empty string in C#, so it adds nothing.
				consulta= @"SELECT PE.id, AVG(ISNULL(EA.fnota, 0)) AS media 
				FROM PruebasEvaluables PE 
				INNER JOIN expalumnos E ON PE.inumexp = E.inumexp AND PE.iyear = E.iyear 
				INNER JOIN EvaluacionesAlumnos EA ON PE.id = EA.idpruebaevaluable AND E.icodcli = EA.icodcli 
				WHERE PE.inumexp = @inumexp AND PE.iyear = @iyear  
				AND (PE.fecha >= @fechaini OR @fechaini IS NULL) AND (PE.fecha <= @fechafin OR @fechafin IS NULL) " + filtroEstado + " GROUP BY PE.id ";
			}		

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.DateTime, "fechaini", fechaini));
			parametros.Add(new Parametro(DbType.DateTime, "fechafin", fechafin));

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

			Dictionary<string, decimal?> dicRetorno = new Dictionary<string, decimal?>();
			foreach (DataRow row in registros.Rows)
			{				
				// The cast works because ISNULL keeps media non-null and AVG over the decimal
				// fnota yields a decimal. GROUP BY on the id makes each key unique, so Add never
				// meets a duplicate.
				dicRetorno.Add(row["id"].ToString(), (decimal?)row["media"]);				
			}

			return dicRetorno;
		}
	}
}
