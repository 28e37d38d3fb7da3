/*
 * Reads and writes e-mail address rows in the diremail table of one company's database, plus a
 * combined listing that also draws on customer addresses. Each method resolves the connection from
 * the instance and company number, builds a parameterized SQL statement, and passes it to
 * FactoriaConexionSqlServer, using ejecutarConsultaEscritura for changes and
 * ejecutarConsultaLectura for queries that return a DataTable. Rows are identified by id and
 * grouped by owner through the origen and codigo pair, with principal marking the owner's main
 * addresses. The class holds no state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.CorreoDao
{
    public class DiremailDaoSqlServer
    {
		public Int32 CrearDiremail(string instancia, int numEmpresa, diremail diremail)
		{
			string strSQLCmd;
			Int32 inxRetorno = 0;

			// The output parameter is passed separately from the entity's parameters. Its Value
			// only holds the new id after ejecutarConsultaEscritura returns, so it is read
			// afterwards.
			SqlParameter RetornarId = new SqlParameter();
			RetornarId.DbType = DbType.Int32;
			RetornarId.ParameterName = "@idRetorno";
			RetornarId.Value = 0;
			RetornarId.Direction = ParameterDirection.Output;

			strSQLCmd =
				" INSERT INTO [diremail] " +
				" ( " +
				"     codigo, " +
				"     email, " +
				"     principal, " +
				"     origen, " +
				"     estado " +
				" ) " +
				" VALUES " +
				" ( " +
				"     @codigo, " +
				"     @email, " +
				"     @principal, " +
				"     @origen, " +
				"     @estado " +
				" ) " +
				" SET @idRetorno = SCOPE_IDENTITY() ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, diremail.CrearParametros(diremail), RetornarId);
			inxRetorno = Convert.ToInt32(RetornarId.Value);
			return inxRetorno;
		}


		public void ActualizarDiremail(string instancia, int numEmpresa, diremail diremail)
		{
			string strSQLCmd;
			int count;

			strSQLCmd =
				" UPDATE [diremail] SET " +
				"     codigo = @codigo, " +
				"     email = @email, " +
				"     principal = @principal, " +
				"     origen = @origen, " +
				"     estado = @estado " +
				" WHERE " +
				"     id = @id ";

			count = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, diremail.CrearParametros(diremail));
			if (count == 0) { /*ERROR: DATOS MODIFICADOS POR OTRO USUARIO*/ }
		}


		public void EliminarDiremail(string instancia, int numEmpresa, int id)
		{
			string strSQLCmd;

			strSQLCmd =
				" DELETE [diremail] " +
				" WHERE " +
				"     id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			var count = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros);
			if (count == 0) { /*ERROR: DATOS MODIFICADOS POR OTRO USUARIO*/ }
		}

		/// <summary>
		/// Removes all addresses of one owner at once. A single call can delete several rows when
		/// origen and codigo match more than one.
		/// </summary>
		public void EliminarDiremailCodigo(string instancia, int numEmpresa, int origen, int codigo)
		{
			string strSQLCmd;

			strSQLCmd =
				" DELETE [diremail] " +
				" WHERE " +
				"     codigo = @codigo" +
				"  AND  origen = @origen";


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			parametros.Add(new Parametro(DbType.Int32, "origen", origen));

			var count = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros);
			if (count == 0) { /*ERROR: DATOS MODIFICADOS POR OTRO USUARIO*/ }
		}

		/// <summary>
		/// Returns the entity mapped from the first matching row, or null when no row has that id.
		/// </summary>
		public diremail BuscarDiremail(string instancia, int numEmpresa, int id)
		{
			string strSQLCmd;

			strSQLCmd =
				" SELECT * FROM [diremail] " +
				" WHERE " +
				"     id = @id ";


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros);
			if (registros.Rows.Count > 0)
			{
				DataRow registro = registros.Rows[0];
				return diremail.FromDataRow(registro);
			}
			return null;
		}

		/// <summary>
		/// Lists all addresses of one owner as raw rows, passing "id" to the read helper as its
		/// column ordering list.
		/// </summary>
		public DataTable ObtenerListaDiremail(string instancia, int numEmpresa, int origen, int codigo)
		{
			string strSQLCmd;

			strSQLCmd =
				 " SELECT * FROM [diremail] " +
				 " WHERE " +
				 "     origen = @origen" +
				 " AND " +
				 "     codigo = @codigo"
				 ;


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "origen", origen));
			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			List<String> ordenColumnas = new List<string>();
			ordenColumnas.Add("id");

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros, ordenColumnas);
			return registros;
		}

		/// <summary>
		/// Same filter as ObtenerListaDiremail plus principal = 1. It can return several rows,
		/// because HacerDiremailPrincipal sets the flag without clearing it on the owner's other
		/// rows.
		/// </summary>
		public DataTable ObtenerListaDiremailPrincipal(string instancia, int numEmpresa, int origen, int codigo)
		{
			string strSQLCmd;

			strSQLCmd =
				 " SELECT * FROM [diremail] " +
				 " WHERE " +
				 "     origen = @origen" +
				 " AND " +
				 "     codigo = @codigo" +
				 " and " +
				 "     principal = 1"
				 ;


			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "origen", origen));
			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			List<String> ordenColumnas = new List<string>();
			ordenColumnas.Add("id");

			DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros, ordenColumnas);
			return registros;
		}

        /// <summary>
        /// Merges the customer addresses in diremailcli, limited by the joins to customers with a
        /// matching tipoficherocli entry, with the rows of diremail. GROUP BY then yields one row
        /// per distinct email and Estado pair. An empty filtroEstado or email skips that filter.
        /// </summary>
        public DataTable ObtenerListaEmailsUnion(string instancia, int numEmpresa, string filtroEstado, String email = "")
        {
            String filtroConsulta = "";

            if (filtroEstado != "")
            {
                filtroConsulta = " WHERE estado = @estado ";
            }
            // Uses AND when the estado filter is already present and WHERE otherwise. For example,
            // filtroEstado "A" with a non-empty email gives " WHERE estado = @estado  AND  D.email
            // = @email ".
            if (email != "")
            {
                filtroConsulta += (filtroConsulta != "" ? " AND " : " WHERE ") + 
                    " D.email = @email ";
            }
          
            string strSQLCmd;
            // The same filter text goes into both halves of the UNION. Both tables are aliased D,
            // so D.email resolves in each half, and one set of @estado and @email values serves
            // both occurrences.
            strSQLCmd = String.Format(
                @"SELECT email, Estado
								FROM (SELECT D.icodcli AS Codigo, D.email, ISNULL(estado, '') AS Estado
								FROM diremailcli D
								INNER JOIN clientes C ON C.icodcli = D.icodcli 
								INNER JOIN tipoficherocli T ON C.tipobd = T.tipobd 
								{0}

								UNION 

								SELECT codigo AS Codigo, email, 
								ISNULL(estado, '') AS Estado
								FROM diremail D {1} ) A GROUP BY email, Estado ",
                filtroConsulta, filtroConsulta);
      

            // Parameters are added under the same conditions that built the filter, so every
            // placeholder in the SQL has a value and no unused parameter is sent.
            List<Parametro> parametros = new List<Parametro>();

            if (filtroEstado != "")
            {
                parametros.Add(new Parametro(DbType.String, "estado", filtroEstado));
            }

            if (email != "")
            {
                parametros.Add(new Parametro(DbType.String, "email", email));
            }

            DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros);
            return registros;
        }

		/// <summary>
		/// Sets the flag on a single row, and only if that id also belongs to the given owner.
		/// Existing main addresses keep their flag.
		/// </summary>
		public void HacerDiremailPrincipal(string instancia, int numEmpresa, int origen, int codigo, int id)
		{
			string strSQLCmd;

			strSQLCmd = "UPDATE diremail SET principal = 1 WHERE codigo = @codigo AND origen = @origen AND id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "origen", origen));
			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros);

		}

		public void EliminarDireccionCorreoPrincipal(string instancia, int numEmpresa, int origen, int codigo, int id)
		{
			string strSQLCmd;

			// The flag is cleared only while the owner has more than one main address. With two
			// flagged rows the count is 2, so the target becomes 0. With one flagged row the count
			// is 1, so the row keeps principal = 1 and an owner is never left without a main
			// address by this call.
			strSQLCmd = "UPDATE diremail SET principal = CASE WHEN (SELECT COUNT(*) FROM diremail WHERE principal = 1 AND codigo = @codigo AND origen = @origen) > 1 THEN 0 ELSE principal END WHERE origen = @origen AND codigo = @codigo AND id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "origen", origen));
			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQLCmd, parametros);

		}
	}
}
