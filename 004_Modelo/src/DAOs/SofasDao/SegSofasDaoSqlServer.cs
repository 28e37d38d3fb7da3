/*
 * Maintains the segsofas table, in which each row ties a client code to a room and an optional
 * sofa. Each row spans from fechaalta to an optional fechabaja. Writes bind values through
 * crearParametrosSegsofas, which maps null fields to DBNull, and reads rebuild entities with
 * getSegsofasFromDataRow. Rows are identified by an id that the database generates on insert and
 * crearSegsofas returns. A row whose fechabaja is NULL counts as open, and buscarSegsofasActiva
 * returns the newest open row of a client. Having no fields, the class keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Modelo.DAOs.SofasDao
{
	/// <summary>
	/// Clase SegSofasDaoSqlServer DAO del historial de sofás de los clientes (tabla segsofas)
	/// </summary>
	public class SegSofasDaoSqlServer
	{
		
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosSegsofas(Modelo.Entidades.SegSofas segsofas)
		{
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", segsofas.id));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", segsofas.icodcli));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idhabitacion", segsofas.idhabitacion));
			// Casting to object is what lets ?? pair the value with DBNull.Value. A null field is
			// therefore written as SQL NULL rather than left unset.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numhabitacion", (object)segsofas.numhabitacion ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numplanta", (object)segsofas.numplanta ?? DBNull.Value));
			// fechaalta gets no DBNull fallback, so each written row has a start date.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaalta", segsofas.fechaalta));
			// A fechabaja without a value boxes to null, so DBNull.Value is sent and the row stays
			// open. A set date is sent as the boxed DateTime.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechabaja", (object)segsofas.fechabaja ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "notas", (object)segsofas.notas ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idsofa", (object)segsofas.idsofa ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numsofa", (object)segsofas.numsofa ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tiposofa", (object)segsofas.tiposofa ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tipohabitacion", (object)segsofas.tipohabitacion ?? DBNull.Value));
			return parametros;
		}
		
		/// <summary>
		/// Crear un registro en la tabla segsofas
		/// </summary>
		/// <param name="segsofas">Entidad</param>
		/// <returns>Retorna el identificador del registro creado</returns>
		public int crearSegsofas(string instancia, int numEmpresa, Modelo.Entidades.SegSofas segsofas)
		{
			// The statement omits id because the database assigns it. SET @idRetorno =
			// SCOPE_IDENTITY() in the same batch captures the identity produced by this INSERT,
			// not one produced in another scope.
			string isql = " INSERT INTO [segsofas]  ("
					+ "      icodcli,"
					+ "      idhabitacion,"
					+ "      numhabitacion,"
					+ "      numplanta,"
					+ "      fechaalta,"
					+ "      fechabaja,"
					+ "      notas,"
					+ "      idsofa,"
					+ "      numsofa,"
					+ "      tiposofa,"
					+ "      tipohabitacion"
					+ "  )  VALUES  ("
					+ "      @icodcli,"
					+ "      @idhabitacion,"
					+ "      @numhabitacion,"
					+ "      @numplanta,"
					+ "      @fechaalta,"
					+ "      @fechabaja,"
					+ "      @notas,"
					+ "      @idsofa,"
					+ "      @numsofa,"
					+ "      @tiposofa,"
					+ "      @tipohabitacion"
					+ "  )  SET @idRetorno = SCOPE_IDENTITY() ";

			// The output parameter travels as a separate argument and starts at 0. Once the write
			// has run, its Value carries the generated id, which the return converts to int.
			SqlParameter sp= new SqlParameter();
			sp.DbType= System.Data.DbType.Int32;
			sp.ParameterName= "@idRetorno";
			sp.Value= 0;
			sp.Direction=ParameterDirection.Output;
			Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), isql, crearParametrosSegsofas(segsofas),sp);
			return Convert.ToInt32(sp.Value);
		}
		
		/// <summary>
		/// Actualizar un registro en la tabla segsofas
		/// </summary>
		/// <param name="segsofas">Entidad</param>
		public void actualizarSegsofas(string instancia, int numEmpresa, Modelo.Entidades.SegSofas segsofas)
		{
			// Replaces every column other than id with the entity's values, so null fields on the
			// object clear the stored values. An id that matches nothing updates no row.
			string isql = " UPDATE [segsofas] SET "
						+ "      icodcli = @icodcli,"
						+ "      idhabitacion = @idhabitacion,"
						+ "      numhabitacion = @numhabitacion,"
						+ "      numplanta = @numplanta,"
						+ "      fechaalta = @fechaalta,"
						+ "      fechabaja = @fechabaja,"
						+ "      notas = @notas,"
						+ "      idsofa = @idsofa,"
						+ "      numsofa = @numsofa,"
						+ "      tiposofa = @tiposofa,"
						+ "      tipohabitacion = @tipohabitacion"
					+ "  WHERE "
					+ "      id = @id ";

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, crearParametrosSegsofas(segsofas));
		}
		
		/// <summary>
		/// Eliminar una entidad segsofas
		/// </summary>
		/// <param name="id">Identificador de segsofas a eliminar</param>
		public  void eliminarSegsofas(string instancia, int numEmpresa, int id)
		{
			// DELETE without FROM is valid T-SQL, and it removes only the row whose id matches.
			string isql = " DELETE [segsofas]  WHERE "
					+ "      id = @id ";

			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
		}
		
		/// <summary>
		/// Obtiene la entidad SegSofas representada por una fila de la tabla
		/// </summary>
		/// <param name="fila">Fila de la tabla</param>
		/// <returns>Entidad SegSofas</returns>
		private Modelo.Entidades.SegSofas getSegsofasFromDataRow(DataRow fila)
		{
			// Convert is used for id, icodcli, idhabitacion and fechaalta, so those columns must
			// hold non-null values. The other columns pass through the nullable helpers of
			// FactoriaConexionSqlServer.
			Modelo.Entidades.SegSofas segsofas = new Modelo.Entidades.SegSofas();
			segsofas.id = Convert.ToInt32(fila["id"]);
			segsofas.icodcli = Convert.ToInt32(fila["icodcli"]);
			segsofas.idhabitacion = Convert.ToInt32(fila["idhabitacion"]);
			segsofas.numhabitacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numhabitacion"]);
			segsofas.numplanta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numplanta"]);
			segsofas.fechaalta = Convert.ToDateTime(fila["fechaalta"]);
			segsofas.fechabaja = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechabaja"]);
			segsofas.notas = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			segsofas.idsofa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idsofa"]);
			segsofas.numsofa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numsofa"]);
			segsofas.tiposofa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tiposofa"]);
			segsofas.tipohabitacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipohabitacion"]);
			return segsofas;
		}
		
		/// <summary>
		/// Obtiene una entidad segsofas con el Identificador especificado
		/// </summary>
		/// <param name="id">Identificador de segsofas</param>
		/// <returns>Entidad segsofas</returns>
		public Modelo.Entidades.SegSofas buscarSegsofas(string instancia, int numEmpresa, int id)
		{
			// All columns are selected and then read by name, so extra columns do no harm. A
			// column the mapper names but the table lacks makes the indexer throw
			// ArgumentException.
			string isql = " SELECT * FROM [segsofas]  WHERE "
					+ "      id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
			// The first row is mapped if there is one, and null is returned otherwise.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getSegsofasFromDataRow(fila);
			} else 
				return null;
		}

		/// <summary>
		/// Obtiene el registro activo (sin fecha de baja) del cliente, o null si no tiene ninguno
		/// </summary>
		/// <param name="icodcli">Código del cliente</param>
		/// <returns>Entidad segsofas</returns>
		public Modelo.Entidades.SegSofas buscarSegsofasActiva(string instancia, int numEmpresa, int icodcli)
		{
			// If several rows of the client are open, ordering by fechaalta DESC with TOP 1 keeps
			// the one that started last. Open rows sharing the same fechaalta come back in no
			// defined order.
			string isql = " SELECT TOP 1 * FROM [segsofas]  WHERE "
					+ "      icodcli = @icodcli AND fechabaja IS NULL "
					+ "  ORDER BY fechaalta DESC ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", icodcli));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
			// A null result means the client has no open row, even if closed rows exist.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getSegsofasFromDataRow(fila);
			} else 
				return null;
		}
	}
}
