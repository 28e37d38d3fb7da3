/*
 * Reads and writes rows for four SQL Server tables: plantillasmailagenda, segtrab, actuoperadores
 * and recordatorio. Each public method gets a connection string from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), builds SQL text and a list of
 * Parametro, and passes both to FactoriaConexionSqlServer. Queries come back as DataTable, and
 * writes return nothing. The class holds no fields, so no call depends on an earlier one. Inserts
 * into actuoperadores and recordatorio add a SqlParameter output to read back SCOPE_IDENTITY().
 * Optional filters are appended as extra AND clauses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.Entidades;
using TipoUsu = Modelo.Entidades.actuoperadores.TipoUsu;
namespace Modelo.DAOs.RecordatoriosDao
{
public class RecordatoriosDaoSqlServer
{

	#region plantillasmailagenda

	private List<Parametro> crearParametrosPlantilla(plantillasmailagenda plantilla)
	{
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32,  "id",  plantilla.id));
		parametros.Add(new Parametro(DbType.String, "nombre", plantilla.nombre));
		parametros.Add(new Parametro(DbType.String, "texto", plantilla.texto));
		parametros.Add(new Parametro(DbType.String, "asunto", plantilla.asunto));
		return parametros;
	}


	/// <summary>
	/// Has no WHERE clause and no parameters, so it returns every template row in the company
	/// database, in whatever order the server yields.
	/// </summary>
	public DataTable obtenerPlantillasAgenda(string instancia, int numEmpresa)
	{
		string consultaSql = "select id, nombre, texto, asunto from plantillasmailagenda ";
		
		return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, null);
	}

	/// <summary>
	/// Filters on id alone and returns a DataTable rather than an entity. The caller gets zero rows
	/// or the matching rows and must check Rows.Count itself.
	/// </summary>
	public DataTable buscarPlantillasAgenda(string instancia, int numEmpresa, int id)
	{
		string consultaSql = "select id, nombre, texto, asunto from plantillasmailagenda where id = @id";

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "id", id));

		return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}

	


	public void crearPlantillasAgenda(string instancia, int numEmpresa, plantillasmailagenda plantilla)
	{
		// Nothing is returned, so a caller that needs the new template's id has to query for it
		// again.
		string consultaSql = "insert into plantillasmailagenda (nombre, texto, asunto) values (@nombre, @texto, @asunto) ";
		
		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql, crearParametrosPlantilla(plantilla));
	}

	/// <summary>
	/// Every column is overwritten from the entity, so empty or null fields in plantilla replace
	/// the stored values. An id that matches no row changes nothing and raises no error from this
	/// code.
	/// </summary>
	public void actualizarPlantillasAgenda(string instancia, int numEmpresa, plantillasmailagenda plantilla)
	{
		string consultaSql = "update plantillasmailagenda set nombre = @nombre, texto = @texto, asunto = @asunto where id = @id";

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql,crearParametrosPlantilla(plantilla));

	}

	/// <summary>
	/// Deletes by id with no existence check; a missing id simply affects no rows.
	/// </summary>
	public void borrarPlantillasAgenda(string instancia, int numEmpresa, int id)
	{
		string consultaSql = "delete from plantillasmailagenda where id = @id";
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "id", id));
		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
	}

	#endregion


	#region Recordatorios Usuario



	private List<Parametro> crearParametrosRecordatorioUsuario(segtrab recordatorio)
	{
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32,  "id",  recordatorio.id));
		parametros.Add(new Parametro(DbType.Int32, "iorigen", recordatorio.iorigen));
		parametros.Add(new Parametro(DbType.Int32,    "icodigo",  recordatorio.icodigo));
		parametros.Add(new Parametro(DbType.Int32,    "iyear",  recordatorio.iyear));
		parametros.Add(new Parametro(DbType.Int32,    "linea",  recordatorio.linea));
		parametros.Add(new Parametro(DbType.DateTime, "dfechaact", recordatorio.dfechaact));
		parametros.Add(new Parametro(DbType.Int32,    "icodtrab",  recordatorio.icodtrab));
		parametros.Add(new Parametro(DbType.Int32,    "itipo",  recordatorio.itipo));
		parametros.Add(new Parametro(DbType.Int32, "idRecordatorio", recordatorio.idRecordatorio));
		return parametros;
	}

	/// <summary>
	/// Inserts one segtrab row from the entity. The new id is not read back, unlike the
	/// actuoperadores and recordatorio inserts.
	/// </summary>
	public void crearRecordatorioUsuario(string instancia, int numEmpresa, segtrab recordatorio)
	{
		string consultaSql = @"insert into segtrab (iorigen, icodigo, iyear, linea, dfechaact, icodtrab, itipo, idRecordatorio) 
                                values (@iorigen, @icodigo, @iyear, @linea, @dfechaact, @icodtrab, @itipo, @idRecordatorio) ";

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,crearParametrosRecordatorioUsuario(recordatorio));
	}


	/// <summary>
	/// Matches on icodigo, linea and the exact dfechaact value, with the iyear and itipo filters
	/// optional. The inner join keeps only segtrab rows whose icodtrab has a clientes row with
	/// tipobd equal to 1, so rows without such a client are not returned.
	/// </summary>
	public DataTable obtenerRecordatorioUsuario(string instancia, int numEmpresa, int codigo, int? iyear, int linea, DateTime dfechaact, List<TipoUsu> tipos)
	{
		string consultaSql = @"select segtrab.id, segtrab.iorigen, segtrab.icodigo, segtrab.iyear, segtrab.linea, segtrab.dfechaact, 
                                segtrab.icodtrab, segtrab.itipo, clientes.codsubusu, segtrab.idRecordatorio
                                from segtrab 
                                inner join clientes on segtrab.icodtrab = clientes.icodcli and clientes.tipobd = 1
                                where icodigo = @icodigo and linea = @linea and dfechaact = @dfechaact ";
		// A null or empty tipos list adds no type filter, so all types match. Enum members are
		// cast to their integer values and written straight into the SQL. For example, members
		// valued 2 and 5 yield " AND (segtrab.itipo IN (2,5))".
		if (tipos != null && tipos.Count > 0)
		{
			consultaSql += " AND (segtrab.itipo IN (" + String.Join(",", tipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "icodigo", codigo));
		parametros.Add(new Parametro(DbType.Int32, "linea", linea));
		parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
        // The @iyear placeholder and its parameter are added together, so the SQL text and the
        // parameter list always agree. A null iyear leaves the year unfiltered.
        if (iyear != null)
        {
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            consultaSql += " and iyear = @iyear";
        }

        return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}
	/// <summary>
	/// Same column list and client join as the lookup by code and line, but keyed only on
	/// idRecordatorio, with the same optional itipo filter.
	/// </summary>
	public DataTable ObtenerRecordatorioUsuarioPorIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> tipos)
	{
		string consultaSql = @"select segtrab.id, segtrab.iorigen, segtrab.icodigo, segtrab.iyear, segtrab.linea, segtrab.dfechaact, 
                                segtrab.icodtrab, segtrab.itipo, clientes.codsubusu, segtrab.idRecordatorio
                                from segtrab 
                                inner join clientes on segtrab.icodtrab = clientes.icodcli and clientes.tipobd = 1
                                where idRecordatorio = @idRecordatorio ";
		if (tipos != null && tipos.Count > 0)
		{
			consultaSql += " AND (segtrab.itipo IN (" + String.Join(",", tipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idRecordatorio", idRecordatorio));
	

		return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}

	/// <summary>
	/// Uses the same filters as obtenerRecordatorioUsuario but without the clientes join. It can
	/// therefore delete rows that the read method would not return.
	/// </summary>
	public void borrarRecordatorioUsuario(string instancia, int numEmpresa, int codigo, int? iyear, int linea, DateTime dfechaact, List<TipoUsu> tipos)
	{
		string consultaSql = @"delete from segtrab  
                                where icodigo = @icodigo and linea = @linea and dfechaact = @dfechaact ";
		// Null or empty tipos removes rows of every type for the matched code, line and date.
		if (tipos != null && tipos.Count > 0)
		{
			consultaSql += " AND (itipo IN (" + String.Join(",", tipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "icodigo", codigo));
		parametros.Add(new Parametro(DbType.Int32, "linea", linea));
		parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
        // When iyear is null, rows of all years that share icodigo, linea and dfechaact are
        // deleted.
        if (iyear != null)
        {
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            consultaSql += " and iyear = @iyear";
        }

        FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
	}
	/// <summary>
	/// tipos defaults to null, so a call without it deletes every segtrab row tied to the given
	/// idRecordatorio.
	/// </summary>
	public void borrarRecordatorioUsuarioConIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> tipos = null)
	{
		string consultaSql = @"delete from segtrab  
                                where idRecordatorio = @idRecordatorio ";
		if (tipos != null && tipos.Count > 0)
		{
			consultaSql += " AND (itipo IN (" + String.Join(",", tipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idRecordatorio", idRecordatorio));
		
		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
	}
	#endregion


	#region actuoperadores

	/// <summary>
	/// Shared by the insert and the update. The insert ignores the id entry, and the update uses it
	/// in its WHERE clause.
	/// </summary>
	private List<Parametro> crearParametrosActuoperadores(actuoperadores actuoperadores)
	{
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32,  "id",  actuoperadores.id));
		parametros.Add(new Parametro(DbType.Int32,  "codactu",  actuoperadores.codactu));
		parametros.Add(new Parametro(DbType.Int32,  "codoperador",  actuoperadores.codoperador));
		parametros.Add(new Parametro(DbType.Int32,  "itipo",  actuoperadores.itipo));
		parametros.Add(new Parametro(DbType.Int32, "idRecordatorio", actuoperadores.idRecordatorio));
		return parametros;
	}


	public int crearActuoperadores(string instancia, int numEmpresa, actuoperadores actuoperadores)
	{
		string consultaSql = @" INSERT INTO [actuoperadores]  (
      codactu,
      codoperador,
      itipo,
      idRecordatorio
  )
  VALUES
  (
      @codactu,
      @codoperador,
      @itipo,
      @idRecordatorio
  )
  SET @idRetorno = SCOPE_IDENTITY() ";

        
		// Built as a SqlParameter rather than a Parametro because it needs
		// ParameterDirection.Output. The name includes the @ prefix, which matches the placeholder
		// in the SQL text.
		SqlParameter parametroRetorno = new SqlParameter();
		parametroRetorno.DbType = DbType.Int32;
		parametroRetorno.ParameterName = "@idRetorno";
		parametroRetorno.Value = 0;
		parametroRetorno.Direction = ParameterDirection.Output;

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,crearParametrosActuoperadores(actuoperadores), parametroRetorno);
		// Reads the output value after the write call returns. If nothing was written into it, the
		// initial Value of 0 is what comes back.
		return Convert.ToInt32(parametroRetorno.Value);
	}
	/// <summary>
	/// Overwrites all four data columns for the row whose id matches. Null nullable fields in the
	/// entity become the values stored.
	/// </summary>
	public void actualizarActuoperadores(string instancia, int numEmpresa, actuoperadores actuoperadores)
	{
		string consultaSql = @" UPDATE [actuoperadores] SET  
      codactu = @codactu,
      codoperador = @codoperador,
      itipo = @itipo,
      idRecordatorio = @idRecordatorio
  WHERE 
      id = @id ";
FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,crearParametrosActuoperadores(actuoperadores));

	}

	/// <summary>
	/// Deletes one row by id; an unknown id affects nothing.
	/// </summary>
	public void eliminarActuoperadores(string instancia, int numEmpresa, int id)
	{
		string consultaSql = @" DELETE [actuoperadores]  WHERE      id = @id ";
List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "id", id));

FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);

	}


	/// <summary>
	/// Maps one row to an entity. id goes through Convert.ToInt32, so that column must be non-null.
	/// The other columns go through getNullableInt, which lets them be absent values.
	/// </summary>
	internal actuoperadores getActuoperadoresFromDataRow(DataRow fila)
	{
	
		actuoperadores actuoperadores = new actuoperadores();
		actuoperadores.id = Convert.ToInt32(fila["id"]);
        actuoperadores.codactu = FactoriaConexionSqlServer.getNullableInt(fila["codactu"]);
        actuoperadores.codoperador = FactoriaConexionSqlServer.getNullableInt(fila["codoperador"]);
        // The stored integer is cast straight to TipoUsu?. A number that matches no defined enum
        // member still converts, and no check is made.
        actuoperadores.itipo = (TipoUsu?)FactoriaConexionSqlServer.getNullableInt(fila["itipo"]);
        actuoperadores.idRecordatorio = FactoriaConexionSqlServer.getNullableInt(fila["idRecordatorio"]);

        // Only the join queries, such as obtenerRecordatorioUsuarioActuaci, select CodSubUsu.
        // buscarActuoperadores uses SELECT * on the bare table, so in that path CodSubUsu stays
        // unset. DataColumnCollection.Contains ignores case.
        if (fila.Table.Columns.Contains("CodSubUsu"))
			actuoperadores.CodSubUsu = FactoriaConexionSqlServer.getNullableInt(fila["CodSubUsu"]);

		return actuoperadores;

	}

	/// <summary>
	/// Returns the first row mapped to an entity, or null when nothing matches. Callers must handle
	/// null.
	/// </summary>
	public actuoperadores buscarActuoperadores(string instancia, int numEmpresa, int id)
	{
		string consultaSql = @" SELECT * FROM [actuoperadores]  WHERE      id = @id ";

List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "id", id));

DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
		if(dt.Rows.Count>0){
			DataRow dr = dt.Rows[0];
			return getActuoperadoresFromDataRow(dr);
		}
		else
			return null;
	}


	/// <summary>
	/// The LEFT JOIN keeps actuoperadores rows whose codoperador has no clientes match, and
	/// CodSubUsu is then DBNull. The optional itipo filter works like the one in the segtrab
	/// queries.
	/// </summary>
	public DataTable obtenerRecordatorioUsuarioActuaci(string instancia, int numEmpresa, int codigoactuaci, List<TipoUsu> itipos)
	{
		string consultaSql = @"select AO.*,C.CodSubUsu from actuoperadores AO
								LEFT JOIN clientes C ON AO.codoperador = C.icodcli
                                where AO.codactu = @codigoactuaci ";
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "codigoactuaci", codigoactuaci));
		if (itipos != null && itipos.Count > 0)
		{
			consultaSql += " AND (AO.itipo IN (" + String.Join(",", itipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}
	/// <summary>
	/// Same query as obtenerRecordatorioUsuarioActuaci, keyed on idRecordatorio instead of codactu.
	/// </summary>
	public DataTable ObtenerRecordatorioUsuarioActuaciidRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> itipos)
	{
		string consultaSql = @"select AO.*,C.CodSubUsu from actuoperadores AO
								LEFT JOIN clientes C ON AO.codoperador = C.icodcli
                                where AO.idRecordatorio = @idRecordatorio ";
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idRecordatorio", idRecordatorio));
		if (itipos != null && itipos.Count > 0)
		{
			consultaSql += " AND (AO.itipo IN (" + String.Join(",", itipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}
		return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}

	/// <summary>
	/// With null or empty tipos, every actuoperadores row for the given codactu is deleted.
	/// </summary>
	public void borrarRecordatoriosUsuarioActuaci(string instancia, int numEmpresa, int codigoactuaci, List<TipoUsu> tipos)
	{
		string consultaSql = @"DELETE actuoperadores 
                                where codactu = @codigoactuaci ";
		if (tipos != null && tipos.Count > 0)
		{
			consultaSql += " AND (itipo IN (" + String.Join(",", tipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "codigoactuaci", codigoactuaci));

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
	}
	/// <summary>
	/// tipos defaults to null, so a call without it deletes every actuoperadores row linked to that
	/// idRecordatorio.
	/// </summary>
	public void BorrarRecordatoriosUsuarioActuaciConIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> tipos = null)
	{
		string consultaSql = @"DELETE actuoperadores 
                                where idRecordatorio = @idRecordatorio ";
		if (tipos != null && tipos.Count > 0)
		{
			consultaSql += " AND (itipo IN (" + String.Join(",", tipos.Select(x => ((int)x).ToString()).ToArray()) + "))";
		}

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idRecordatorio", idRecordatorio));
		
		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
	}


	#endregion



	#region Recordatorios

	public int CrearRecordatorios(string instancia, int numEmpresa, Recordatorio recordatorio)
	{
		string consultaSql = @" INSERT INTO [recordatorio] 
 				( 
 				idActuacion , 
				origen , 
				tipoDestinatario , 
				tipoRecordatorio , 
				plantilla , 
				idplantilla , 
				plazoEnvio , 
				estado  
				)
 			VALUES 
  				(
				@idActuacion , 
				@origen , 
				@tipoDestinatario , 
				@tipoRecordatorio , 
				@plantilla , 
				@idplantilla , 
				@plazoEnvio , 
				@estado  
			)
 				 SET @idRetorno = SCOPE_IDENTITY() ";

		// The extra parameter receives SCOPE_IDENTITY() from the same batch. It starts at 0, which
		// is what remains if nothing is assigned.
		SqlParameter parametroRetorno = new SqlParameter();
		parametroRetorno.DbType = DbType.Int32;
		parametroRetorno.ParameterName = "@idRetorno";
		parametroRetorno.Value = 0;
		parametroRetorno.Direction = ParameterDirection.Output;

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
			consultaSql, recordatorio.CrearParametros(), parametroRetorno);
		// The entity gets its new id here, so the same object can be passed to
		// ActualizarRecordatorios afterwards. That update matches on @id, which CrearParametros
		// must supply.
		recordatorio.id = Convert.ToInt32(parametroRetorno.Value);

		return Convert.ToInt32(parametroRetorno.Value);



	}

	/// <summary>
	/// Overwrites every listed column, including estado, from the entity for the row whose id
	/// matches.
	/// </summary>
	public void ActualizarRecordatorios(string instancia, int numEmpresa, Recordatorio recordatorio)
	{
		string consultaSql = @" UPDATE [recordatorio] SET  
 				idActuacion = @idActuacion ,
				origen = @origen ,
				tipoDestinatario = @tipoDestinatario ,
				tipoRecordatorio = @tipoRecordatorio ,
				plantilla = @plantilla ,
				idplantilla = @idplantilla ,
				plazoEnvio = @plazoEnvio ,
				estado = @estado 
			WHERE 
				id = @id  ";
		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
			consultaSql, recordatorio.CrearParametros());

	}

	public void EliminarRecordatorios(string instancia, int numEmpresa, int id, bool soloNoEnviados)
	{
		string consultaSql = @" DELETE [recordatorio]  WHERE      id = @id ";
		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "id", id));
		if (soloNoEnviados)
		{
			consultaSql += " and estado = @estado ";
			parametros.Add(new Parametro(DbType.Int16, "estado", (short)0));
		}

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);

	}

	/// <summary>
	/// Returns the first matching row through Recordatorio.FromDataRow, or null when the id is not
	/// found.
	/// </summary>
	public Recordatorio BuscarRecordatorios(string instancia, int numEmpresa, int id)
	{
		string consultaSql = @" SELECT * FROM [recordatorio]  WHERE      id = @id ";

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "id", id));

		DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
		if (dt.Rows.Count > 0)
		{
			DataRow dr = dt.Rows[0];
			return Recordatorio.FromDataRow(dr);
		}
		else
			return null;
	}

	/// <summary>
	/// Both idActuacion and origen must match. The same idActuacion under a different origen gives
	/// a separate set of rows.
	/// </summary>
	public DataTable BuscarRecordatoriosDeActuacion(string instancia, int numEmpresa, int idActuacion, short origen)
	{
		string consultaSql = @" SELECT * FROM [recordatorio] 
			 WHERE 
			     idActuacion = @idActuacion
				 and
			     origen = @origen ";

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idActuacion", idActuacion));
		parametros.Add(new Parametro(DbType.Int16, "origen", origen));

		return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}

	/// <summary>
	/// Copies in a single INSERT…SELECT on the server. Every recordatorio row for the source
	/// actuacion and origen is duplicated under idActuacionDestino with estado reset to 0, and each
	/// copy gets its own new id. If no rows match, nothing is inserted. The new ids are not
	/// returned.
	/// </summary>
	public void CopiarRecordatorios(string instancia, int numEmpresa, OrigenRecordatorio origen, int idActuacionOrigen, int idActuacionDestino)
	{
		string consultaSql = @"INSERT INTO recordatorio
				(idActuacion, origen, tipoDestinatario, tipoRecordatorio, plantilla, idplantilla, plazoEnvio, estado)
				SELECT @idActuDestino, origen, tipoDestinatario, tipoRecordatorio, plantilla, idplantilla, plazoEnvio, 0
				FROM recordatorio
				WHERE idActuacion = @idActuOrigen and origen = @origen";

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idActuDestino", idActuacionDestino));
		parametros.Add(new Parametro(DbType.Int32, "idActuOrigen", idActuacionOrigen));
		parametros.Add(new Parametro(DbType.Int16, "origen", origen));

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}

	public void EliminarRecordatoriosActuacion(string instancia, int numEmpresa, int idActuacion, short origen, short? tipoDestinatario = null,
		short? tipoRecordatorio = null, int? plazoEnvio = null, bool soloNoEnviados = false)
	{
		string consultaSql = @" DELETE [recordatorio]
				WHERE
				 idActuacion = @idActuacion
				 and
				 origen = @origen ";

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idActuacion", idActuacion));
		parametros.Add(new Parametro(DbType.Int16, "origen", origen));

		// A null optional argument adds neither its clause nor its parameter, which keeps the
		// placeholders and parameters in step.
		if (tipoDestinatario != null)
		{
			consultaSql += " and tipoDestinatario = @tipoDestinatario ";
			parametros.Add(new Parametro(DbType.Int16, "tipoDestinatario", tipoDestinatario));
		}
		if (tipoRecordatorio != null)
		{
			consultaSql += " and tipoRecordatorio = @tipoRecordatorio ";
			parametros.Add(new Parametro(DbType.Int16, "tipoRecordatorio", tipoRecordatorio));
		}
		if (plazoEnvio != null)
		{
			consultaSql += " and plazoEnvio = @plazoEnvio ";
			parametros.Add(new Parametro(DbType.Int32, "plazoEnvio", plazoEnvio));
		}
		if (soloNoEnviados)
		{
			consultaSql += " and estado = @estado ";
			parametros.Add(new Parametro(DbType.Int16, "estado", (short)0));
		}

		FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
	}

	/// <summary>
	/// Checks for a duplicate on five columns. idActuacion comes from the argument, not from the
	/// entity, while origen, tipoDestinatario, tipoRecordatorio and plazoEnvio come from
	/// recordatorio. The entity's own id and estado are not compared.
	/// </summary>
	public bool ExisteRecordatorio(string instancia, int numEmpresa, int idActuacion, Recordatorio recordatorio)
	{
		string consultaSql = @" SELECT * FROM [recordatorio]
				WHERE
				 idActuacion = @idActuacion
				 and
				 origen = @origen 
				and tipoDestinatario = @tipoDestinatario 
				and tipoRecordatorio = @tipoRecordatorio 
				and plazoenvio = @plazoenvio";

		List<Parametro> parametros = new List<Parametro>();
		parametros.Add(new Parametro(DbType.Int32, "idActuacion", idActuacion));
		parametros.Add(new Parametro(DbType.Int16, "origen", recordatorio.Origen));
		parametros.Add(new Parametro(DbType.Int16, "tipoDestinatario", (short)recordatorio.TipoDestinatario));
		parametros.Add(new Parametro(DbType.Int16, "tipoRecordatorio", (short)recordatorio.TipoRecordatorio));
		parametros.Add(new Parametro(DbType.Int32, "plazoenvio", recordatorio.PlazoEnvio));

		DataTable dt= FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consultaSql,parametros);
		// True as soon as at least one row matches. SELECT * brings back the full rows even though
		// only the count is used.
		return dt.Rows.Count > 0;
	}

	#endregion



}


}
