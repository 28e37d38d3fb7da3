/*
 * Reads and writes rows of the sofas table for a company chosen by instancia and numEmpresa, and
 * each call resolves that pair to a connection through ObtenerConfiguracion.getConexionEmpresa.
 * Insert and update share one parameter list built from the entity. The lookup by id maps its
 * first result row back into an entity, and both delete and lookup bind only the id. The static
 * listing returns a raw DataTable that joins each sofa to its room and flags whether a current
 * client is assigned to it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Modelo.DAOs.SofasDao
{
	/// <summary>
	/// Clase SofasDao DAO de sofas
	/// </summary>
	public class SofasDao 
	{
		
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosSofas(Modelo.Entidades.sofas sofas)
		{
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", sofas.id));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numsofa", sofas.numsofa));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "habilitada", sofas.habilitada));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tiposofa", sofas.tiposofa));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id_habitacion", sofas.id_habitacion));
			return parametros;
		}
		
		/// <summary>
		/// Crear un registro en la tabla sofas
		/// </summary>
		/// <param name="sofas">Entidad</param>
		/// <returns>Retorna el identificador del registro creado</returns>
		public int crearSofas(string instancia, int numEmpresa, Modelo.Entidades.sofas sofas)
		{
			// id is left out of the column list so the database assigns it. SCOPE_IDENTITY() runs
			// in the same batch as the INSERT, so it returns the identity this statement
			// generated.
			string isql = " INSERT INTO [sofas]  ("
					+ "      numsofa,"
					+ "      habilitada,"
					+ "      tiposofa,"
					+ "      id_habitacion"
					+ "  )  VALUES  ("
					+ "      @numsofa,"
					+ "      @habilitada,"
					+ "      @tiposofa,"
					+ "      @id_habitacion"
					+ "  )  SET @idRetorno = SCOPE_IDENTITY() ";


			// Output parameter that carries the new id back. It is passed to the write call
			// alongside the entity parameters, and its value is read from this object after the
			// call returns.
			SqlParameter sp= new SqlParameter();
			sp.DbType= System.Data.DbType.Int32;
			sp.ParameterName= "@idRetorno";
			sp.Value= 0;
			sp.Direction=ParameterDirection.Output;
			Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), isql, crearParametrosSofas(sofas),sp);
			// SCOPE_IDENTITY() yields a numeric, not an int, hence Convert.ToInt32; for example a
			// new row with identity 42 returns 42.
			return Convert.ToInt32(sp.Value);
		}
		
		/// <summary>
		/// Actualziar un registro en la tabla sofas
		/// </summary>
		/// <param name="sofas">Entidad</param>
		public void actualizarSofas(string instancia, int numEmpresa, Modelo.Entidades.sofas sofas)
		{
			// Overwrites all four data columns of the row whose id matches the entity's id, so
			// fields left unset on the entity are written as well, not skipped.
			string isql = " UPDATE [sofas] SET "
						+ "      numsofa = @numsofa,"
						+ "      habilitada = @habilitada,"
						+ "      tiposofa = @tiposofa,"
						+ "      id_habitacion = @id_habitacion"
					+ "  WHERE "
					+ "      id = @id ";


			// The count stored in resul is not examined, so an id with no row changes nothing and
			// the caller is not told.
			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, crearParametrosSofas(sofas));
		}
		
		/// <summary>
		/// Eliminar una entidad sofas
		/// </summary>
		/// <param name="id">Identificador de sofas a eliminar</param>
		public  void eliminarSofas(string instancia, int numEmpresa, int id)
		{
			// Deletes the rows whose id equals the argument, with the id bound as an Int32
			// parameter and not concatenated into the text.
			string isql = " DELETE [sofas]  WHERE "
					+ "      id = @id ";


			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
		}
		
		/// <summary>
		/// Obtiene la entidad Sofas representada por una fila de la tabla
		/// </summary>
		/// <param name="fila">Fila de la tabla</param>
		/// <returns>Entidad Sofas</returns>
		private Modelo.Entidades.sofas getSofasFromDataRow(DataRow fila)
		{
			// id and habilitada are read with Convert, which throws on DBNull, so those columns
			// must hold values. The text columns and id_habitacion go through the factory's
			// getNullable helpers instead.
			Modelo.Entidades.sofas sofas = new Modelo.Entidades.sofas();
			sofas.id = Convert.ToInt32(fila["id"]);
			sofas.numsofa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numsofa"]);
			sofas.habilitada = Convert.ToBoolean(fila["habilitada"]);
			sofas.tiposofa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tiposofa"]);
			sofas.id_habitacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["id_habitacion"]);
			return sofas;
		}
		
		/// <summary>
		/// Obtiene una entidad sofas con el Identificador especificado
		/// </summary>
		/// <param name="id">Identificador de sofas</param>
		/// <returns>Entidad sofas</returns>
		public Modelo.Entidades.sofas buscarSofas(string instancia, int numEmpresa, int id)
		{
			// SELECT * must supply every column name that getSofasFromDataRow reads, or the
			// mapping fails.
			string isql = " SELECT * FROM [sofas]  WHERE "
					+ "      id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
			// Only the first row is mapped. When no sofa has that id the method returns null, so
			// callers must check before using the result.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getSofasFromDataRow(fila);
			} else 
				return null;
		}
		
		/// <summary>
		/// Unlike the other members, this one is static and returns the raw DataTable: columns from
		/// sofas and habitaciones plus the computed nombrecli, sexo and ocupada.
		/// </summary>
		public static DataTable obtenerSofas(string instancia, int numEmpresa, bool? habilitada)
		{
			// The LEFT JOIN keeps sofas with no matching room, and for those numhabitacion,
			// numplanta and tipohabitacion come back as DBNull. A client counts as current when
			// fechabaja IS NULL. ocupada is 1 when such a client has a non-null snombrecli,
			// otherwise 0. For example, a sofa whose only client has a fechabaja gives nombrecli
			// NULL and ocupada 0.
			string isql = "SELECT S.id, S.numsofa, "+
                 "S.habilitada, "+
                 "S.tiposofa, "+
	                "H.numhabitacion, H.numplanta, H.tipohabitacion,  "+
                    "(SELECT TOP(1) snombrecli FROM clientes WHERE idSofa= S.id AND fechabaja IS NULL) AS nombrecli, "+
                    "(SELECT TOP(1) sexo FROM clientes WHERE idSofa = S.id AND fechabaja IS NULL) AS sexo,  "+
                      "Case When (SELECT TOP(1) snombrecli FROM clientes WHERE idSofa = S.id AND fechabaja IS NULL)  "+
                      "is null Then 0   "+
                      "Else 1 End  "+
                      "as ocupada "+
            "FROM sofas S "+
            "LEFT JOIN habitaciones H ON S.id_habitacion = H.id " ;

			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro> ();

			// A null habilitada leaves the query unfiltered and returns all sofas. A value of true
			// or false appends a WHERE on S.habilitada, which joins cleanly because the base text
			// ends with a trailing space after the JOIN.
			if (habilitada.HasValue) {
                parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "habilitada", habilitada.Value));
				isql += " WHERE S.habilitada = @habilitada ";
			}

			return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
		}
	}
}
