/*
 * Reads and writes court rows in the juzgado table and the expjuzga link rows that attach a court
 * to a case file, identified by numexp, iyear and linea. Every method resolves its connection
 * through ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa) and runs its SQL through
 * FactoriaConexionSqlServer's read, write and single-value helpers. crearParametros turns a court
 * into named parameters, and getJuzgadoFromDataRow turns a row back into a court. Both must
 * therefore name the same columns as the INSERT, UPDATE and SELECT text. New courts and new link
 * rows get their key as the current maximum plus one. Deleting a link row by its id also deletes
 * the intervening parties tied to that phase.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using static Modelo.Servicios.ServicioJuzgados.ServicioJuzgados;
using Modelo.Factorias;

namespace Modelo.DAOs.JuzgadosDao
{
	/// <summary>
	/// Holds no fields, so one instance can serve any company; the target database is chosen per
	/// call by instancia and numEmpresa.
	/// </summary>
	public class JuzgadosDaoEntityFramework
	{
		#region Funciones privadas
		/// <summary>
		/// Devuelve la lista de parámetros para insertar o modificar 
		/// una juzgado
		/// </summary>
		private List<Parametro> crearParametros(juzgado juzgado)
		{
			// Each parameter name is the placeholder used in Create and Update without its @
			// prefix. Renaming a column means changing it here, in those statements and in
			// getJuzgadoFromDataRow.
			List<Parametro> parametros = new List<Parametro>();

				// Update uses this one parameter both in its SET list and in its WHERE clause, so
				// the code on the object is the key of the row to update.
				parametros.Add(new Parametro(DbType.Int32, "codjuzga", juzgado.codjuzga));
				parametros.Add(new Parametro(DbType.String, "juzgado", juzgado.juzgado1));
				parametros.Add(new Parametro(DbType.String, "direccion", juzgado.direccion));
				parametros.Add(new Parametro(DbType.String, "poblacionjuz", juzgado.poblacionjuz));
				parametros.Add(new Parametro(DbType.String, "codpostal", juzgado.codpostal));
				parametros.Add(new Parametro(DbType.String, "provincia", juzgado.provincia));
				parametros.Add(new Parametro(DbType.String, "nacionalidad", juzgado.nacionalidad));
				parametros.Add(new Parametro(DbType.String, "email", juzgado.email));
				parametros.Add(new Parametro(DbType.String, "pagweb", juzgado.pagweb));
				parametros.Add(new Parametro(DbType.String, "telefono", juzgado.telefono));
				parametros.Add(new Parametro(DbType.String, "telefono2", juzgado.telefono2));
				parametros.Add(new Parametro(DbType.String, "telefono3", juzgado.telefono3));
				parametros.Add(new Parametro(DbType.String, "fax", juzgado.fax));
				parametros.Add(new Parametro(DbType.String, "notas", juzgado.notas));
				parametros.Add(new Parametro(DbType.String, "perso1", juzgado.perso1));
				parametros.Add(new Parametro(DbType.String, "perso2", juzgado.perso2));
				parametros.Add(new Parametro(DbType.String, "perso3", juzgado.perso3));
				parametros.Add(new Parametro(DbType.String, "perso8", juzgado.perso8));
				parametros.Add(new Parametro(DbType.String, "perso9", juzgado.perso9));
				parametros.Add(new Parametro(DbType.String, "perso10", juzgado.perso10));
				// codigo is the only nullable integer column; it is bound here as an Int32
				// whatever value the object holds.
				parametros.Add(new Parametro(DbType.Int32, "codigo", juzgado.codigo));
				parametros.Add(new Parametro(DbType.String, "idLexnet", juzgado.idLexnet));
				parametros.Add(new Parametro(DbType.String, "provinciaLexnet", juzgado.provinciaLexnet));
				parametros.Add(new Parametro(DbType.String, "comunidadLexnet", juzgado.comunidadLexnet));
				parametros.Add(new Parametro(DbType.String, "cuentabanco", juzgado.cuentabanco));
				parametros.Add(new Parametro(DbType.String, "estado", juzgado.estado));

			return parametros;
		}

		/// <summary>
		/// Funciones de lectura y construcción de objetos
		/// </summary>
		/// <param name="fila"></param>
		/// <returns></returns>
		public juzgado getJuzgadoFromDataRow(DataRow fila)
		{
			// The row must carry every column read below, as Find's explicit column list and the
			// SELECT j.* in obtenerJuzgadosExpediente do. The DataRow indexer throws
			// ArgumentException for a column name it does not have.
			juzgado juzgado = new juzgado();

			// The direct cast needs a non-null integer; a DBNull in codjuzga would throw
			// InvalidCastException.
			juzgado.codjuzga = (int)fila["codjuzga"];
			// DBNull.ToString() returns an empty string, so these plain text columns come back as
			// "" when the database holds NULL. The columns further down go through
			// FactoriaConexionSqlServer's nullable helpers instead.
			juzgado.juzgado1 = fila["juzgado"].ToString();
			juzgado.direccion = fila["direccion"].ToString();
			juzgado.poblacionjuz = fila["poblacionjuz"].ToString();
			juzgado.codpostal = fila["codpostal"].ToString();
			juzgado.provincia = fila["provincia"].ToString();
			juzgado.nacionalidad = fila["nacionalidad"].ToString();
			juzgado.email = fila["email"].ToString();
			juzgado.pagweb = fila["pagweb"].ToString();
			juzgado.telefono = fila["telefono"].ToString();
			juzgado.telefono2 = fila["telefono2"].ToString();
			juzgado.telefono3 = fila["telefono3"].ToString();
			juzgado.fax = fila["fax"].ToString();
			juzgado.notas = fila["notas"].ToString();
			juzgado.perso1 = FactoriaConexionSqlServer.getNullableString(fila["perso1"]);
			juzgado.perso2 = FactoriaConexionSqlServer.getNullableString(fila["perso2"]);
			juzgado.perso3 = FactoriaConexionSqlServer.getNullableString(fila["perso3"]);
			juzgado.perso8 = FactoriaConexionSqlServer.getNullableString(fila["perso8"]);
			juzgado.perso9 = FactoriaConexionSqlServer.getNullableString(fila["perso9"]);
			juzgado.perso10 = FactoriaConexionSqlServer.getNullableString(fila["perso10"]);
			juzgado.codigo = FactoriaConexionSqlServer.getNullableInt(fila["codigo"]);
			juzgado.idLexnet = FactoriaConexionSqlServer.getNullableString(fila["idLexnet"]);
			juzgado.provinciaLexnet = FactoriaConexionSqlServer.getNullableString(fila["provinciaLexnet"]);
			juzgado.comunidadLexnet = FactoriaConexionSqlServer.getNullableString(fila["comunidadLexnet"]);
			juzgado.cuentabanco = FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
			juzgado.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);

			return juzgado;
		}
		#endregion

		/// <summary>
		/// Función que permite crear una nueva juzgado
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="juzgado">juzgado</param> 
		/// <returns>el código generado del juzgado</returns>
		public int Create(string instancia, int numEmpresa, juzgado juzgado)
		{
			string consulta;

			// A code of zero or less means the caller wants one assigned. A positive code is
			// inserted as given, and a duplicate is left for the database to reject.
			if (juzgado.codjuzga < 1)
			{
				consulta = "SELECT MAX(codjuzga) as 'maxcodigo' FROM juzgado ";
				DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null, null);

				// The new code is one above the current maximum. With codes up to 41 the new court
				// gets 42. On an empty table MAX returns DBNull, which counts as 0, so the first
				// court gets 1.
				juzgado.codjuzga = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
			}

			// The column list and the VALUES placeholders follow the names produced by
			// crearParametros one for one.
			consulta = "INSERT INTO juzgado " +
					   "(codjuzga, juzgado, direccion, poblacionjuz, codpostal, provincia, nacionalidad, email, pagweb, telefono, telefono2, telefono3, fax, notas, perso1, perso2, perso3, perso8, perso9, perso10, codigo, idLexnet, provinciaLexnet, comunidadLexnet, cuentabanco, estado) " +
					   "VALUES (@codjuzga, @juzgado, @direccion, @poblacionjuz, @codpostal, @provincia, @nacionalidad, @email, @pagweb, @telefono, @telefono2, @telefono3, @fax, @notas, @perso1, @perso2, @perso3, @perso8, @perso9, @perso10, @codigo, @idLexnet, @provinciaLexnet, @comunidadLexnet, @cuentabanco, @estado) ";

			// The object is mutated before this call, so crearParametros already sees the
			// generated code.
			int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(juzgado));
			
			// Returns the code the row was inserted with, whether supplied or generated. The
			// caller's object holds the same value because it was updated in place.
			return juzgado.codjuzga;
		}

		/// <summary>
		/// Función que busca un juzgado por su código
		/// y devuelve un objeto juzgado
		/// </summary>
		public juzgado Find(string instancia, int numEmpresa, int codjuzga, bool throwIfNotExists = true)
		{
			// The column list matches exactly what getJuzgadoFromDataRow reads.
			string consulta = "SELECT codjuzga, juzgado, direccion, poblacionjuz, codpostal, provincia, nacionalidad, email, pagweb, telefono, telefono2, telefono3, fax, notas, perso1, perso2, perso3, perso8, perso9, perso10, codigo, idLexnet, provinciaLexnet, comunidadLexnet, cuentabanco, estado FROM juzgado WHERE codjuzga = @codjuzga ";

			List<Parametro> parametros = new List<Parametro>();
			            parametros.Add(new Parametro(DbType.Int32, "codjuzga", codjuzga));


			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

			// Only the first row is mapped, since codjuzga is expected to identify a single court.
			if (dt.Rows.Count > 0)
				return getJuzgadoFromDataRow(dt.Rows[0]);
			else
			{
				// By default a missing code throws InstanceNotFoundException with the message
				// "<code> juzgado". Passing false returns null instead, which the caller must
				// check.
				if (throwIfNotExists)
					throw new InstanceNotFoundException(codjuzga.ToString() + " juzgado");
				else
					return null;
			}
		}


		public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
		{
			// The value is bound as @valor with the DbType the caller gives, so tipo should match
			// the column being compared. Every column of the matching courts comes back as a
			// DataTable.
			string sql = string.Format("SELECT * FROM juzgado WHERE {0} = @valor", campo);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(tipo, "valor", valor));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
		}

		/// <summary>
		/// Función que elimina una juzgado
		/// </summary>
		public void Remove(string instancia, int numEmpresa, int codjuzga)
		{
			// The code is bound as an Int32 parameter, so exactly the rows with that code are
			// deleted.
			string consulta = "DELETE juzgado WHERE codjuzga = @codjuzga ";

			List<Parametro> parametros = new List<Parametro>();
			            parametros.Add(new Parametro(DbType.Int32, "codjuzga", codjuzga));

			int numeroRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

			// When no row was deleted the method throws, so removing an unknown code fails instead
			// of passing silently.
			if (numeroRegistros == 0)
				throw new InstanceNotFoundException(codjuzga.ToString() + " juzgado");
		}

		/// <summary>
		/// Función que actualiza una juzgado
		/// </summary>
		public void Update(string instancia, int numEmpresa, juzgado juzgado)
		{
			// The WHERE clause and the SET list both read @codjuzga, so the same value is written
			// back. This method cannot change a court's code.
			string consulta = "UPDATE juzgado SET " +
					  "codjuzga = @codjuzga, juzgado = @juzgado, direccion = @direccion, poblacionjuz = @poblacionjuz, codpostal = @codpostal, provincia = @provincia, nacionalidad = @nacionalidad, email = @email, pagweb = @pagweb, telefono = @telefono, telefono2 = @telefono2, telefono3 = @telefono3, fax = @fax, notas = @notas, perso1 = @perso1, perso2 = @perso2, perso3 = @perso3, perso8 = @perso8, perso9 = @perso9, perso10 = @perso10, codigo = @codigo, idLexnet = @idLexnet, provinciaLexnet = @provinciaLexnet, comunidadLexnet = @comunidadLexnet, cuentabanco = @cuentabanco, estado = @estado WHERE codjuzga = @codjuzga" ;

			int numeroRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(juzgado));

			// Zero affected rows means no court had that code, reported with the same exception as
			// Find and Remove.
			if (numeroRegistros == 0)
				throw new InstanceNotFoundException(juzgado.codjuzga.ToString() + " juzgado");
		}


		/// <summary>
		/// Counts every court, or, when soloContSincronizacion is true, only those with sincronizar
		/// = 1.
		/// </summary>
		public int  obtenerNumeroJuzgadosServicio(string instancia, int numEmpresa, bool soloContSincronizacion)
		{
			string sql = "select COUNT(codjuzga) from juzgado ";

			if (soloContSincronizacion)
				sql = "select COUNT(codjuzga) from juzgado where sincronizar = 1 ";

			List<string> icampos = new List<string>();
			icampos.Add("codjuzga");

			// COUNT returns an int in SQL Server, so the boxed result unboxes directly to int.
			return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null);
		}


        /// <summary>
        /// Función auxiliar que devuelve los datos para construir el árbol
        /// </summary>
        /// <returns>DataTable con los resultados</returns>
		public DataTable obtenerListaJuzgados(string instancia, int numEmpresa, bool soloContSincronizacion, string filtroAdicional)
		{
			// Returns a fixed column subset, not the full row, so it cannot be fed to
			// getJuzgadoFromDataRow.
			string sql = "SELECT codjuzga, juzgado, telefono, direccion, poblacionjuz, fax, email, codpostal, provincia, pagweb, telefono2, telefono3, notas, estado, idLexnet, comunidadLexnet, provinciaLexnet FROM juzgado ";
            
			// The connector starts as WHERE and becomes AND once a condition has been added. With
			// both filters the SQL reads "... WHERE sincronizar = 1 AND <filtro>". With only the
			// extra filter it reads "... WHERE <filtro>".
			string conectorFiltros = " WHERE ";

			if (soloContSincronizacion)
			{
				sql += conectorFiltros + " sincronizar = 1";
				conectorFiltros = " AND ";
			}
					
			if (!string.IsNullOrEmpty(filtroAdicional))
			{
				// filtroAdicional must be a complete SQL condition on juzgado columns; it is
				// appended as text.
				sql += conectorFiltros + filtroAdicional;
				conectorFiltros = " AND ";
			}
	
			// Highest code first. With codes assigned as maximum plus one, that puts the most
			// recently numbered courts on top.
			sql += " ORDER BY juzgado.codjuzga DESC";

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, null);
		}

		/// <summary>
		/// Recupera los juzgados con sus datos de contacto, opcionalmente los de un expediente
		/// </summary>
		public DataTable obtenerListaJuzgadosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
		{
			// The principal column, a constant 1 cast to smallint, is added only when
			// soloConCorreo is true. The result's column set therefore depends on that flag.
			string soloConCorreoString = soloConCorreo ? ", CAST(1 as smallint) as principal " : " ";
			// Aliases give the rows a contact shape of nombre, movil, nifcif, domicilio and
			// poblacion. The mobile column is filled from telefono2 and nifcif is always empty.
			// The literal 3 is formatted in as tipoOrigen, and every row is tagged 'Juzgado' as
			// tipoImplicado.
			string sql = "select juzgado as nombre, telefono, telefono2 as movil, '' as nifcif, direccion as domicilio, poblacionjuz as poblacion, " +
						string.Format("email, provincia, {0} as tipoOrigen , 'Juzgado' as tipoImplicado ", 3) +
			  soloConCorreoString + "from juzgado where 1=1 ";

			//Filtros
			if (soloConCorreo) sql += " AND email is not null AND email not like '' ";
			// "where 1=1" above lets each filter here be appended with a leading AND, whatever
			// combination is present.
			if (!string.IsNullOrEmpty(filtroAdicional)) sql = sql + " AND " + filtroAdicional;

			// With both case keys, only courts linked to that case through expjuzga are returned.
			if (inumexp.HasValue && iyear.HasValue)
			{
				sql += " AND codjuzga in (select codjuzga  from expjuzga where numexp=" + inumexp + " and iyear=" + iyear + " )";
			}
			else
				if (inumexp.HasValue) 
					sql += " AND codjuzga  = -1 ";

			// Sorted by court name, unlike obtenerListaJuzgados, which sorts by code.
			sql += " order by juzgado asc";

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, null);
		}

		/// <summary>
		/// Recupera los expedientes del juzgado.
		/// </summary>
		/// <param name="codjuzga">Código del juzgado.</param> 
		/// <returns>DataTable de expedientes.</returns>
		public DataTable obtenerExpedientesJuzgado(string instancia, int numEmpresa, int codjuzga, string camposAdicionales = "")
		{
			// The parameter list travels with the join fragment, so @codjuzga is bound when the
			// case query runs.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "codjuzga", codjuzga));

			// The fragment refers to e.inumexp and e.iyear, so it only fits a receiving query that
			// names its case table e. It limits the case list to files linked to this court.
			String join = " join expjuzga on expjuzga.numexp=e.inumexp and expjuzga.iyear=e.iyear "+
					" where expjuzga.codjuzga=@codjuzga ";
			// Both boolean arguments are passed as false and the extra columns as given; the
			// result is whatever obtenerListaExpedientes returns.
			return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, join, parametros, camposAdicionales, null, false, false);
		}

		/// <summary>
		/// Recupera los juzgados del expediente
		/// </summary>
		public DataTable obtenerJuzgadosExpediente(string instancia, int numEmpresa, int inumexp, int anho, bool obtenerCampoProdecimiento)
		{
			// The LEFT JOIN keeps link rows whose codjuzga has no matching court; their court
			// columns come back null. The flag fills {0} with P.procedimiento and {1} with the
			// join to procedi, and both placeholders are driven by the same flag so the column is
			// never selected without its join.
			string sSQL = string.Format(@"select E.*,C.juzgado, C.poblacionjuz, C.telefono, C.telefono2, C.telefono3, 
												C.fax, C.email, 
												C.direccion, C.poblacionjuz, 
												C.idLexnet, C.comunidadLexnet, C.provinciaLexnet {0} 
												from expjuzga E 
												left join juzgado C on E.codjuzga=C.codjuzga 
												{1}
												where E.numexp=@inumexp and E.iyear=@iyear ", obtenerCampoProdecimiento ? ",P.procedimiento" : "", obtenerCampoProdecimiento ? "left join procedi P on E.codTipoProcedimiento = P.codproce " : "");

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", anho));

			// numexp, iyear and linea are the three columns that identify one link row, the same
			// key that actualizarExpjuzga and buscarExpjuzga use.
			List<string> iclaves = new List<string>() { "numexp", "iyear", "linea" };
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros, iclaves);
			return dt;
		}

		/// <summary>
		/// Retorna la línea del juzgado dentro del expediente, null si no existe
		/// </summary>
		/// <param name="codjuzga"></param>
		public int? buscarRelacionJuzgadoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codjuzga)
		{
			// TOP 1 returns a single line even when the court is linked to the case more than
			// once. With no ORDER BY, which of those lines comes back is not fixed.
			string sSQL = "SELECT TOP 1 linea FROM expjuzga WHERE numexp = @inumexp AND iyear = @iyear AND codjuzga = @codjuzga";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "codjuzga", codjuzga));

			object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);

            // The result is null when no row matched and DBNull when the row's linea is NULL; both
            // give a null result.
            if (valor != null && valor != DBNull.Value)
                return Convert.ToInt32(valor);
			return null;
		}
		
		/// <summary>
		/// Recupera los juzgado de un expediente.
		/// </summary>
		/// <param name="claveExp">Clave del expediente.</param>
		/// <returns>Listado de juzgados del expediente.</returns>
		public IEnumerable<juzgado> obtenerJuzgadosExpediente(string instancia, int numEmpresa, Key<expedien> claveExp)
		{
			// The INNER JOIN drops link rows that point at a missing court, unlike the LEFT JOIN
			// in the other overload. Every juzgado column is selected, which getJuzgadoFromDataRow
			// needs.
			const string sql = "SELECT j.* FROM juzgado j inner join expjuzga ej on j.codjuzga = ej.codjuzga where ej.numexp=@inumexp and ej.iyear=@iyear ";

			List<Parametro> parametros = new List<Parametro>();
			// The key is read by field name "inumexp" and "iyear", so claveExp must carry those
			// entries.
			parametros.Add(new Parametro(DbType.Int32, "inumexp", claveExp["inumexp"]));
			parametros.Add(new Parametro(DbType.Int32, "iyear", claveExp["iyear"]));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);

			// The query is deferred. The DataTable is already loaded, but rows are mapped each
			// time the result is enumerated, producing new juzgado objects on every pass.
			return from DataRow x in dt.Rows select (getJuzgadoFromDataRow(x));
		}

		/// <summary>
		/// Crea un nuevo expjuzga
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="expjuzga">expjuzga</param> 
		/// <returns>el número de línea generado en el expediente</returns>
		public int crearExpjuzga(string instancia, int numEmpresa, expjuzga expjuzga)
		{
			// Line numbers run per case file. The next one is one above the highest existing line
			// for numexp and iyear.
			string sql = "SELECT Max(linea) as linea  FROM expjuzga WHERE numexp = @numexp and iyear=@iyear";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "numexp", expjuzga.numexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", expjuzga.iyear));

			object retorno = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));

			int nuevoNumLinea = 1;
			if (retorno != null)
				nuevoNumLinea = (int)retorno + 1;

			// Set on the entity before CrearParametrosExpjuzga runs, so @linea carries the new
			// number into the INSERT.
			expjuzga.linea = nuevoNumLinea;

			// After the INSERT, SCOPE_IDENTITY() returns the identity value generated in this
			// scope, and it is stored in the output parameter @idRetorno.
			sql =
			" INSERT INTO [expjuzga] " +
			" (" +
			"     numexp," +
			"     iyear," +
			"     linea," +
			"     codjuzga," +
			"     numasunto," +
			"     faseproc," +
			"     estado1," +
			"     estado2," +
			"     posicion," +
			"     NIG," +
			"     principal," +
			"     fcuantia," +
			"     intereses," +
			"     costas," +
			"     bIndeterminada," +
			"     tipo," +
			"     numero," +
			"     fecha," +
			"     fallo," +
			"     resultado," +
			"     FechaCierre," +
			"     fcuantiaReconocidas," +
			"     interesesReconocidos," +
			"     costasReconocidas," +
			"     bIndeterminadaReconocida," +
			"     codTipoProcedimiento " +
			" ) " +
			" VALUES " +
			" (" +
			"     @numexp," +
			"     @iyear," +
			"     @linea," +
			"     @codjuzga," +
			"     @numasunto," +
			"     @faseproc," +
			"     @estado1," +
			"     @estado2," +
			"     @posicion," +
			"     @NIG," +
			"     @principal," +
			"     @fcuantia," +
			"     @intereses," +
			"     @costas," +
			"     @bIndeterminada," +
			"     @tipo," +
			"     @numero," +
			"     @fecha," +
			"     @fallo," +
			"     @resultado," +
			"     @FechaCierre," +
			"     @fcuantiaReconocidas," +
			"     @interesesReconocidos," +
			"     @costasReconocidas," +
			"     @bIndeterminadaReconocida," +
			"     @codTipoProcedimiento " +
			" ) " +
			" SET @idRetorno = SCOPE_IDENTITY() ";

			// Built directly as a SqlParameter because it has to be an output parameter. It is
			// handed to the write helper next to the entity's ordinary parameters.
			System.Data.SqlClient.SqlParameter idRetornoParam = new System.Data.SqlClient.SqlParameter();
			idRetornoParam.DbType = DbType.Int32;
			idRetornoParam.ParameterName = "@idRetorno";
			idRetornoParam.Value = 0;
			idRetornoParam.Direction = ParameterDirection.Output;

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, expjuzga.CrearParametrosExpjuzga(), idRetornoParam);

			// The output value is only available after execution. It becomes the entity's
			// idExpJuzga, the key used by eliminarExpjuzga(id) and by the intervening-party
			// tables.
			expjuzga.idExpJuzga = Convert.ToInt32(idRetornoParam.Value);

			// Returns the line number, not the identity; the identity is left on the entity.
			return nuevoNumLinea;
		}

		/// <summary>
		/// Marca como principal un interviniente de Pro Contrario o de Contrario (en expjuzga)
		/// </summary>
		internal int marcarPrincipalInterviniente(string instancia, int numEmpresa, int cod, TipoInterviniente tipo, int inumexp, int iyear, int? idExpJuzga)
		{
			// The intervention type picks the table and its code column. Any type other than
			// Contrario or ProcuradorContrario returns 0 without touching the database.
			string tabla;
			string campo = "";
			switch (tipo)
			{
				case TipoInterviniente.Contrario:
					tabla = "exclicon";
					campo = "icodclicon";
					break;
				case TipoInterviniente.ProcuradorContrario:
					tabla = "exprocon";
					campo = "icodpro";
					break;
				default:
					return 0;
			}

			// One UPDATE sets principal to 1 for rows whose code equals cod and to 0 for every
			// other row of the same case and phase, so the previous principal is cleared in the
			// same statement. A null phase is matched with IS NULL because "= NULL" never matches
			// in SQL.
			string sql = string.Format(@"
				UPDATE {0} SET principal = 
				CASE WHEN {1} = @id THEN 1 ELSE 0 END
				WHERE inumexp = @inumexp and iyear = @iyear and idExpJuzga {2}", tabla, campo, idExpJuzga.HasValue ? "= @idExpJuzga" : "IS NULL");

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(System.Data.DbType.Int32, "id", cod));
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			// @idExpJuzga is added only when the SQL text references it, keeping parameters and
			// placeholders in step.
			if (idExpJuzga.HasValue)
				parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

			// The count covers every row in the group, both those set to 1 and those set to 0.
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Actualiza un expjuzga
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="expjuzga">expjuzga</param> 
		public void actualizarExpjuzga(string instancia, int numEmpresa, expjuzga expjuzga)
		{
			// The row is located by numexp, iyear and linea, taken from the entity's own
			// parameters. idExpJuzga and those key columns are not in the SET list, so they never
			// change.
			string sql =
					   " UPDATE [expjuzga] SET " +
					   "      codjuzga = @codjuzga," +
					   "      numasunto = @numasunto," +
					   "      faseproc = @faseproc," +
					   "      estado1 = @estado1," +
					   "      estado2 = @estado2," +
					   "      posicion = @posicion," +
					   "      NIG = @NIG," +
					   "      principal = @principal," +
					   "      fcuantia = @fcuantia," +
					   "      intereses = @intereses," +
					   "      costas = @costas, " + 
					   "      bIndeterminada = @bIndeterminada, " +
					   "      tipo = @tipo, " +
					   "      numero = @numero, " +
					   "      fecha = @fecha, " +
					   "      fallo = @fallo, " +
					   "      resultado = @resultado, " +
					   "      FechaCierre = @FechaCierre, " +
					   "      fcuantiaReconocidas = @fcuantiaReconocidas, " +
					   "      interesesReconocidos = @interesesReconocidos, " +
					   "      costasReconocidas = @costasReconocidas, " +
					   "      bIndeterminadaReconocida = @bIndeterminadaReconocida, " +
					   "      codTipoProcedimiento = @codTipoProcedimiento " +
					   "  WHERE " +
					   "      numexp = @numexp AND " +
					   "      iyear = @iyear AND " +
					   "      linea = @linea ";

			int numeroRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, expjuzga.CrearParametrosExpjuzga());
		}

		/// <summary>
		/// Elimina un expjuzga
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="idExpJuzga">idExpJuzga</param> 
		public void eliminarExpjuzga(string instancia, int numEmpresa, int idExpJuzga)
		{
			// Deletes by identity. This id is the one crearExpjuzga stores on the entity.
			string sql =
					   " DELETE [expjuzga] " +
					   " WHERE idExpJuzga = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", idExpJuzga));

			int numeroRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			// Only when exactly one link row was removed are the intervening parties of that phase
			// deleted. An unknown id leaves exclicon and exprocon untouched.
			if (numeroRegistros == 1)
			{
				//Borrar los intervinientes de la fase
				sql = "DELETE FROM [exclicon] WHERE idExpJuzga IS NOT NULL AND idExpJuzga = @id";
                // The same parameter list is reused, since all three statements bind the phase id
                // as @id.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
                
                sql = "DELETE FROM [exprocon] WHERE idExpJuzga IS NOT NULL AND idExpJuzga = @id";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            }
		}

		/// <summary>
		/// Elimina un expjuzga
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="numexp">número de expediente</param> 
		/// <param name="iyear">año del expediente</param> 
		/// <param name="linea">número de línea</param> 
		public void eliminarExpjuzga(string instancia, int numEmpresa, int numexp, int iyear, int linea)
		{
			// This overload deletes only the link row found by case and line. Unlike the id
			// overload, it leaves the phase's rows in exclicon and exprocon in place.
			string sql =
					   " DELETE [expjuzga] " +
					   " WHERE " +
					   "      numexp = @numexp AND " +
					   "      iyear = @iyear AND " +
					   "      linea = @linea ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "numexp", numexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));

			int numeroRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Busca un expjuzga
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="numexp">número de expediente</param> 
		/// <param name="iyear">año del expediente</param> 
		/// <param name="linea">número de línea</param> 
		public expjuzga buscarExpjuzga(string instancia, int numEmpresa, int numexp, int iyear, int linea)
		{
			// Selects every expjuzga column, since expjuzga.FromDataRow builds the entity from the
			// whole row.
			string sql =
					   " SELECT * FROM [expjuzga] " +
					   " WHERE " +
					   "      numexp = @numexp AND " +
					   "      iyear = @iyear AND " +
					   "      linea = @linea ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "numexp", numexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);

			// Returns null when the key matches nothing; the first row is used otherwise.
			if (dt.Rows.Count > 0)
			{
				DataRow filaJuzgado = dt.Rows[0];
				return expjuzga.FromDataRow(filaJuzgado);
			}
			else
				return null;
		}

		/// <summary>
		/// Indica si el expediente no tiene más expjuzga que el indicado
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <param name="numexp">número de expediente</param> 
		/// <param name="iyear">año del expediente</param> 
		/// <param name="id">idExpJuzga</param> 
		public bool esUltimaFaseConIntervinientes(string instancia, int numEmpresa, int numexp, int iyear, int id)
		{
			// Looks for any other link row of the same case. The "OR idExpJuzga IS NULL" term
			// keeps rows with a null id, which "<>" alone would drop because comparing with NULL
			// is never true.
			string sql =
					   " SELECT * FROM [expjuzga] " +
					   " WHERE " +
					   "      numexp = @numexp AND " +
					   "      iyear = @iyear AND " +
					   "      (idExpJuzga <> @idExpJuzga OR idExpJuzga IS NULL) ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "numexp", numexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", id));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);

			// True when the case has no link row besides the given one. With an id that does not
			// belong to the case, it is true only if the case has no link rows at all.
			return dt.Rows.Count == 0;
		}

		/// <summary>
		/// Función auxiliar que devuelve los datos para el sistema móvil
		/// </summary>
		/// <param name="instancia">instancia de la empresa</param>
		/// <param name="numEmpresa">número de la empresa</param>
		/// <returns>DataTable con los resultados</returns>
		public DataTable obtenerListaJuzgadosMovil(string instancia, int numEmpresa)
		{
			// Renames columns to the shape the mobile listing expects: codjuzga becomes clave, fax
			// is returned as movil, and estado as estadocli. Sorted by court name.
			const string sql = "select codjuzga as clave, juzgado as nombre, telefono, poblacionjuz as poblacion, email, fax as movil, telefono2, telefono3, estado as estadocli from juzgado order by juzgado asc";

			List<string> icampos = new List<string>();
			icampos.Add("codjuzga");

			// The list naming codjuzga is passed as the helper's fourth argument, the same slot
			// obtenerJuzgadosExpediente fills with its key columns.
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, icampos);
		}
	}
}
