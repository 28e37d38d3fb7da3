/*
 * Reads and writes the SQL Server rows that link opportunities to each other, to clients and to
 * invoices, along with the per-series counter tables and single-row lookups of oporcli and
 * oporcuentasdcto. Each public method resolves its connection from instancia and numEmpresa
 * through ObtenerConfiguracion.getConexionEmpresa, so the same call can target a different company
 * database. Plain entity writes go through GenericDao, while joins and counters build SQL text
 * with named Parametro values and run it through FactoriaConexionSqlServer. Opportunity listings
 * start from ConsultaOportunidades, append a type filter and an ORDER BY, and then pass the text
 * through ServicioPerso.IncluirConsultaPerso before running it.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Modelo.DAOs.OportunidadesDao
{
	public partial class OportunidadesDaoSqlServer
	{
		/// <summary>
		/// Maps one result row to an oporcuentasdcto. The id, icodcli, linea, lineadcto and both
		/// dates go through Convert, which throws on a DBNull value, so those columns must never be
		/// NULL. The remaining columns go through the FactoriaConexionSqlServer nullable helpers.
		/// </summary>
		private oporcuentasdcto getOporcuentasdctoFromDataRow(DataRow fila)
		{
			oporcuentasdcto cli = new oporcuentasdcto();
			cli.id = Convert.ToInt32(fila["id"]);
			cli.icodcli = Convert.ToInt32(fila["icodcli"]);
			cli.fechaoportunidad = Convert.ToDateTime(fila["fechaoportunidad"]);
			cli.linea = Convert.ToInt32(fila["linea"]);
			cli.fechadcto = Convert.ToDateTime(fila["fechadcto"]);
			cli.lineadcto = Convert.ToInt32(fila["lineadcto"]);
			cli.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
			cli.nombrecarta = FactoriaConexionSqlServer.getNullableString(fila["nombrecarta"]);
			cli.fechaftp = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
			cli.subidoftp = FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
			cli.enviar = FactoriaConexionSqlServer.getNullableShort(fila["enviar"]);
			cli.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
			cli.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);
			return cli;
		}

		/// <summary>
		/// Looks the row up by id and maps only the first row returned; it returns null when the id
		/// does not exist.
		/// </summary>
		public oporcuentasdcto buscarOporcuentasdcto(string instancia, int numEmpresa, int id)
		{
			string sql = @" SELECT * FROM [oporcuentasdcto]  WHERE      id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				return getOporcuentasdctoFromDataRow(fila);
			}

			return null;
		}
		#region oporcliRelOporcli

		public void CrearOporclireloporcli(string instancia, int numEmpresa, oporcliRelOporcli oporcliRelOporcli)
		{
			GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), oporcliRelOporcli, false);
		}

		public void ActualizarOporclireloporcli(string instancia, int numEmpresa, oporcliRelOporcli oporcliRelOporcli)
		{
			GenericDao.Actualizar(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), oporcliRelOporcli);
		}

		public void EliminarOporclireloporcli(string instancia, int numEmpresa, int id)
		{
			GenericDao.Eliminar<oporcliRelOporcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
		}

		/// <summary>
		/// Builds a single AND filter on id and returns whatever GenericDao.GetFirst yields for it.
		/// </summary>
		public oporcliRelOporcli BuscarOporclireloporcli(string instancia, int numEmpresa, int id)
		{
			var filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);

			return GenericDao.GetFirst<oporcliRelOporcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}
		#endregion

		#region Relacion entre oportunidades
		public DataTable ObtenerOportunidadesRelacionados(string instancia, int numEmpresa, int idOportunidad, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad)
		{
			string sql = ConsultaOportunidades +
						@" left join oporcliRelOporcli or1 on (or1.idOporcliPrincipal = oporcli.icodopor OR or1.idOporcliRelacionado = oporcli.icodopor)
						where (or1.idOporcliPrincipal = @idOportunidad or or1.idOporcliRelacionado = @idOportunidad)
						and oporcli.icodopor <> @idOportunidad ";

			// The type filter and ORDER BY are appended after the WHERE, so they must begin with
			// AND and ORDER BY respectively to keep the SQL valid.
			sql += GetFiltroTipoOportunidad(tipoOportunidad);

			sql += GetOrderByOportunidades("dfecha", tipoOrden);

			sql = ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 4);

			List<Parametro> parametros = new List<Parametro>()
											{
												new Parametro(DbType.Int32, "idOportunidad", idOportunidad)
											};

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}


		/// <summary>
		/// Removes the link in both stored orientations, so the argument order does not matter: (9,
		/// 5) also deletes a row stored as principal 5, related 9.
		/// </summary>
		public void EliminarRelacionEntreOportunidades(string instancia, int numEmpresa, int idOpor1, int idOpor2)
		{
			string sql = @"delete from oporcliRelOporcli
							 where (idOporcliPrincipal = @idOportunidad1 and idOporcliRelacionado = @idOportunidad2) 
							 or (idOporcliPrincipal = @idOportunidad2 and idOporcliRelacionado = @idOportunidad1)";

			List<Parametro> parametros = new List<Parametro>()
											{
												new Parametro(DbType.Int32, "idOportunidad1", idOpor1),
												new Parametro(DbType.Int32, "idOportunidad2", idOpor2)
											};

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Deletes every link in which the opportunity takes part, whether as principal or as
		/// related.
		/// </summary>
		public void EliminarRelacionesOportunidad(string instancia, int numEmpresa, int idOportunidad)
		{
			string sql = @"delete from oporcliRelOporcli
							 where idOporcliPrincipal = @idOportunidad  or idOporcliRelacionado = @idOportunidad";

			List<Parametro> parametros = new List<Parametro>()
											{
												new Parametro(DbType.Int32, "idOportunidad", idOportunidad)
											};

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Checks both orientations, like the delete above. It returns true when at least one row
		/// matches, so duplicate rows in either direction still give true.
		/// </summary>
		public bool ExisteRelacionOportunidad(string instancia, int numEmpresa, int idOportunidad1, int idOportunidad2)
		{
			string sql = @"select id from oporcliRelOporcli
							 where (idOporcliPrincipal = @idOportunidad1 and idOporcliRelacionado = @idOportunidad2) 
							 or (idOporcliPrincipal = @idOportunidad2 and idOporcliRelacionado = @idOportunidad1)";

			List<Parametro> parametros = new List<Parametro>()
											{
												new Parametro(DbType.Int32, "idOportunidad1", idOportunidad1),
												new Parametro(DbType.Int32, "idOportunidad2", idOportunidad2)
											};

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros).Rows.Count > 0;
		}


		#endregion

		#region Relacion entre clientes y oportunidades

		#region Crear
		/// <summary>
		/// Links a client to an opportunity and returns the link id. With chkDuplicados set, an
		/// existing (icodopor, icodcli) pair is only logged as a warning and its id is returned, so
		/// no row is written. With chkDuplicados false, a new row is always inserted, even when the
		/// pair already exists.
		/// </summary>
		public int anhadirClienteAOportunidad(string instancia, int numEmpresa, int icodopor, int icodcli, bool chkDuplicados = true)
		{
			oporRelcli nuevaRelacion = null;

			if (chkDuplicados)
			{
				nuevaRelacion = buscarOporrelcli(instancia, numEmpresa, icodopor, icodcli);

				// Si ya existe la relación, evita insertar duplicados
				if (nuevaRelacion != null)
				{
					LogManager.RecordWarning(string.Format("La relación de la oportunidad de codigo {0} con el cliente {1} ya existe", icodopor, icodcli));
					return nuevaRelacion.id;
				}
			}

			nuevaRelacion = new oporRelcli();

			nuevaRelacion.icodcli = icodcli;
			nuevaRelacion.icodopor = icodopor;

			GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), nuevaRelacion, false);
			// The returned id is whatever the object holds after GenericDao.Crear has run.
			return nuevaRelacion.id;
		}

		public void crearOporrelcli(string instancia, int numEmpresa, oporRelcli oporRelcli)
		{
			GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), oporRelcli, false);
		}
		#endregion

		#region Actualizar
		public void actualizarOporrelcli(string instancia, int numEmpresa, oporRelcli oporRelcli)
		{
			GenericDao.Actualizar(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), oporRelcli);
		}
		#endregion

		#region Eliminar
		public void eliminarOporrelcli(string instancia, int numEmpresa, int id)
		{
			GenericDao.Eliminar<oporRelcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
		}

		/// <summary>
		/// Deletes every oporRelcli row that matches both icodcli and icodopor, not just the first
		/// one.
		/// </summary>
		public void eliminarClienteDeOportunidad(string instancia, int numEmpresa, int icodopor, int icodcli)
		{
			var filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("icodcli", TipoComparacion.EQ, icodcli, DbType.Int32);
			filtro.Add("icodopor", TipoComparacion.EQ, icodopor, DbType.Int32);

			GenericDao.Eliminar<oporRelcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}
		#endregion

		#region Buscar
		public oporRelcli buscarOporrelcli(string instancia, int numEmpresa, int id)
		{
			var filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);

			return GenericDao.GetFirst<oporRelcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}

		/// <summary>
		/// Returns the first row matching both codes. anhadirClienteAOportunidad uses it as its
		/// duplicate check.
		/// </summary>
		public oporRelcli buscarOporrelcli(string instancia, int numEmpresa, int icodopor, int icodcli)
		{
			var filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("icodopor", TipoComparacion.EQ, icodopor, DbType.Int32);
			filtro.Add("icodcli", TipoComparacion.EQ, icodcli, DbType.Int32);

			return GenericDao.GetFirst<oporRelcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}

		/// <summary>
		/// Returns the client links of an opportunity whose client has tipobd equal to the enum's
		/// integer value. Although the join is a LEFT JOIN, the condition on c.tipobd discards
		/// links that have no matching clientes row. When nothing matches, the method returns an
		/// empty list rather than null.
		/// </summary>
		public List<oporRelcli> obtenerOporRelCliPorTipo(string instancia, int numEmpresa, int icodopor, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente)
		{
			List<oporRelcli> listaRelCli = new List<oporRelcli>();

			#region Query
			string sql = @"SELECT oc.* FROM oporRelCli oc
				LEFT JOIN clientes c ON oc.icodcli = c.icodcli
				WHERE c.tipobd = @tipobd AND oc.icodopor = @icodopor";
			#endregion

			#region Parámetros
			List<Parametro> parametros = new List<Parametro>()
			{
				new Parametro(DbType.Int32, "tipobd", (int)tipo),
				new Parametro(DbType.Int32, "icodopor", icodopor)
			};
			#endregion

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (tabla.Rows.Count > 0)
			{
				foreach (DataRow fila in tabla.Rows)
					listaRelCli.Add(oporRelcli.FromDataRow(fila));
			}

			return listaRelCli;
		}
		#endregion

		public DataTable obtenerClientesRelacionados(string instancia, int numEmpresa, int icodopor, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente)
		{
			// Third parties are stored in OporTerceros, keyed by icodtercero. Every other client
			// type uses oporRelCli, keyed by icodcli. Both cases join to clientes on icodcli and
			// also filter on tipobd.
			string tablaDestino = tipo == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero ? "OporTerceros" : "oporRelCli";

			#region SELECT
			// The three string pieces are joined without line breaks, so the FROM and WHERE text
			// sits on the same line as the --[camposperso] and --[leftjoinperso] markers. Any edit
			// near those markers must keep them in place for IncluirConsultaPerso.
			string sql = $@"SELECT oc.id, C.icodcli, C.snombrecli, C.stelefonocli, C.sfaxcli, C.sdomiciliocli, C.scodpostalcli, C.spoblacioncli, C.sprovinciacli, C.snombrepais --[camposperso] " +
				$"FROM {tablaDestino} oc left join clientes C on oc.{(tipo == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero ? "icodtercero" : "icodcli")} = C.icodcli " +
				"--[leftjoinperso] WHERE oc.icodopor = @icodopor AND C.tipobd = @tipobd";
			#endregion

			sql = ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 100);

			#region Parámetros
			List<Parametro> parametros = new List<Parametro>()
			{
				new Parametro(DbType.Int32, "tipobd", (int)tipo),
				new Parametro(DbType.Int32, "icodopor", icodopor)
			};
			#endregion

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		#endregion

		#region Relacion Facturas-Oportunidades

		/// <summary>
		/// Finds the opportunities referenced by one invoice. An invoice points to an opportunity
		/// through the composite of client code, date and line (icodcliOpor, dfechaOpor,
		/// lineaopor), not through icodopor. The codusu argument is compared with f.codsubusu.
		/// </summary>
		public DataTable ObtenerOportunidadesFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codusu, string serie, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad)
		{

			string sql = ConsultaOportunidades + @" left join facturas f on f.icodcliOpor = oporcli.icodcli and f.dfechaOpor = oporcli.dfecha and f.lineaopor = oporcli.linea
							where f.inumfactura = @inumfactura and f.yearfact = @yearfact and f.codsubusu = @codusu and f.serie like @serie ";
			sql += GetFiltroTipoOportunidad(tipoOportunidad);

			sql += GetOrderByOportunidades("dfecha", tipoOrden);

			sql = ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 4);

			List<Parametro> parametros = new List<Parametro>()
											{
												new Parametro(DbType.Int32, "inumfactura", inumfactura),
												new Parametro(DbType.Int32, "yearfact", yearfact),
												new Parametro(DbType.Int32, "codusu", codusu),
												new Parametro(DbType.String, "serie", serie)
											};

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		#endregion

		#region tiempo

		/// <summary>
		/// Overwrites tiempo on every oporcli row with this icodopor; the new value is not added to
		/// the old one.
		/// </summary>
		public void actualizarTiempo(string instancia, int numEmpresa, int icodopor, int tiempo)
		{
			string sql = @" UPDATE [oporcli] SET      tiempo = @tiempo  WHERE      icodopor = @icodopor ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
			parametros.Add(new Parametro(DbType.Int32, "tiempo", tiempo));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

		}
		#endregion

		#region Contadores
		/// <summary>
		/// Picks the counter table for an opportunity type. Oportunidades and Todas share
		/// contOporSerie. Any type not listed returns null, which every counter method below
		/// interpolates directly into its SQL.
		/// </summary>
		private string tablaContador(TipoOportunidad tipo)
		{
			switch (tipo)
			{
				case TipoOportunidad.Oportunidades:
				case TipoOportunidad.Todas:
					return "contOporSerie";
				case TipoOportunidad.Tareas:
					return "contTareaSerie";
				case TipoOportunidad.Pedidos:
					return "contPedidoSerie";
				default:
					return null;
			}
		}

		/// <summary>
		/// The table name cannot be a SQL parameter, which is why it is interpolated, while serie
		/// and contador values stay parameterised.
		/// </summary>
		public DataTable obtenerSeries(string instancia, int numEmpresa, TipoOportunidad tipo)
		{
			string sql = $"SELECT id, serie, contador FROM {tablaContador(tipo)} ORDER BY serie ASC";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
		}

		/// <summary>
		/// Returns the integer result of ejecutarConsultaEscritura for the insert.
		/// </summary>
		public int crearContadorSeries(string instancia, int numEmpresa, TipoOportunidad tipo, string serie, int contador)
		{
			string sql = $"INSERT INTO {tablaContador(tipo)} (serie, contador) values (@serie, @contador)";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Returns true when a counter row other than the one with this id matches serie. Passing
		/// the id of the row being edited lets that row keep its own serie. For example, editing id
		/// 3 with serie A is true only if some other row also has serie A.
		/// </summary>
		public bool ExisteContadorSegunSerie(string instancia, int numEmpresa, TipoOportunidad tipo, string serie, int id)
		{
			string sql = $"SELECT contador FROM {tablaContador(tipo)} WHERE serie like @serie and id <> @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if (tabla.Rows.Count == 0)
				return false;

			return true;
		}

		/// <summary>
		/// Returns the contador of the first matching row, or -1 when no row matches. Because serie
		/// is matched with LIKE, a pattern can match several rows, and only the first one read is
		/// used.
		/// </summary>
		public int obtenerContadorSegunSerie(string instancia, int numEmpresa, TipoOportunidad tipo, string serie)
		{
			string sql = $"SELECT contador FROM {tablaContador(tipo)} WHERE serie like @serie";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			if (tabla.Rows.Count == 0)
				return -1;
			return Convert.ToInt32(tabla.Rows[0][0]);
		}

		/// <summary>
		/// Updates every row whose serie matches the LIKE pattern, not just one row. It returns the
		/// write result from FactoriaConexionSqlServer.
		/// </summary>
		public int actualizarContadorSegunSerie(string instancia, int numEmpresa, TipoOportunidad tipo, string serie, int contador)
		{
			string sql = $"UPDATE {tablaContador(tipo)} SET contador = @contador WHERE serie LIKE @serie";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.String, "contador", contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Changes both the counter and the serie name of a single row, identified by id.
		/// </summary>
		public int actualizarContadorSegunId(string instancia, int numEmpresa, TipoOportunidad tipo, int id, int contador, string serie)
		{
			string sql = $"UPDATE {tablaContador(tipo)} SET contador = @contador, serie = @serie WHERE id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			parametros.Add(new Parametro(DbType.Int32, "contador", contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		public int eliminarContadorSeries(string instancia, int numEmpresa, TipoOportunidad tipo, int id)
		{
			string sql = $"DELETE from {tablaContador(tipo)} WHERE id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Always reads from contOporSerie, whatever the opportunity type, and returns null when
		/// the id is absent.
		/// </summary>
		public contOporSerie buscarContOporSerie(string instancia, int numEmpresa, int id)
		{
			string sql = @" SELECT * FROM [contOporSerie]  WHERE id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				return getContOporSerieFromDataRow(fila);
			}

			return null;
		}
		#endregion

		#region GetOporcli
		/// <summary>
		/// Returns the oporcli row with this icodopor mapped through getOporcliFromDataRow, or null
		/// when there is none.
		/// </summary>
		public oporcli buscarPorID(string instancia, int numEmpresa, int icodopor)
		{
			string sql = @"SELECT * 
								FROM [oporcli] 
								WHERE icodopor = @icodopor";

			List<Parametro> parametros = new List<Parametro>()
											{
												new Parametro(DbType.Int32, "icodopor", icodopor)
											};

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (tabla.Rows.Count > 0)
				return getOporcliFromDataRow(tabla.Rows[0]);

			return null;
		}

		public oporcli obtenerOporcliPorId(string instancia, int numEmpresa, int icodopor)
		{

			// Converting a date and a time to DATETIME and adding them gives one timestamp. The
			// time converts to a DATETIME on the base day, so the sum keeps the date of
			// fechacreacion and the time of day of horacreacion. The rows are ordered by that
			// timestamp, and the first row is the one mapped.
			string sql = @"SELECT fechaF = CONVERT(DATETIME, fechacreacion) + CONVERT(DATETIME, horacreacion),* 
								FROM [oporcli] WHERE icodopor = @icodopor Order by fechaF ASC";


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				return getOporcliFromDataRow(fila);
			}

			return null;
		}
		#endregion
	}
}
