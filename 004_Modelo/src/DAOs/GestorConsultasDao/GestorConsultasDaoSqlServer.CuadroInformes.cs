/*
 * Reads and writes the per-instance common-table database for three areas: cached indicator values
 * keyed by indicator and date range, quick-filter definitions grouped by a filter key and optional
 * sub-key, and dashboard report schedules with their dates and send records. Every method resolves
 * its connection through ObtenerConfiguracion.getConexionTablaComun(instancia), so the same
 * instance name must be passed to all related calls. Hand-written SQL with Parametro lists runs
 * through FactoriaConexionSqlServer, while the report-schedule entities go through GenericDao with
 * SqlFilter conditions. Inserts read the new identity back through an output parameter, and each
 * create/update pair shares one parameter-building helper.
 */
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data;
using System;
using Modelo.Configuracion;
using Modelo.Entidades;
using System.Linq;
using Modelo.Entidades.Generic;
using System.Data.SqlClient;
using Modelo.Gestor.InformesCuadroMandos;

namespace Modelo.DAOs.GestorConsultasDao
{
	public partial class GestorConsultasDaoSqlServer
	{ 
		/// <summary>
		/// Counts the gestorindicador rows whose idCuadro matches. A null scalar from the query is
		/// turned into 0, so the caller always gets an int.
		/// </summary>
		public int obtenerCantidadIndicadores(string instancia, int idCuadro)
		{
			string sqlCons = @"select count(*) from gestorindicador 
                                where idCuadro = @idCuadro";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idCuadro", idCuadro));

			object res = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
			int? retorno = FactoriaConexionSqlServer.getNullableInt(res);
			if (retorno != null)
				return (int)retorno;
			else return 0;
		}
		/// <summary>
		/// Shared by crearCacheIndicador and actualizarCacheIndicador. The dates are cut to their
		/// Date part, so a value such as 2 March 14:30 is stored as 2 March 00:00. Lookups that
		/// later match desde/hasta exactly depend on this.
		/// </summary>
		private List<Parametro> crearParametrosCacheIndicador(gestorcacheindicador objCache)
		{
			var parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", objCache.id));
			parametros.Add(new Parametro(DbType.Int32, "idIndicador", objCache.idIndicador));
			parametros.Add(new Parametro(DbType.DateTime, "desde", objCache.desde.Date));
			parametros.Add(new Parametro(DbType.DateTime, "hasta", objCache.hasta.Date));
			parametros.Add(new Parametro(DbType.Decimal, "valor", objCache.valor));
			return parametros;
		}
		/// <summary>
		/// The insert and the SCOPE_IDENTITY assignment run in one batch, and the id is read from
		/// the output parameter after execution. The id parameter built by the helper is not
		/// referenced by this SQL.
		/// </summary>
		public int crearCacheIndicador(string instancia, gestorcacheindicador objCache)
		{
			string sqlCons = @"insert into gestorcacheindicador (idIndicador, desde, hasta, valor) 
                               values(@idIndicador, @desde, @hasta, @valor)
                               set @idRetorno = SCOPE_IDENTITY()";

			// Output parameter for the new identity. It starts at 0, and Convert.ToInt32 reads its
			// value once the write has run.
			SqlParameter pIdRetorno = new SqlParameter();
			pIdRetorno.DbType = DbType.Int32;
			pIdRetorno.ParameterName = "@idRetorno";
			pIdRetorno.Value = 0;
			pIdRetorno.Direction = ParameterDirection.Output;

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, crearParametrosCacheIndicador(objCache), pIdRetorno);
			return Convert.ToInt32(pIdRetorno.Value);
		}
		/// <summary>
		/// Overwrites every column of the row matched by objCache.id. Its dates go through the same
		/// Date truncation as on insert.
		/// </summary>
		public void actualizarCacheIndicador(string instancia, gestorcacheindicador objCache)
		{
			string sqlCons = @"update gestorcacheindicador set 
                                idIndicador = @idIndicador, desde = @desde, hasta = @hasta, valor = @valor
                                where id = @id";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, crearParametrosCacheIndicador(objCache));
		}
		/// <summary>
		/// Removes every cached value for the indicator, whatever its date range.
		/// </summary>
		public void borrarCacheIndicador(string instancia, int idIndicador)
		{
			string sqlCons = @"delete from gestorcacheindicador 
                                where idIndicador = @idIndicador";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idIndicador", idIndicador));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
		}
		/// <summary>
		/// Deletes only the rows whose range matches desde and hasta exactly. The values are passed
		/// without truncation, so they must carry no time part to hit rows written through
		/// crearParametrosCacheIndicador.
		/// </summary>
		public void borrarCacheIndicador(string instancia, int idIndicador, DateTime desde, DateTime hasta)
		{
			string sqlCons = @"delete from gestorcacheindicador 
                                where idIndicador = @idIndicador 
                                       and desde = @desde
                                       and hasta = @hasta";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idIndicador", idIndicador));
			parametros.Add(new Parametro(DbType.DateTime, "desde", desde));
			parametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
		}
		/// <summary>
		/// Returns the raw scalar from the factory with no conversion, leaving the caller to
		/// interpret the value and the no-match case. As in the ranged delete, desde and hasta must
		/// equal the stored dates exactly.
		/// </summary>
		public object buscarCacheIndicador(string instancia, int idIndicador, DateTime desde, DateTime hasta)
		{
			string sqlCons = @"select valor
                                from gestorcacheindicador
                                where idIndicador = @idIndicador 
                                and desde = @desde
                                and hasta = @hasta";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idIndicador", idIndicador));
			parametros.Add(new Parametro(DbType.DateTime, "desde", desde));
			parametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));

			return FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
		}

		/// <summary>
		/// Returns the full cached series for one indicator, sorted by range start in ascending
		/// order, as value, start and end columns.
		/// </summary>
		public DataTable obtenerCacheIndicador(string instancia, int idIndicador)
		{
			string sqlCons = @"select valor, desde, hasta
                                from gestorcacheindicador
                                where idIndicador = @idIndicador
                                order by desde asc";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idIndicador", idIndicador));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
		}
		
		/// <summary>
		/// Checks INFORMATION_SCHEMA.TABLES by name only. A table of that name in any schema, or a
		/// view, makes the result true.
		/// </summary>
		public bool ExisteTabla(string instancia, string tabla)
		{
			string consulta = "SELECT * FROM INFORMATION_SCHEMA.TABLES where TABLE_NAME = @tabla";
			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.String, "tabla", tabla));
			var result = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parameters);
			// One or more matching rows counts as existing.
			return result.Rows.Count > 0;
		}

		//[GestorFiltrosRapidos]
		private List<Parametro> crearParametrosGestorfiltrosrapidos(GestorFiltrosRapidos GestorFiltrosRapidos)
		{
			var parametros = new List<Parametro>();
			
			parametros.Add(new Parametro(DbType.Int32, "id", GestorFiltrosRapidos.id));
			parametros.Add(new Parametro(DbType.String, "claveFiltro", GestorFiltrosRapidos.claveFiltro));
			parametros.Add(new Parametro(DbType.String, "subClave", GestorFiltrosRapidos.subClave));
			parametros.Add(new Parametro(DbType.String, "nombre", GestorFiltrosRapidos.nombre));
			parametros.Add(new Parametro(DbType.String, "campo", GestorFiltrosRapidos.campo));
			parametros.Add(new Parametro(DbType.Int32, "orden", GestorFiltrosRapidos.orden));
			parametros.Add(new Parametro(DbType.String, "campovisualizacion", GestorFiltrosRapidos.campovisualizacion));
			parametros.Add(new Parametro(DbType.Int32, "etiquetasini", GestorFiltrosRapidos.etiquetasini));
			parametros.Add(new Parametro(DbType.Int32, "tipofiltro", GestorFiltrosRapidos.tipofiltro));
			parametros.Add(new Parametro(DbType.Boolean, "Visible", GestorFiltrosRapidos.Visible));
			parametros.Add(new Parametro(DbType.String, "consultaindependiente", GestorFiltrosRapidos.consultaindependiente));
			parametros.Add(new Parametro(DbType.Int32, "modofiltro", GestorFiltrosRapidos.modofiltro));
			
			return parametros;
		}

		/// <summary>
		/// Builds a GestorFiltrosRapidos from a row that must contain every column read below,
		/// consultacombo included, as the SELECT * queries provide. A DBNull id makes
		/// Convert.ToInt32 throw. The other columns become null, except where a default is set.
		/// </summary>
		public GestorFiltrosRapidos getGestorfiltrosrapidosFromDataRow(DataRow fila)
		{
			GestorFiltrosRapidos GestorFiltrosRapidos = new GestorFiltrosRapidos();
			
			GestorFiltrosRapidos.id = Convert.ToInt32(fila["id"]);
			GestorFiltrosRapidos.claveFiltro = FactoriaConexionSqlServer.getNullableString(fila["claveFiltro"]);
			GestorFiltrosRapidos.subClave = FactoriaConexionSqlServer.getNullableString(fila["subClave"]);
			GestorFiltrosRapidos.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
			GestorFiltrosRapidos.campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);
			GestorFiltrosRapidos.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
			GestorFiltrosRapidos.campovisualizacion = FactoriaConexionSqlServer.getNullableString(fila["campovisualizacion"]);
			// A null etiquetasini becomes 0, and a null Visible becomes false further down, so
			// these two fields never stay null.
			GestorFiltrosRapidos.etiquetasini = FactoriaConexionSqlServer.getNullableInt(fila["etiquetasini"]) ?? 0;
			GestorFiltrosRapidos.tipofiltro = FactoriaConexionSqlServer.getNullableInt(fila["tipofiltro"]);
			GestorFiltrosRapidos.Visible = FactoriaConexionSqlServer.getNullableBool(fila["Visible"]) ?? false;
			GestorFiltrosRapidos.consultaindependiente = FactoriaConexionSqlServer.getNullableString(fila["consultaindependiente"]);
			GestorFiltrosRapidos.modofiltro = FactoriaConexionSqlServer.getNullableInt(fila["modofiltro"]);
			GestorFiltrosRapidos.consultacombo = FactoriaConexionSqlServer.getNullableString(fila["consultacombo"]);
			
			
			return GestorFiltrosRapidos;
		}

		/// <summary>
		/// Inserts a filter row and returns its new identity, read back through the output
		/// parameter as in crearCacheIndicador. The id parameter from the helper is not used by
		/// this SQL.
		/// </summary>
		public int crearGestorfiltrosrapidos(string instancia,GestorFiltrosRapidos GestorFiltrosRapidos)
		{	
			string sql = @" INSERT INTO [GestorFiltrosRapidos] 
 (
      claveFiltro,
      nombre,
      campo,
      orden,
      campovisualizacion,
      etiquetasini,
      tipofiltro,
      Visible,
      consultaindependiente,
      modofiltro
  )
  VALUES
  (
      @claveFiltro,
      @nombre,
      @campo,
      @orden,
      @campovisualizacion,
      @etiquetasini,
      @tipofiltro,
      @Visible,
      @consultaindependiente,
      @modofiltro
  )
  SET @idRetorno = SCOPE_IDENTITY() ";
			
			SqlParameter pIdRetorno = new SqlParameter();
			pIdRetorno.DbType = DbType.Int32;
			pIdRetorno.ParameterName = "@idRetorno";
			pIdRetorno.Value = 0;
			pIdRetorno.Direction = ParameterDirection.Output;

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosGestorfiltrosrapidos(GestorFiltrosRapidos), pIdRetorno);
			return Convert.ToInt32(pIdRetorno.Value);
		}

		/// <summary>
		/// Updates the listed columns of the row whose id matches. The affected-row count from the
		/// write is stored but not checked.
		/// </summary>
		public void actualizarGestorfiltrosrapidos(string instancia, GestorFiltrosRapidos GestorFiltrosRapidos)
		{ 
			string sqlCons = @" UPDATE [GestorFiltrosRapidos] SET 
      claveFiltro = @claveFiltro,
      nombre = @nombre,
      campo = @campo,
      orden = @orden,
      campovisualizacion = @campovisualizacion,
      etiquetasini = @etiquetasini,
      tipofiltro = @tipofiltro,
      Visible = @Visible,
      consultaindependiente = @consultaindependiente,
      modofiltro = @modofiltro
  WHERE
      id = @id ";
  int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, crearParametrosGestorfiltrosrapidos(GestorFiltrosRapidos));
		}

		/// <summary>
		/// Deletes the single filter row with the given id.
		/// </summary>
		public void eliminarGestorfiltrosrapidos(string instancia, int id)
		{
			string sqlCons = @" DELETE [GestorFiltrosRapidos] 
 WHERE
      id = @id ";
			
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

  int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
		}

		/// <summary>
		/// Returns null when no row has this id. Otherwise the first row is mapped through
		/// getGestorfiltrosrapidosFromDataRow.
		/// </summary>
		public GestorFiltrosRapidos buscarGestorfiltrosrapidos (string instancia, int id)
		{
			string sqlCons = @" SELECT * FROM [GestorFiltrosRapidos] 
 WHERE
      id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable dtGestorFiltrosRapidos = FactoriaConexionSqlServer.ejecutarConsultaLectura( ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parametros);
			if (dtGestorFiltrosRapidos.Rows.Count > 0)
			{
				DataRow fila = dtGestorFiltrosRapidos.Rows[0];
				return getGestorfiltrosrapidosFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// With no sub-key, only the generic rows for the key are returned, meaning those whose
		/// subClave is null.
		/// </summary>
		public DataTable ObtenerGestorFiltrosRapidos(string instancia, string claveFiltro, string subClaveFiltro = null)
		{
			string sqlCons = @"SELECT * from [GestorFiltrosRapidos]
								WHERE claveFiltro = @claveFiltro AND subClave is null";

			List<Parametro> parameters = new List<Parametro>();
			parameters.Add(new Parametro(DbType.String, "claveFiltro", claveFiltro));

			// With a sub-key, its rows replace generic rows on the same campo. For example, if
			// generic rows cover campos A and B and the sub-key has a row for B, the result is
			// generic A plus the sub-key's B. Generic B is dropped by the NOT IN subquery.
			if (!string.IsNullOrEmpty(subClaveFiltro))
			{
				sqlCons = @"SELECT * from GestorFiltrosRapidos as gMain WHERE gMain.claveFiltro = @claveFiltro AND " +
						@" (gMain.subClave = @subClaveFiltro OR " +
						@" (gMain.subClave is null AND gMain.campo NOT IN (SELECT campo from GestorFiltrosRapidos WHERE subClave = @subClaveFiltro AND claveFiltro = @claveFiltro)))";
				parameters.Add(new Parametro(DbType.String, "subClaveFiltro", subClaveFiltro));
			}

			DataTable dtGestorFiltrosRapidos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCons, parameters);
			return dtGestorFiltrosRapidos;
		}

		#region GestorCuadroInformes
		/// <summary>
		/// Persistence of the report schedule through GenericDao, which builds the SQL from the
		/// entity type.
		/// </summary>
		public void CrearGestorcuadroinformes(string instancia, gestorcuadroinformes gestorcuadroinformes)
		{
			GenericDao.Crear<gestorcuadroinformes>(ObtenerConfiguracion.getConexionTablaComun(instancia), gestorcuadroinformes);
		}
		
		public void ActualizarGestorcuadroinformes(string instancia, gestorcuadroinformes gestorcuadroinformes)
		{
			GenericDao.Actualizar<gestorcuadroinformes>(ObtenerConfiguracion.getConexionTablaComun(instancia), gestorcuadroinformes);
		}

		public void EliminarGestorcuadroinformes(string instancia, int id)
		{
			GenericDao.Eliminar<gestorcuadroinformes>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
		}
		
		/// <summary>
		/// Filters on id with a single AND condition and returns the first matching entity from
		/// GenericDao.
		/// </summary>
		public gestorcuadroinformes BuscarGestorcuadroinformes(string instancia, int id)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
			return GenericDao.GetFirst<gestorcuadroinformes>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
		}
		
		/// <summary>
		/// Filters on the idCuadroMandos column, while the joined query below links reports to
		/// dashboards through idgestorCuadro.
		/// </summary>
		public DataTable ObtenerGestorcuadroinformes(string instancia, int idCuadroMandos)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("idCuadroMandos", TipoComparacion.EQ, idCuadroMandos, DbType.Int32);
			return GenericDao.GetDataTable<gestorcuadroinformes>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
		}

		/// <summary>
		/// Lists a company's dashboard reports with the dashboard name and a sender account. When
		/// the reports use cuencorreo, the account comes from its CuentaMail, and otherwise from
		/// the Operador value of the linked operator.
		/// </summary>
		public DataTable ObtenerInformesCuadroMandosUsuario(string instancia, int numEmpresa, int? icodope)
		{
			// The {0} slot adds the operator condition only when icodope has a value. For example,
			// icodope 5 gives "where icodope = @icodope and numEmpresa = @numEmpresa", and null
			// gives "where  numEmpresa = @numEmpresa".
			string query = string.Format(@"select GCI.id as idinforme, GCI.idgestorCuadro as idCuadroMandos,isnull(cc.CuentaMail,op.Operador) as CuentaMail,
								GCI.destinatarioCorreo, GCI.asunto, GC.nombre
								from gestorcuadro GC
								inner join gestorcuadroinformes GCI on GC.id = GCI.idgestorCuadro
								left join cuencorreo cc on GCI.icodopemail = cc.iCodOpe and GCI.ilineamail = cc.iLinea
								left join Operador op on GCI.idcodopeMenInt = op.codope
								where {0} numEmpresa = @numEmpresa", icodope.HasValue ? "icodope = @icodope and " : "");

			List<Parametro> parameters = new List<Parametro>();
			// The icodope parameter is added in both cases, so when it is null the SQL does not
			// reference it.
			parameters.Add(new Parametro(DbType.Int32, "icodope", icodope));
			parameters.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), query, parameters);
		}
		#endregion GestorCuadroInformes

		#region GestorCuadroInformesFechas
		/// <summary>
		/// Persistence of the schedule dates attached to a report, through GenericDao.
		/// </summary>
		public void CrearGestorcuadroinformesfechas(string instancia, gestorcuadroinformesfechas gestorcuadroinformesfechas)
		{
			GenericDao.Crear<gestorcuadroinformesfechas>(ObtenerConfiguracion.getConexionTablaComun(instancia), gestorcuadroinformesfechas);
		}
		
		public void ActualizarGestorcuadroinformesfechas(string instancia, gestorcuadroinformesfechas gestorcuadroinformesfechas)
		{
			GenericDao.Actualizar<gestorcuadroinformesfechas>(ObtenerConfiguracion.getConexionTablaComun(instancia), gestorcuadroinformesfechas);
		}

		public void EliminarGestorcuadroinformesfechas(string instancia, int id)
		{
			GenericDao.Eliminar<gestorcuadroinformesfechas>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
		}
		
		public gestorcuadroinformesfechas BuscarGestorcuadroinformesfechas(string instancia, int id)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
			return GenericDao.GetFirst<gestorcuadroinformesfechas>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
		}
		
		/// <summary>
		/// The id argument is the parent report id: the filter is on idGestorCuadroInformes and
		/// returns all of that report's schedule rows.
		/// </summary>
		public List<gestorcuadroinformesfechas> ObtenerListaGestorcuadroinformesfechas(string instancia, int id)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("idGestorCuadroInformes", TipoComparacion.EQ, id, DbType.Int32);
			return GenericDao.GetList<gestorcuadroinformesfechas>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
		}

		/// <summary>
		/// Collects the schedules due today or tomorrow for one company. Each joined row is mapped
		/// through IntervalosEnvio.FromDataRow.
		/// </summary>
		public List<IntervalosEnvio> ObtenerDatosEnvioSemana(string instancia, int numEmpresa, DateTime hora)
		{
			// The day of week wraps with % 7, so a Saturday (6) gives days 6 and 0. The days of
			// the month come from AddDays(1), so 31 January gives 31 and 1.
			List<int> dias = new List<int>() { (int)hora.DayOfWeek, ((int)hora.DayOfWeek + 1) % 7 };
			List<int> diasMes = new List<int>() { hora.Day, hora.AddDays(1).Day };

			// The day numbers are ints written straight into the IN lists, and the periodicity
			// values are bound as Int16. COALESCE returns diames in the diaSemana column whenever
			// the month day is set. Weekly rows need diaSemana above -1.
			string consulta = string.Format(@"select GCF.hora, COALESCE(GCF.diames,GCF.diaSemana) as diaSemana,GCI.id as IdInforme, GCF.id as IdPeriodicidad,GCI.icodopeMail, GCI.ilineaMail,GCI.asunto,
GCI.esAdjunto, GCI.destinatarioCorreo,GCI.idgestorcuadro,GCI.tipoDocumento, GETDATE() as fechaConsulta, GCI.tipoEnvio, GCI.numEmpresa, GCF.periodicidad, GCI.medioEnvio, GCI.idcodopeMenInt
from gestorcuadroinformes GCI
inner join gestorcuadroinformesfechas GCF on GCI.id = GCF.idGestorCuadroInformes
where ((GCF.diaSemana > -1 and GCF.diaSemana in ({0}) and GCF.periodicidad = @periodicidadSemanal)
or (GCF.diames is not null and GCF.diames in ({1}) and GCF.periodicidad = @periodicidadMensual))
and GCI.numEmpresa = @numEmpresa", string.Join(",", dias), String.Join(",", diasMes));


			var parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
			parametros.Add(new Parametro(DbType.Int16, "periodicidadSemanal", (short)TipoPeriodicidad.semanal));
			parametros.Add(new Parametro(DbType.Int16, "periodicidadMensual", (short)TipoPeriodicidad.mensual));

			DataTable dtInformes = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

			return dtInformes.Rows.Cast<DataRow>().Select(fila => IntervalosEnvio.FromDataRow(fila)).ToList();
		}
		#endregion GestorCuadroInformesFechas	
		
		#region GestorCuadroInformesEnvios
		/// <summary>
		/// Persistence of report send records through GenericDao.
		/// </summary>
		public void CrearGestorcuadroinformesenvios(string instancia, gestorcuadroinformesEnvios gestorcuadroinformesEnvios)
		{
			GenericDao.Crear<gestorcuadroinformesEnvios>(ObtenerConfiguracion.getConexionTablaComun(instancia), gestorcuadroinformesEnvios);
		}
		
		public void ActualizarGestorcuadroinformesenvios(string instancia, gestorcuadroinformesEnvios gestorcuadroinformesEnvios)
		{
			GenericDao.Actualizar<gestorcuadroinformesEnvios>(ObtenerConfiguracion.getConexionTablaComun(instancia), gestorcuadroinformesEnvios);
		}

		public void EliminarGestorcuadroinformesenvios(string instancia, int id)
		{
			GenericDao.Eliminar<gestorcuadroinformesEnvios>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
		}
		
		public gestorcuadroinformesEnvios BuscarGestorcuadroinformesenvios(string instancia, int id)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
			return GenericDao.GetFirst<gestorcuadroinformesEnvios>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
		}

		/// <summary>
		/// Returns the sends of one report whose scheduled date is equal to fecha, time component
		/// included. Both conditions are joined with AND.
		/// </summary>
		public List<gestorcuadroinformesEnvios> BuscarEnviosFecha(string instancia, int idInforme, DateTime fecha)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("fechaEnvioProgramado", TipoComparacion.EQ, fecha, DbType.DateTime);
			filtro.Add("idInforme", TipoComparacion.EQ, idInforme, DbType.Int32);
			return GenericDao.GetList<gestorcuadroinformesEnvios>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
		}
		#endregion GestorCuadroInformesEnvios
	}
}
