/*
 * Reads and writes four related tables in the company database chosen by the instancia and
 * numEmpresa pair: payment terms (plazosc) and their instalment lines (lineplazosc), and sets of
 * collection days (diascobro) and their day lines (linediascobro). It also builds attachment
 * queries for a collection forecast. Every method gets its connection from ObtenerConfiguracion,
 * fills a list of Parametro and runs one or two statements through FactoriaConexionSqlServer's
 * read or write call. Each insert returns the new identity through an output SqlParameter, and
 * private row mappers turn DataRows into entities. Single-row lookups return null when nothing
 * matches, but list methods differ: some return an empty list and others return null when there
 * are no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using Modelo.Servicios.ServicioPropiedadesAdjun;

namespace Modelo.DAOs.CobrosDao
{
	public partial class CobrosDaoSqlServer
	{

        /// <summary>
        /// Looks up one payment term by id and maps it with getPlazoscFromDataRow, returning null
        /// when no row matches.
        /// </summary>
        public plazosc buscarPlazosc(string instancia, int numEmpresa, int id)
        {
            // The CASE adds a computed stipoimporte column next to the table's own columns.
            // itipoimporte 0 gives 'Proporcional', 1 gives 'Porcentual', and any other value,
            // including NULL, gives 'Fijo'.
            String sql = @" SELECT *, case when itipoimporte = 0 then 'Proporcional' when itipoimporte = 1 then 'Porcentual' else 'Fijo' end as stipoimporte
								FROM [plazosc] 
								WHERE 
								id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
            {
                // Only the first row is mapped, because id is expected to pick out a single term.
                DataRow fila = tabla.Rows[0];
                return this.getPlazoscFromDataRow(fila);
            }
            return null;
        }

        /// <summary>
        /// Turns obtenerPlazosCobro's table into typed payment terms, mapping every row in the
        /// order the table returns them.
        /// </summary>
        public List<plazosc> ObtenerPlazosC(string instancia, int numEmpresa)
        {
            // A DataTable's Rows collection is never null, so an empty table yields an empty list
            // here rather than null.
            DataTable dataTablePlazos = obtenerPlazosCobro(instancia, numEmpresa);
            if (dataTablePlazos.Rows != null)
            {

                List<plazosc> listaPlazos = new List<plazosc>();
                foreach (DataRow fila in dataTablePlazos.Rows)
                {
                    plazosc plazosc = getPlazoscFromDataRow(fila);
                    listaPlazos.Add(plazosc);
                }
                return listaPlazos;
            }
            return null;
        }
        /// <summary>
        /// Returns every payment term row, unfiltered and with no ORDER BY. The parameter list is
        /// empty because the query takes no parameters.
        /// </summary>
        public DataTable obtenerPlazosCobro(string instancia, int numEmpresa)
		{
			String sql = " SELECT * FROM [plazosc] "; 
			
			List<Parametro> parametros = new List<Parametro>();
			
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}
		
		/// <summary>
		/// COUNT always returns exactly one row, so Rows[0] exists even when no term has this id.
		/// The result is true for a count of one or more.
		/// </summary>
		public bool ExistePlazosc(string instancia, int numEmpresa, int id)
		{
			String sql = @" SELECT count(id) as numreg from plazosc where id = @id   ";
			
			List<Parametro> parametros = new List<Parametro>();
			
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			
			return Convert.ToInt32(tabla.Rows[0]["numreg"]) > 0 ? true : false;
		}
		
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosLineplazosc(lineplazosc lineplazosc)
		{
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", lineplazosc.id));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idplazos", lineplazosc.idplazos));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumplazo", lineplazosc.inumplazo));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idiasffact", lineplazosc.idiasffact));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fimporte", lineplazosc.fimporte));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fporimporte", lineplazosc.fporimporte));
			
			return parametros;
		}
		
		
		/// <summary>
		/// Inserts one instalment line and returns the identity the database gave it.
		/// SCOPE_IDENTITY runs in the same batch, so it returns the id made by this insert and not
		/// one made by a trigger or another session.
		/// </summary>
		public int crearLineplazosc(string instancia, int numEmpresa, lineplazosc lineplazosc)
		{
			string sql = @" INSERT INTO [lineplazosc]  
			(
			idplazos,
			inumplazo,
			idiasffact,
			fimporte,
			fporimporte
			)
			VALUES
			(
			@idplazos,
			@inumplazo,
			@idiasffact,
			@fimporte,
			@fporimporte
			)
			SET @idRetorno = SCOPE_IDENTITY() ";
			
			
			
			// The output parameter is a raw SqlParameter rather than a Parametro, and it is passed
			// to the write call apart from the list. Its Value stays 0 until the batch's SET fills
			// it in.
			SqlParameter param = new SqlParameter();
			
			param.DbType = DbType.Int32;
			
			param.ParameterName = "@idRetorno";
			
			param.Value = 0;
			
			param.Direction = ParameterDirection.Output;
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = crearParametrosLineplazosc(lineplazosc);
			
			
			
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, 
				parametros,
				param);
			
			// The output value is read only after the write call returns, once the batch has set
			// it.
			return Convert.ToInt32(param.Value);
		}
		
		/// <summary>
		/// Overwrites all five data columns of the line whose id equals lineplazosc.id. An id that
		/// matches no row changes nothing, and the method reports nothing either way.
		/// </summary>
		public void actualizarLineplazosc(string instancia, int numEmpresa, lineplazosc lineplazosc)
		{
			string sql = @" UPDATE [lineplazosc] SET 
			idplazos = @idplazos,
			inumplazo = @inumplazo,
			idiasffact = @idiasffact,
			fimporte = @fimporte,
			fporimporte = @fporimporte
			WHERE
			id = @id "; 
			
			int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, 
				this.crearParametrosLineplazosc(lineplazosc));
		}
		
		/// <summary>
		/// Deletes one instalment line by id. Matching no row is not an error here.
		/// </summary>
		public void eliminarLineplazosc(string instancia, int numEmpresa, int id)
		{
			string sql = @" DELETE [lineplazosc] 
			WHERE
			id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));
			
			int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}
		
		/// <summary>
		/// id goes through Convert.ToInt32, so it must hold a value. The other columns are read
		/// into nullable properties through the factory's nullable helpers.
		/// </summary>
		private lineplazosc getLineplazoscFromDataRow(DataRow fila)
		{
			lineplazosc lineplazosc = new lineplazosc();
			lineplazosc.id = Convert.ToInt32(fila["id"]);
			
			lineplazosc.idplazos = FactoriaConexionSqlServer.getNullableInt(fila["idplazos"]);
			
			lineplazosc.inumplazo = FactoriaConexionSqlServer.getNullableInt(fila["inumplazo"]);
			
			lineplazosc.idiasffact = FactoriaConexionSqlServer.getNullableInt(fila["idiasffact"]);
			
			lineplazosc.fimporte = FactoriaConexionSqlServer.getNullableDecimal(fila["fimporte"]);
			
			lineplazosc.fporimporte = FactoriaConexionSqlServer.getNullableDecimal(fila["fporimporte"]);
			
			return lineplazosc;
		}
		
		/// <summary>
		/// Fetches one instalment line by id and returns null when none exists.
		/// </summary>
		public lineplazosc buscarLineplazosc(string instancia, int numEmpresa, int id)
		{
			String sql = @" SELECT * FROM [lineplazosc] 
			WHERE
			id = @id ";
			
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			
			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				
				return this.getLineplazoscFromDataRow(fila);
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns all lines of one payment term sorted by inumplazo ascending, so instalments come
		/// back in number order. In SQL Server, NULL inumplazo values sort first.
		/// </summary>
		public DataTable obtenerLineasPlazosCobroDataTable(string instancia, int numEmpresa, int idPlazosc)
		{
			String sql = @" SELECT * FROM [lineplazosc] 
			WHERE
			idplazos = @idplazos 
			ORDER BY inumplazo ASC ";
			
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idplazos", idPlazosc));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Keeps the sort order of the table. The result is an empty list, never null, when the
		/// term has no lines, unlike obtenerDiasCobro and obtenerLinediascobro.
		/// </summary>
		public List<lineplazosc> obtenerLineasPlazosCobro(string instancia, int numEmpresa, int idPlazosc)
		{
			DataTable tabla = this.obtenerLineasPlazosCobroDataTable(instancia, numEmpresa, idPlazosc);
			List<lineplazosc> lista = new List<lineplazosc>();
			
			foreach (DataRow fila in tabla.Rows)
			{
				lista.Add(getLineplazoscFromDataRow(fila));
			}
			
			return lista;
		}		
		
		
		/// <summary>
		/// Includes id for the UPDATE's WHERE, and the INSERT ignores it. descripcion, notas and
		/// referencia are all sent as strings.
		/// </summary>
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosDiascobro(diascobro diascobro)
		{
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", diascobro.id));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "orden", diascobro.orden));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "descripcion", diascobro.descripcion));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "notas", diascobro.notas));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "referencia", diascobro.referencia));
			
			return parametros;
		}
		
		
		public int crearDiascobro(string instancia, int numEmpresa, diascobro diascobro)
		{
			string sql = @" INSERT INTO [diascobro]  
			(
			orden,
			descripcion,
			notas,
			referencia
			)
			VALUES
			(
			@orden,
			@descripcion,
			@notas,
			@referencia
			)
			SET @idRetorno = SCOPE_IDENTITY() ";
			
			
			
			SqlParameter param = new SqlParameter();
			
			param.DbType = DbType.Int32;
			
			param.ParameterName = "@idRetorno";
			
			param.Value = 0;
			
			param.Direction = ParameterDirection.Output;
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = crearParametrosDiascobro(diascobro);
			
			
			
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, 
				parametros,
				param);
			
			return Convert.ToInt32(param.Value);
		}
		
		/// <summary>
		/// Rewrites orden, descripcion, notas and referencia of the set whose id equals
		/// diascobro.id.
		/// </summary>
		public void actualizarDiascobro(string instancia, int numEmpresa, diascobro diascobro)
		{
			string sql = @" UPDATE [diascobro] SET 
			orden = @orden,
			descripcion = @descripcion,
			notas = @notas,
			referencia = @referencia
			WHERE
			id = @id "; 
			
			int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, 
				this.crearParametrosDiascobro(diascobro));
		}
		
		/// <summary>
		/// Removes only the diascobro row. This statement does not touch linediascobro rows that
		/// carry this id in iddiascobro.
		/// </summary>
		public void eliminarDiascobro(string instancia, int numEmpresa, int id)
		{
			string sql = @" DELETE [diascobro] 
			WHERE
			id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));
			
			int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// id must be present for Convert.ToInt32, and orden is nullable.
		/// </summary>
		private diascobro getDiascobroFromDataRow(DataRow fila)
		{
			diascobro diascobro = new diascobro();
			diascobro.id = Convert.ToInt32(fila["id"]);
			
			diascobro.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
			
			// Convert.ToString on DBNull gives an empty string, so descripcion is never null,
			// unlike notas and referencia.
			diascobro.descripcion = Convert.ToString(fila["descripcion"]);
			
			diascobro.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			
			diascobro.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
			
			return diascobro;
		}
		
		
		/// <summary>
		/// Maps a day line: iddiascobro holds the set it belongs to, which is the column
		/// obtenerLinediascobro filters on, and idiacobro holds the day number. Both are nullable.
		/// </summary>
		private linediascobro getLinediascobroFromDataRow(DataRow fila)
		{
			linediascobro linediascobro = new linediascobro();
			linediascobro.id = Convert.ToInt32(fila["id"]);
			
			linediascobro.iddiascobro = FactoriaConexionSqlServer.getNullableInt(fila["iddiascobro"]);
			
			linediascobro.idiacobro = FactoriaConexionSqlServer.getNullableInt(fila["idiacobro"]);
			
			return linediascobro;
		}
		
		/// <summary>
		/// As with the other builders, id is only used by the UPDATE and goes unused in the INSERT.
		/// </summary>
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosLinediascobro(linediascobro linediascobro)
		{
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", linediascobro.id));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iddiascobro", linediascobro.iddiascobro));
			
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idiacobro", linediascobro.idiacobro));
			
			return parametros;
		}
		
		
		public int crearLinediascobro(string instancia, int numEmpresa, linediascobro linediascobro)
		{
			string sql = @" INSERT INTO [linediascobro]  
			(
			iddiascobro,
			idiacobro
			)
			VALUES
			(
			@iddiascobro,
			@idiacobro
			)
			SET @idRetorno = SCOPE_IDENTITY() ";
			
			
			
			SqlParameter param = new SqlParameter();
			
			param.DbType = DbType.Int32;
			
			param.ParameterName = "@idRetorno";
			
			param.Value = 0;
			
			param.Direction = ParameterDirection.Output;
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = crearParametrosLinediascobro(linediascobro);
			
			
			
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, 
				parametros,
				param);
			
			return Convert.ToInt32(param.Value);
		}
		
		/// <summary>
		/// Changes the owning set and the day of the line whose id equals linediascobro.id.
		/// </summary>
		public void actualizarLinediascobro(string instancia, int numEmpresa, linediascobro linediascobro)
		{
			string sql = @" UPDATE [linediascobro] SET 
			iddiascobro = @iddiascobro,
			idiacobro = @idiacobro
			WHERE
			id = @id "; 
			
			int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, 
				this.crearParametrosLinediascobro(linediascobro));
		}
		
		/// <summary>
		/// Deletes a single day line by id.
		/// </summary>
		public void eliminarLinediascobro(string instancia, int numEmpresa, int id)
		{
			string sql = @" DELETE [linediascobro] 
			WHERE
			id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));
			
			int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}
		
		
		/// <summary>
		/// Fetches one collection-day set by id and returns null when none exists.
		/// </summary>
		public diascobro buscarDiascobro(string instancia, int numEmpresa, int id)
		{
			String sql = @" SELECT * FROM [diascobro] 
			WHERE
			id = @id ";
			
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			
			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				
				return this.getDiascobroFromDataRow(fila);
			}
			
			return null;
		}

		/// <summary>
		/// Returns every set in table order, with no ORDER BY. When the table is empty it returns
		/// null rather than an empty list, so callers must check for null.
		/// </summary>
		public List<diascobro> obtenerDiasCobro(string instancia, int numEmpresa)
		{
			String sql = "SELECT * FROM diascobro";
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
			
			if (tabla.Rows.Count > 0)
			{
				List<diascobro> lista = new List<diascobro>();
				
				foreach (DataRow fila in tabla.Rows)
				{
					diascobro diascobro = this.getDiascobroFromDataRow(fila);
					lista.Add(diascobro);
				}
				
				return lista;
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Returns the highest orden among the sets, or 0 when the table has no rows. The first
		/// query only checks whether the table is empty. Example: orden values 1, 3 and 7 give 7.
		/// If every row has a NULL orden, MAX returns NULL and Convert.ToInt32 throws.
		/// </summary>
		public int obtenerMaxOrden(string instancia, int numEmpresa)
		{
			String sql = "SELECT * FROM diascobro";
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
			
			if (tabla.Rows.Count == 0)
				return 0;

			sql = @" SELECT max(orden) as maxorden from diascobro";
			
			tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
			
			if (tabla.Rows.Count > 0)
			{
				return Convert.ToInt32(tabla.Rows[0]["maxorden"]);
			}
			
			throw new Exception("Error al recuperar maxorden");
		}

		/// <summary>
		/// Returns the highest orden among payment terms with a single aggregate query. Example:
		/// orden values 2 and 5 give 5. -1 is returned only if the read gives back no row at all.
		/// </summary>
		public int obtenerMaxOrdenPlazos(string instancia, int numEmpresa)
		{
			String sql = @" SELECT max(orden) as maxorden from plazosc";
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
			
			if (tabla.Rows.Count > 0)
			{
				// With no terms max(orden) is NULL; 0 is returned, as obtenerMaxOrden does for an empty table.
				return FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["maxorden"]) ?? 0;
			}
			
			return -1;
		}
		
		/// <summary>
		/// Returns the day lines of one set, unordered, or null when the set has none. The
		/// connection comes from getCadenaConexion instead of getConexionEmpresa.
		/// </summary>
		public List<linediascobro> obtenerLinediascobro(string instancia, int numEmpresa, int iddiascobro)
		{
			String sql = @"select * from linediascobro
								where iddiascobro=@iddiascobro";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "iddiascobro", iddiascobro));
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
			
			if (tabla.Rows.Count > 0)
			{
				List<linediascobro> lista = new List<linediascobro>();
				
				foreach (DataRow fila in tabla.Rows)
				{
					linediascobro linediascobro = this.getLinediascobroFromDataRow(fila);
					lista.Add(linediascobro);
				}
				
				return lista;
			}
			
			return null;
		}
		
		/// <summary>
		/// Finds the first collection day of the set that is on or after dia, and falls back to the
		/// set's smallest day. Example: for days 5 and 20, dia 10 gives 20, dia 20 gives 20 because
		/// the comparison is &gt;=, and dia 25 finds nothing and falls back to 5. DISTINCT with
		/// ORDER BY makes Rows[0] the smallest matching day. Lines with a NULL idiacobro never pass
		/// the &gt;= test.
		/// </summary>
		public int obtenerSiguienteDiaLinediascobro(string instancia, int numEmpresa, int iddiascobro, int dia)
		{
			// The value stays -1 only when neither query returns a row.
			int diaTabla = -1;
			String sql = @"select distinct idiacobro from linediascobro
								where iddiascobro=@iddiascobro
								and idiacobro>=@dia
								order by idiacobro";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "iddiascobro", iddiascobro));
			parametros.Add(new Parametro(DbType.Int32, "dia", dia));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);

			// No day at or after dia, so fall back to the smallest day of the set. The same
			// parameter list is reused; the extra @dia value is not referenced by this query.
			if (tabla.Rows.Count == 0)
			{
				// The alias keeps the column name idiacobro, so the same Field read below works on
				// the result of either query.
				sql = @"select min(idiacobro) as idiacobro from linediascobro
							where iddiascobro=@iddiascobro";

				tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
			}


			// MIN over no rows still yields one row holding NULL, so a set with no lines reaches
			// here and gets day 1 from the ?? fallback.
			if (tabla.Rows.Count > 0)
			{
				diaTabla = tabla.Rows[0].Field<int?>("idiacobro") ?? 1;
			}
			
			return diaTabla;
		}
		
		/// <summary>
		/// Works like ExistePlazosc: COUNT always gives one row, so Rows[0] can be read safely, and
		/// any count above zero means the set exists.
		/// </summary>
		public bool ExisteDiascobro(string instancia, int numEmpresa, int id)
		{
			String sql = @" SELECT count(id) as numreg from diascobro where id = @id   ";
			
			List<Parametro> parametros = new List<Parametro>();
			
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			
			return Convert.ToInt32(tabla.Rows[0]["numreg"]) > 0 ? true : false;
		}

		#region Adjuntos de Previsión de Cobros

		public DataTable obtenerAdjuntosPreCobrosCli(string instancia, int numEmpresa, int idPrevCobros, bool tienePropAdj = false,
		  bool estandarizarCampos = false)
		{
			var includes = new List<IncluyeAdjuntosEnConsulta> { IncluyeAdjuntosEnConsulta.AdjuntosCliente };

			var filtros = new FiltrosConsultaAdjuntos
			{
				filtrarPorPrevisionCobro = true
			};

			string sql = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(includes, filtros, estandarizarCampos: estandarizarCampos);

			// With tienePropAdj the query goes through SQLBuildPropAdj using the date column
			// "fecha", the id column "idAdjunto" and "@icodcli" as creadoPorCli. That is why the
			// parameter list supplies @icodcli.
			if (tienePropAdj)
				sql = propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fecha", "idAdjunto", creadoPorCli: "@icodcli");

			// The collection record is loaded first because its inumexp supplies @icodcli. If no
			// record is found, reading inumexp throws.
			var cobro = this.buscarPrevisionCobro(instancia, numEmpresa, idPrevCobros, true);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", idPrevCobros));
			// This parameter is added even when the attachment-properties step was skipped and the
			// query may not refer to it.
			parametros.Add(new Parametro(DbType.Int32, "icodcli", cobro.inumexp));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		public DataTable obtenerAdjuntosPreCobrosExp(string instancia, int numEmpresa, int idPrevCobros, bool tienePropAdj = false,
		  bool estandarizarCampos = false)
		{
			var includes = new List<IncluyeAdjuntosEnConsulta> {
				IncluyeAdjuntosEnConsulta.AdjuntosExpedientes,
				IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos
			};

			var filtros = new FiltrosConsultaAdjuntos
			{
				filtrarPorPrevisionCobro = true
			};

			// Column aliases for the case-file attachment fields. Only expadjun_idadjun is read
			// from here, as the id column passed to the attachment-properties builder.
			var aliasCampos = new AliasCamposConsultaAdjuntos()
			{
				expadjun_fechaactuacion = "dfechaactuacion",
				expadjun_lineaactu = "lineaactu",
				expadjun_fechadcto = "fecha",
				expadjun_lineadcto = "Linea2"
			};

			// estandarizarCampos is passed the same way to the query builder and to the
			// attachment-properties builder, so both use the same column naming.
			string sql = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(includes, filtros, estandarizarCampos : estandarizarCampos);

			if (tienePropAdj)
				sql = propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fechadcto", aliasCampos.expadjun_idadjun, creadoPorCli: "@icodcli");

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", idPrevCobros));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}
		#endregion
	}
}
