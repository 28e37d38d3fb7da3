/*
 * Reads and writes the UsuariosAuto table through the shared connection from
 * ObtenerConfiguracion.getConexionTablaComun(instancia). Rows of all companies therefore sit in
 * one table and are told apart by the iCodEmpresa column, not by the connection. Create, update
 * and delete share one parameter builder, and the insert returns the new identity through an
 * output parameter. Lookups map the first matching row into an entity, either by id or by company
 * plus TipoUsuarioCloud, and a separate query returns the highest id for a company. Two internal
 * members pass instancia and the fixed table name to the factory's generic adapter and filter
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace Modelo.DAOs.UsuariosAutoDao
{
	/// <summary>
	/// Clase UsuariosAutoDaoSqlServer DAO de UsuariosAuto
	/// </summary>
	public class UsuariosAutoDaoSqlServer 
	{


		/// <summary>
		/// Passes instancia itself, not a resolved connection, together with the fixed table name,
		/// the requested fields and the SqlFilter; the factory builds the returned DbDataAdapter
		/// from them.
		/// </summary>
		internal DbDataAdapter ObtenerDataAdapter(string instancia, string[] campos, Modelo.DAOs.Factorias.SqlFilter filtro)
		{
			return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ObtenerDataAdapterTabla(instancia, "UsuariosAuto", campos, filtro);
		}

		/// <summary>
		/// Returns the filtered UsuariosAuto rows as a DataTable via the factory's
		/// obtenerTablaFiltro, again passing instancia rather than a connection.
		/// </summary>
		internal DataTable obtenerUsuariosAutoFiltro(string instancia, Modelo.DAOs.Factorias.SqlFilter filtro)
		{
			return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.obtenerTablaFiltro(instancia, "UsuariosAuto", filtro);
		}
		
		/// <summary>
		/// Parámetros para guardar o actualizar
		/// </summary>
		/// <param name="UsuariosAuto"></param>
		/// <returns></returns>
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosUsuariosauto(Modelo.Entidades.UsuariosAuto UsuariosAuto)
		{
			// X1, V3, V4, V5, V7 and V8 are bound as Boolean, and every other field as Int32. id
			// is included but is referenced only by the update's WHERE clause.
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", UsuariosAuto.id));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iCodEmpresa", UsuariosAuto.iCodEmpresa));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipousuario", UsuariosAuto.tipousuario));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "crearAl", UsuariosAuto.crearAl));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "criterio", UsuariosAuto.criterio));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "destinatarioCorreo", UsuariosAuto.destinatarioCorreo));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iCodOpe_cuencorreo", UsuariosAuto.iCodOpe_cuencorreo));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iLinea_cuencorreo", UsuariosAuto.iLinea_cuencorreo));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "X1", UsuariosAuto.X1));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "V3", UsuariosAuto.V3));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "V4", UsuariosAuto.V4));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "V5", UsuariosAuto.V5));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "V7", UsuariosAuto.V7));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "V8", UsuariosAuto.V8));
			
			return parametros;
		}
		
		/// <summary>
		/// Crear un registro en la tabla UsuariosAuto
		/// </summary>
		/// <param name="UsuariosAuto">Entidad</param>
		/// <returns>Retorna el identificador del registro creado</returns>
		public int crearUsuariosauto(string instancia, Modelo.Entidades.UsuariosAuto UsuariosAuto)
		{
			// Every column except id is inserted. SCOPE_IDENTITY() in the same batch returns the
			// identity this INSERT created, not one from another scope.
			string isql = " INSERT INTO [UsuariosAuto]  ("
					+ "      iCodEmpresa,"
					+ "      tipousuario,"
					+ "      crearAl,"
					+ "      criterio,"
					+ "      destinatarioCorreo,"
					+ "      iCodOpe_cuencorreo,"
					+ "      iLinea_cuencorreo,"
					+ "      X1,"
					+ "      V3,"
					+ "      V4,"
					+ "      V5,"
					+ "      V7,"
					+ "      V8"
					+ "  )  VALUES  ("
					+ "      @iCodEmpresa,"
					+ "      @tipousuario,"
					+ "      @crearAl,"
					+ "      @criterio,"
					+ "      @destinatarioCorreo,"
					+ "      @iCodOpe_cuencorreo,"
					+ "      @iLinea_cuencorreo,"
					+ "      @X1,"
					+ "      @V3,"
					+ "      @V4,"
					+ "      @V5,"
					+ "      @V7,"
					+ "      @V8"
					+ "  )  SET @idRetorno = SCOPE_IDENTITY() ";


			// Output parameter that holds the new id. It is passed beside the entity parameters
			// and read once the write call returns.
			SqlParameter sp= new SqlParameter();
			sp.DbType= System.Data.DbType.Int32;
			sp.ParameterName= "@idRetorno";
			sp.Value= 0;
			sp.Direction=ParameterDirection.Output;
			// The common-table connection is used, so the entity's iCodEmpresa is the only thing
			// tying the new row to a company.
			Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), isql, crearParametrosUsuariosauto(UsuariosAuto),sp);
			// Convert.ToInt32 turns the numeric produced by SCOPE_IDENTITY() into an int; for
			// example, an identity of 15 returns 15.
			return Convert.ToInt32(sp.Value);
		}
		
		/// <summary>
		/// Actualziar un registro en la tabla UsuariosAuto
		/// </summary>
		/// <param name="UsuariosAuto">Entidad</param>
		public void actualizarUsuariosauto(string instancia, Modelo.Entidades.UsuariosAuto UsuariosAuto)
		{
			// Overwrites all thirteen data columns, including iCodEmpresa, so an update can move a
			// row to another company. Fields left unset on the entity are written as well.
			string isql = " UPDATE [UsuariosAuto] SET "
						+ "      iCodEmpresa = @iCodEmpresa,"
						+ "      tipousuario = @tipousuario,"
						+ "      crearAl = @crearAl,"
						+ "      criterio = @criterio,"
						+ "      destinatarioCorreo = @destinatarioCorreo,"
						+ "      iCodOpe_cuencorreo = @iCodOpe_cuencorreo,"
						+ "      iLinea_cuencorreo = @iLinea_cuencorreo,"
						+ "      X1 = @X1,"
						+ "      V3 = @V3,"
						+ "      V4 = @V4,"
						+ "      V5 = @V5,"
						+ "      V7 = @V7,"
						+ "      V8 = @V8"
					+ "  WHERE "
					+ "      id = @id ";


			// resul is not examined, so an id with no row leaves the table untouched and the
			// caller is not told.
			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), isql, crearParametrosUsuariosauto(UsuariosAuto));
		}
		
		/// <summary>
		/// Eliminar una entidad UsuariosAuto
		/// </summary>
		/// <param name="id">Identificador de UsuariosAuto a eliminar</param>
		public  void eliminarUsuariosauto(string instancia, int id)
		{
			// Deletes by id alone, with no iCodEmpresa condition, so the id by itself decides
			// which company's row is removed.
			string isql = " DELETE [UsuariosAuto]  WHERE "
					+ "      id = @id ";


			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));// primerParametro

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), isql, parametros);
		}
		
		/// <summary>
		/// Obtiene la entidad Usuariosauto representada por una fila de la tabla
		/// </summary>
		/// <param name="fila">Fila de la tabla</param>
		/// <returns>Entidad Usuariosauto</returns>
		private Modelo.Entidades.UsuariosAuto getUsuariosautoFromDataRow(DataRow fila)
		{
			// id, iCodEmpresa, tipousuario, criterio and the six boolean columns use Convert,
			// which throws on DBNull, so those columns must hold values. crearAl,
			// destinatarioCorreo, iCodOpe_cuencorreo and iLinea_cuencorreo go through
			// getNullableInt.
			Modelo.Entidades.UsuariosAuto UsuariosAuto = new Modelo.Entidades.UsuariosAuto();
			UsuariosAuto.id = Convert.ToInt32(fila["id"]);
			UsuariosAuto.iCodEmpresa = Convert.ToInt32(fila["iCodEmpresa"]);
			UsuariosAuto.tipousuario = Convert.ToInt32(fila["tipousuario"]);
			UsuariosAuto.crearAl = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["crearAl"]);
			UsuariosAuto.criterio = Convert.ToInt32(fila["criterio"]);
			UsuariosAuto.destinatarioCorreo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["destinatarioCorreo"]);
			UsuariosAuto.iCodOpe_cuencorreo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["iCodOpe_cuencorreo"]);
			UsuariosAuto.iLinea_cuencorreo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["iLinea_cuencorreo"]);
			UsuariosAuto.X1 = Convert.ToBoolean(fila["X1"]);
			UsuariosAuto.V3 = Convert.ToBoolean(fila["V3"]);
			UsuariosAuto.V4 = Convert.ToBoolean(fila["V4"]);
			UsuariosAuto.V5 = Convert.ToBoolean(fila["V5"]);
			UsuariosAuto.V7 = Convert.ToBoolean(fila["V7"]);
			UsuariosAuto.V8 = Convert.ToBoolean(fila["V8"]);
			return UsuariosAuto;
		}
		
		/// <summary>
		/// Obtiene una entidad UsuariosAuto con el Identificador especificado
		/// </summary>
		/// <param name="id">Identificador de Usuariosauto</param>
		/// <returns>Entidad UsuariosAuto</returns>
		public Modelo.Entidades.UsuariosAuto buscarUsuariosauto(string instancia, int id)
		{
			// SELECT * must supply every column name that getUsuariosautoFromDataRow reads.
			string isql = " SELECT * FROM [UsuariosAuto]  WHERE "
					+ "      id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), isql, parametros);
			// Maps only the first row, and returns null when no row has that id.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getUsuariosautoFromDataRow(fila);
			} else 
				return null;
		}
		
		/// <summary>
		/// Obtiene la entidad UsuariosAuto de una empresa y un tipo de usuario
		/// </summary>
		/// <returns>Entidad UsuariosAuto</returns>
		public Modelo.Entidades.UsuariosAuto buscarUsuariosauto(string instancia, int numEmpresa, Modelo.Entidades.TipoUsuarioCloud tipousuario)
		{
			// Filters on both company and user type. Since the table holds every company's rows,
			// iCodEmpresa stands in for the per-company connection used by the other DAOs.
			string isql = " SELECT * FROM [UsuariosAuto]  WHERE "
					+ "      iCodEmpresa = @iCodEmpresa AND tipousuario = @tipousuario";
        
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iCodEmpresa", numEmpresa));
			// The enum is cast to int to match the integer tipousuario column; a member whose
			// value is 2 binds 2.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipousuario", (int) tipousuario));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), isql, parametros);
			// If several rows share the same company and type, only the first row returned is
			// mapped. When none exist the method returns null.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getUsuariosautoFromDataRow(fila);
			} else 
				return null;
		}

		/// <summary>
		/// Returns the largest id among the company's rows, or 0 when it has none. Ids come from
		/// one identity column shared by all companies, so this is not a per-company counter. For
		/// example, rows with ids 4 and 9 for company 3 give 9.
		/// </summary>
		public int? buscarUltimoId(string instancia, int numEmpresa)
		{
			string isql = " SELECT max(id) as 'maxcodigo' FROM [UsuariosAuto]  WHERE "
					+ "      iCodEmpresa = @iCodEmpresa ";
        
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iCodEmpresa", numEmpresa));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), isql, parametros);
			// MAX with no GROUP BY returns one row even when nothing matches, so the null branch
			// is reached only if the read yields no rows at all.
			if (datos.Rows.Count > 0) {
				// A company with no rows gives a NULL maximum, which the DBNull test turns into 0.
				// The (int) unboxing requires the maxcodigo value to be a boxed int, so it depends
				// on id being an int column.
				return (datos.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)datos.Rows[0]["maxcodigo"]);
			} else 
				return null;
		}
	}
}
