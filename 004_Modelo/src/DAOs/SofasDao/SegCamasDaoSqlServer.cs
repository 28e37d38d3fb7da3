/*
 * Maintains the segcamas table, in which each row ties a client code to a room and an optional
 * bed. Each row spans from fechaalta to an optional fechabaja. Writes bind values through
 * crearParametrosSegcamas, which turns every null field into DBNull, and reads rebuild entities
 * with getSegcamasFromDataRow. Rows are identified by an id that the database assigns on insert
 * and crearSegcamas returns. A row whose fechabaja is NULL counts as open, and
 * buscarSegcamasActiva fetches the newest open row of a client. The class has no fields, so calls
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Modelo.DAOs.SofasDao
{
	/// <summary>
	/// Clase SegCamasDaoSqlServer DAO del historial de camas de los clientes (tabla segcamas)
	/// </summary>
	public class SegCamasDaoSqlServer
	{
		
		private List<Modelo.DAOs.Factorias.Parametro> crearParametrosSegcamas(Modelo.Entidades.SegCamas segcamas)
		{
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", segcamas.id));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", segcamas.icodcli));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idhabitacion", segcamas.idhabitacion));
			// The cast to object lets ?? combine the value with DBNull.Value, which otherwise
			// share no common type. A null field is then stored as SQL NULL.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numhabitacion", (object)segcamas.numhabitacion ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numplanta", (object)segcamas.numplanta ?? DBNull.Value));
			// fechaalta is passed without a DBNull fallback, so every row written carries a start
			// date.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaalta", segcamas.fechaalta));
			// When fechabaja has no value, boxing yields null and ?? substitutes DBNull.Value,
			// which leaves the row open. With a value, the boxed DateTime is sent.
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechabaja", (object)segcamas.fechabaja ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "notas", (object)segcamas.notas ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idcama", (object)segcamas.idcama ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numcama", (object)segcamas.numcama ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tipocama", (object)segcamas.tipocama ?? DBNull.Value));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tipohabitacion", (object)segcamas.tipohabitacion ?? DBNull.Value));
			return parametros;
		}
		
		/// <summary>
		/// Crear un registro en la tabla segcamas
		/// </summary>
		/// <param name="segcamas">Entidad</param>
		/// <returns>Retorna el identificador del registro creado</returns>
		public int crearSegcamas(string instancia, int numEmpresa, Modelo.Entidades.SegCamas segcamas)
		{
			// id is left out of the column list because the database generates it. SET @idRetorno
			// = SCOPE_IDENTITY() runs in the same batch, so it picks up the identity created by
			// this INSERT rather than one created in another scope.
			string isql = " INSERT INTO [segcamas]  ("
					+ "      icodcli,"
					+ "      idhabitacion,"
					+ "      numhabitacion,"
					+ "      numplanta,"
					+ "      fechaalta,"
					+ "      fechabaja,"
					+ "      notas,"
					+ "      idcama,"
					+ "      numcama,"
					+ "      tipocama,"
					+ "      tipohabitacion"
					+ "  )  VALUES  ("
					+ "      @icodcli,"
					+ "      @idhabitacion,"
					+ "      @numhabitacion,"
					+ "      @numplanta,"
					+ "      @fechaalta,"
					+ "      @fechabaja,"
					+ "      @notas,"
					+ "      @idcama,"
					+ "      @numcama,"
					+ "      @tipocama,"
					+ "      @tipohabitacion"
					+ "  )  SET @idRetorno = SCOPE_IDENTITY() ";

			// The output parameter is built separately and passed as an extra argument. It starts
			// at 0, and after the write its Value holds the new id, which is converted to int on
			// return.
			SqlParameter sp= new SqlParameter();
			sp.DbType= System.Data.DbType.Int32;
			sp.ParameterName= "@idRetorno";
			sp.Value= 0;
			sp.Direction=ParameterDirection.Output;
			Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), isql, crearParametrosSegcamas(segcamas),sp);
			return Convert.ToInt32(sp.Value);
		}
		
		/// <summary>
		/// Actualizar un registro en la tabla segcamas
		/// </summary>
		/// <param name="segcamas">Entidad</param>
		public void actualizarSegcamas(string instancia, int numEmpresa, Modelo.Entidades.SegCamas segcamas)
		{
			// Every column except id is overwritten with the entity's values, so fields left null
			// on the object become NULL in the row. An id that matches no row changes nothing.
			string isql = " UPDATE [segcamas] SET "
						+ "      icodcli = @icodcli,"
						+ "      idhabitacion = @idhabitacion,"
						+ "      numhabitacion = @numhabitacion,"
						+ "      numplanta = @numplanta,"
						+ "      fechaalta = @fechaalta,"
						+ "      fechabaja = @fechabaja,"
						+ "      notas = @notas,"
						+ "      idcama = @idcama,"
						+ "      numcama = @numcama,"
						+ "      tipocama = @tipocama,"
						+ "      tipohabitacion = @tipohabitacion"
					+ "  WHERE "
					+ "      id = @id ";

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, crearParametrosSegcamas(segcamas));
		}
		
		/// <summary>
		/// Eliminar una entidad segcamas
		/// </summary>
		/// <param name="id">Identificador de segcamas a eliminar</param>
		public  void eliminarSegcamas(string instancia, int numEmpresa, int id)
		{
			// T-SQL accepts DELETE without FROM, and only the row with the given id is removed.
			string isql = " DELETE [segcamas]  WHERE "
					+ "      id = @id ";

			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			int resul = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
		}
		
		/// <summary>
		/// Obtiene la entidad SegCamas representada por una fila de la tabla
		/// </summary>
		/// <param name="fila">Fila de la tabla</param>
		/// <returns>Entidad SegCamas</returns>
		private Modelo.Entidades.SegCamas getSegcamasFromDataRow(DataRow fila)
		{
			// id, icodcli, idhabitacion and fechaalta are read with Convert, so those columns are
			// expected to be non-null. The remaining columns go through the
			// FactoriaConexionSqlServer nullable helpers.
			Modelo.Entidades.SegCamas segcamas = new Modelo.Entidades.SegCamas();
			segcamas.id = Convert.ToInt32(fila["id"]);
			segcamas.icodcli = Convert.ToInt32(fila["icodcli"]);
			segcamas.idhabitacion = Convert.ToInt32(fila["idhabitacion"]);
			segcamas.numhabitacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numhabitacion"]);
			segcamas.numplanta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numplanta"]);
			segcamas.fechaalta = Convert.ToDateTime(fila["fechaalta"]);
			segcamas.fechabaja = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechabaja"]);
			segcamas.notas = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			segcamas.idcama = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idcama"]);
			segcamas.numcama = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numcama"]);
			segcamas.tipocama = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipocama"]);
			segcamas.tipohabitacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipohabitacion"]);
			return segcamas;
		}
		
		/// <summary>
		/// Obtiene una entidad segcamas con el Identificador especificado
		/// </summary>
		/// <param name="id">Identificador de segcamas</param>
		/// <returns>Entidad segcamas</returns>
		public Modelo.Entidades.SegCamas buscarSegcamas(string instancia, int numEmpresa, int id)
		{
			// SELECT * returns every column, and the mapper reads them by name. Extra columns are
			// ignored, but a missing named column makes the DataRow indexer throw
			// ArgumentException.
			string isql = " SELECT * FROM [segcamas]  WHERE "
					+ "      id = @id ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
			// Only the first row is mapped, and null is returned when no row has that id.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getSegcamasFromDataRow(fila);
			} else 
				return null;
		}

		/// <summary>
		/// Obtiene el registro activo (sin fecha de baja) del cliente, o null si no tiene ninguno
		/// </summary>
		/// <param name="icodcli">Código del cliente</param>
		/// <returns>Entidad segcamas</returns>
		public Modelo.Entidades.SegCamas buscarSegcamasActiva(string instancia, int numEmpresa, int icodcli)
		{
			// If a client has several open rows, TOP 1 with ORDER BY fechaalta DESC keeps the
			// latest start. For example, of open rows starting on two dates, the later one is
			// returned. Rows tied on fechaalta come back in no defined order.
			string isql = " SELECT TOP 1 * FROM [segcamas]  WHERE "
					+ "      icodcli = @icodcli AND fechabaja IS NULL "
					+ "  ORDER BY fechaalta DESC ";
			
			List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", icodcli));

			DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), isql, parametros);
			// null means the client has no row with a NULL fechabaja, even if it has closed rows.
			if (datos.Rows.Count > 0) {
				DataRow fila = datos.Rows[0];
				return getSegcamasFromDataRow(fila);
			} else 
				return null;
		}
	}
}
