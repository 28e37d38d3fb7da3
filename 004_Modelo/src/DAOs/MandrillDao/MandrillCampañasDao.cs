/*
 * Maps rows of the mandrillCampana table to and from mandrillCampana objects. It runs insert,
 * update, delete and lookup-by-id statements against that table, plus a per-CodOpe listing with
 * engagement totals. Each public method gets its connection by passing the instancia argument to
 * getConexionTablaComun, so a write and a later read reach the same database only when given the
 * same instance name. Writes share one parameter builder and lookups share one row mapper, so
 * adding a column means changing the SQL text, crearParametrosMandrillcampana and
 * getMandrillcampanaFromDataRow together.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data.SqlClient;
using Modelo.Entidades;

namespace Modelo.DAOs.MandrillDao
{
	public class MandrillCampañasDao
	{
		 private List<Parametro> crearParametrosMandrillcampana(mandrillCampana mandrillCampana)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", mandrillCampana.id));
			parametros.Add(new Parametro(DbType.Int16, "estado", (short)mandrillCampana.estado));
			parametros.Add(new Parametro(DbType.Int32, "CodOpe", mandrillCampana.CodOpe));
			parametros.Add(new Parametro(DbType.DateTime, "fechaCreacion", mandrillCampana.fechaCreacion));
			parametros.Add(new Parametro(DbType.DateTime, "fechaEnvio", mandrillCampana.fechaEnvio));
			parametros.Add(new Parametro(DbType.String, "nombre", mandrillCampana.nombre));
			parametros.Add(new Parametro(DbType.Int32, "numEmpresa", mandrillCampana.numEmpresa));
			parametros.Add(new Parametro(DbType.String, "error", mandrillCampana.error));
			parametros.Add(new Parametro(DbType.Int32, "tipobd", mandrillCampana.tipobd));
			parametros.Add(new Parametro(DbType.Int32, "idGrupoconsulta", mandrillCampana.idGrupoconsulta));
			return parametros;
		}
		
		public int crearMandrillcampana(string instancia, mandrillCampana mandrillCampana)
		{
			// The trailing SET copies SCOPE_IDENTITY(), the identity created by this INSERT in the
			// same scope, into the @idRetorno output parameter.
			string sql =
 @" INSERT INTO [mandrillCampana] 
 (
      estado,
      CodOpe,
      fechaCreacion,
      fechaEnvio,
      nombre,
      numEmpresa,
      error,
      tipobd,
      idGrupoconsulta
 ) 
 VALUES 
 (
      @estado,
      @CodOpe,
      @fechaCreacion,
      @fechaEnvio,
      @nombre,
      @numEmpresa,
      @error,
      @tipobd,
      @idGrupoconsulta
 ) 
 SET @idRetorno = SCOPE_IDENTITY() ";
 			
			// Built as a raw SqlParameter with Direction Output and passed apart from the
			// Parametro list, so its Value can be read back once the write call has returned.
			SqlParameter idRetorno = new SqlParameter();
			idRetorno.DbType = DbType.Int32;
			idRetorno.ParameterName = "@idRetorno";
			idRetorno.Value = 0;
			idRetorno.Direction = ParameterDirection.Output;
 			
			List<Parametro> parametros = crearParametrosMandrillcampana(mandrillCampana);
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, idRetorno);
			// SCOPE_IDENTITY() yields a decimal, which Convert.ToInt32 turns into the int id
			// returned to the caller.
			return Convert.ToInt32(idRetorno.Value);
		}
		
		
		/// <summary>
		/// Overwrites every column, fechaCreacion included, on the row whose id equals
		/// mandrillCampana.id. The object must therefore carry the stored values for any fields
		/// that should stay unchanged. An id with no matching row changes nothing.
		/// </summary>
		public void actualizarMandrillcampana(string instancia, mandrillCampana mandrillCampana)
		{
			string sql =
 @" UPDATE [mandrillCampana] SET
      estado = @estado,
      CodOpe = @CodOpe,
      fechaCreacion = @fechaCreacion,
      fechaEnvio = @fechaEnvio,
      nombre = @nombre,
      numEmpresa = @numEmpresa,
      error = @error,
      tipobd = @tipobd,
      idGrupoconsulta = @idGrupoconsulta
 WHERE
      id = @id ";
 
			List<Parametro> parametros = crearParametrosMandrillcampana(mandrillCampana);
			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (resultado == 0)
			{
			}
		}

		public void eliminarMandrillcampana(string instancia, int id)
		{
			string sql =
 @" DELETE [mandrillCampana] 
 WHERE
      id = @id ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (resultado == 0)
			{
			}
		}
		/// <summary>
		/// Convert.ToInt32, ToInt16 and ToDateTime throw on DBNull, so id, estado, CodOpe,
		/// fechaCreacion and numEmpresa must hold values in every row mapped. The remaining columns
		/// go through the nullable helpers. estado is read as Int16 and cast to estadoCampaña,
		/// mirroring the short cast used when writing.
		/// </summary>
		private mandrillCampana getMandrillcampanaFromDataRow(DataRow fila)
		{
			mandrillCampana mandrillCampana = new mandrillCampana();
			mandrillCampana.id = Convert.ToInt32(fila["id"]);	
			mandrillCampana.estado = (estadoCampaña) Convert.ToInt16(fila["estado"]);	
			mandrillCampana.CodOpe = Convert.ToInt32(fila["CodOpe"]);	
			mandrillCampana.fechaCreacion = Convert.ToDateTime(fila["fechaCreacion"]);	
			mandrillCampana.fechaEnvio = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaEnvio"]);	
			mandrillCampana.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);	
			mandrillCampana.numEmpresa = Convert.ToInt32(fila["numEmpresa"]);	
			mandrillCampana.error = FactoriaConexionSqlServer.getNullableString(fila["error"]);	
			mandrillCampana.tipobd = FactoriaConexionSqlServer.getNullableInt(fila["tipobd"]);	
			mandrillCampana.idGrupoconsulta = FactoriaConexionSqlServer.getNullableInt(fila["idGrupoconsulta"]);
			return mandrillCampana;
		}
		
		/// <summary>
		/// Maps the first row with this id to an object, or returns null when no row matches.
		/// </summary>
		public mandrillCampana buscarMandrillcampana(string instancia, int id)
		{
			string sql =
@" SELECT * FROM [mandrillCampana] 
 WHERE
      id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if(tabla.Rows.Count>0)
			{
				DataRow fila = tabla.Rows[0];
				return getMandrillcampanaFromDataRow(fila);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a raw DataTable with one row per campaign of the given CodOpe, newest
		/// fechaCreacion first. Five correlated subqueries join recipients to their send through
		/// mandrillEnvio to fill the extra columns. contactos counts all recipients, bounced and
		/// unsub count recipients by estado value, and opens and clicks count event rows by tipo.
		/// Because events are counted rather than recipients, one recipient opening twice adds 2 to
		/// opens. Example: a campaign with two sends of 3 recipients each reports contactos = 6.
		/// </summary>
		public DataTable obtenerMandrillCampañas(string instancia, int codOpe)
		{
			string sql =
@" SELECT C.id,C.fechaCreacion,C.fechaEnvio,C.nombre,C.estado,C.idGrupoconsulta, 
				 (SELECT COUNT(*) FROM mandrillDestinatarios D JOIN mandrillEnvio E ON D.idMandrillEnvio = E.id AND E.idMandrillCampana = C.id) AS contactos, 
				 (SELECT COUNT(*) FROM mandrillDestinatarios D JOIN mandrillEnvio E ON D.idMandrillEnvio = E.id AND E.idMandrillCampana = C.id WHERE D.estado IN (6, 7)) AS bounced, 
				 (SELECT COUNT(*) FROM mandrillDestinatarios D JOIN mandrillEnvio E ON D.idMandrillEnvio = E.id AND E.idMandrillCampana = C.id WHERE D.estado = 9) AS unsub, 
				 (SELECT COUNT(*) FROM mandrillEventos EV JOIN mandrillDestinatarios D ON EV.idMandrillDestinatarios = D.id JOIN mandrillEnvio E ON D.idMandrillEnvio = E.id AND E.idMandrillCampana = C.id WHERE EV.tipo = 0) AS opens, 
				 (SELECT COUNT(*) FROM mandrillEventos EV JOIN mandrillDestinatarios D ON EV.idMandrillDestinatarios = D.id JOIN mandrillEnvio E ON D.idMandrillEnvio = E.id AND E.idMandrillCampana = C.id WHERE EV.tipo = 1) AS clicks 
				 FROM mandrillCampana C
				 WHERE C.CodOpe = @CodOpe
				 ORDER BY C.fechaCreacion DESC ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "CodOpe", codOpe));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			return tabla;
		}

	}
}
