/*
 * Stores and loads rows of the TipoFactPet table through the company connection that
 * ObtenerConfiguracion.getConexionEmpresa resolves from instancia and numEmpresa. A shared builder
 * turns the entity into named, typed parameters for both insert and update. The insert returns the
 * new identity through an output parameter. The lookup by id maps the first matching row back into
 * an entity using the factory's nullable reading helpers, while delete and lookup bind only the
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Modelo.DAOs.TipoFactPetDao
{
	/// <summary>
	/// Clase TipoFactPetDaoSqlServer DAO de TipoFactPet
	/// </summary>
	public class TipoFactPetDaoSqlServer 
	{
		
		/// <summary>
		/// Parámetros para guardar o actualizar
		/// </summary>
		/// <param name="TipoFactPet"></param>
		/// <returns></returns>
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosTipofactpet(Modelo.Entidades.TipoFactPet TipoFactPet)
		{
			// Each DbType follows the field: ifrecibida is bound as Int16 and read back with
			// getNullableShort, the codes as Int32 and the texts as String. id is included, but
			// only the update's WHERE clause references it.
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", TipoFactPet.id));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sdescripcion", TipoFactPet.sdescripcion));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "itipoE", TipoFactPet.itipoE));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "itipoR", TipoFactPet.itipoR));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "stextoE", TipoFactPet.stextoE));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "stextoR", TipoFactPet.stextoR));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "ifrecibida", TipoFactPet.ifrecibida));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcliR", TipoFactPet.icodcliR));
			
			
			
			return parametros;
		}
		
		/// <summary>
		/// Crear un registro en la tabla TipoFactPet
		/// </summary>
		/// <param name="TipoFactPet">Entidad</param>
		/// <returns>Retorna el identificador del registro creado</returns>
		public int crearTipofactpet(string instancia, int numEmpresa, Modelo.Entidades.TipoFactPet TipoFactPet)
		{
			// id is omitted from the column list so the database assigns it. SCOPE_IDENTITY() in
			// the same batch then picks up the value this INSERT generated, not one from another
			// scope.
			string isql = " INSERT INTO [TipoFactPet]  ("
					+ "      sdescripcion,"
					+ "      itipoE,"
					+ "      itipoR,"
					+ "      stextoE,"
					+ "      stextoR,"
					+ "      ifrecibida,"
					+ "      icodcliR"
					+ "  )  VALUES  ("
					+ "      @sdescripcion,"
					+ "      @itipoE,"
					+ "      @itipoR,"
					+ "      @stextoE,"
					+ "      @stextoR,"
					+ "      @ifrecibida,"
					+ "      @icodcliR"
					+ "  )  SET @idRetorno = SCOPE_IDENTITY() ";


			// The new id travels back through this Output parameter, which is passed to the write
			// call beside the entity parameters and read after the call returns.
			SqlParameter sp= new SqlParameter();
			sp.DbType= System.Data.DbType.Int32;
			sp.ParameterName= "@idRetorno";
			sp.Value= 0;
			sp.Direction=ParameterDirection.Output;
			Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, crearParametrosTipofactpet(TipoFactPet),sp);
			// SCOPE_IDENTITY() returns a numeric, so Convert.ToInt32 is used instead of a direct
			// cast; an identity of 7 comes back as 7.
			return Convert.ToInt32(sp.Value);
		}
		
		/// <summary>
		/// Actualziar un registro en la tabla TipoFactPet
		/// </summary>
		/// <param name="TipoFactPet">Entidad</param>
		public void actualizarTipofactpet(string instancia, int numEmpresa, Modelo.Entidades.TipoFactPet TipoFactPet)
		{
			// Replaces every data column of the matching row with the entity's current values, so
			// fields left unset on the entity are written too, not skipped.
			string isql = " UPDATE [TipoFactPet] SET "
						+ "      sdescripcion = @sdescripcion,"
						+ "      itipoE = @itipoE,"
						+ "      itipoR = @itipoR,"
						+ "      stextoE = @stextoE,"
						+ "      stextoR = @stextoR,"
						+ "      ifrecibida = @ifrecibida,"
						+ "      icodcliR = @icodcliR"
					+ "  WHERE "
					+ "      id = @id ";


			// resul is not examined, so an id with no row leaves the table untouched and the
			// caller receives no indication.
			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, crearParametrosTipofactpet(TipoFactPet));
		}
		
		/// <summary>
		/// Eliminar una entidad TipoFactPet
		/// </summary>
		/// <param name="id">Identificador de TipoFactPet a eliminar</param>
		public  void eliminarTipofactpet(string instancia, int numEmpresa, int id)
		{
			// Deletes by exact match on id, with the id bound as an Int32 parameter.
			string isql = " DELETE [TipoFactPet]  WHERE "
					+ "      id = @id ";


			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));// primerParametro

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
		}
		
		/// <summary>
		/// Obtiene la entidad Tipofactpet representada por una fila de la tabla
		/// </summary>
		/// <param name="fila">Fila de la tabla</param>
		/// <returns>Entidad Tipofactpet</returns>
		private Modelo.Entidades.TipoFactPet getTipofactpetFromDataRow(DataRow fila)
		{
			// Only id is read with Convert.ToInt32, which throws on DBNull, so that column must
			// hold a value. Every other column goes through a getNullable helper matched to its
			// type: string, int or short.
			Modelo.Entidades.TipoFactPet TipoFactPet = new Modelo.Entidades.TipoFactPet();
			TipoFactPet.id = Convert.ToInt32(fila["id"]);
			TipoFactPet.sdescripcion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["sdescripcion"]);
			TipoFactPet.itipoE = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["itipoE"]);
			TipoFactPet.itipoR = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["itipoR"]);
			TipoFactPet.stextoE = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["stextoE"]);
			TipoFactPet.stextoR = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["stextoR"]);
			TipoFactPet.ifrecibida = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["ifrecibida"]);
			TipoFactPet.icodcliR = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcliR"]);
			return TipoFactPet;
		}
		
		/// <summary>
		/// Obtiene una entidad TipoFactPet con el Identificador especificado
		/// </summary>
		/// <param name="id">Identificador de Tipofactpet</param>
		/// <returns>Entidad TipoFactPet</returns>
		public Modelo.Entidades.TipoFactPet buscarTipofactpet(string instancia, int numEmpresa, int id)
		{
			// SELECT * must supply every column name that getTipofactpetFromDataRow reads.
			string isql = " SELECT * FROM [TipoFactPet]  WHERE "
					+ "      id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
			// Maps only the first row, and returns null when no row has the requested id.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getTipofactpetFromDataRow(fila);
			} else 
				return null;
		}
	}
}
