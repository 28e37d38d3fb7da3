/*
 * Handles data access for the mandrillSenders and mandrillOpciones tables. Each table has a
 * parameter builder shared by its insert and update, and a row mapper used by its lookup. The
 * insert, update, delete and lookup methods all take their connection from
 * getConexionTablaComun(instancia). Senders are addressed by an identity id and can also be listed
 * per CodOpe. Opciones rows are addressed by CodOpe alone and hold an apiKey plus
 * idMandrillSenders; their insert reads no identity back.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.MandrillDao
{
	public class MandrillOpcionesDAO
	{
		/// <summary>
		/// The id entry is used only by the UPDATE's WHERE clause; the INSERT text references just
		/// CodOpe, direccion and nombre.
		/// </summary>
		private List<Parametro> crearParametrosMandrillsenders(Entidades.mandrillSenders mandrillSenders)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", mandrillSenders.id));
			parametros.Add(new Parametro(DbType.Int32, "CodOpe", mandrillSenders.CodOpe));
			parametros.Add(new Parametro(DbType.String, "direccion", mandrillSenders.direccion));
			parametros.Add(new Parametro(DbType.String, "nombre", mandrillSenders.nombre));
			return parametros;
		}
		
		public int crearMandrillsenders(string instancia, Entidades.mandrillSenders mandrillSenders)
		{
			// The trailing SET copies the identity created by this INSERT in the same scope into
			// the output parameter.
			string sql =
 @" INSERT INTO [mandrillSenders] 
 (
      CodOpe,
      direccion,
      nombre
 ) 
 VALUES 
 (
      @CodOpe,
      @direccion,
      @nombre
 ) 
 SET @idRetorno = SCOPE_IDENTITY() ";
 			
			// Passed separately from the Parametro list with Direction Output, so its Value is
			// only meaningful after the write returns. Convert.ToInt32 then turns the decimal
			// SCOPE_IDENTITY() result into the id returned.
			SqlParameter idRetorno = new SqlParameter();
			idRetorno.DbType = DbType.Int32;
			idRetorno.ParameterName = "@idRetorno";
			idRetorno.Value = 0;
			idRetorno.Direction = ParameterDirection.Output;
 			
			List<Parametro> parametros = crearParametrosMandrillsenders(mandrillSenders);
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, idRetorno);
			return Convert.ToInt32(idRetorno.Value);
		}
		
		
		/// <summary>
		/// Rewrites CodOpe, direccion and nombre on the row whose id equals mandrillSenders.id, so
		/// this call can also move a sender to another CodOpe. An id with no matching row changes
		/// nothing.
		/// </summary>
		public void actualizarMandrillsenders(string instancia, Entidades.mandrillSenders mandrillSenders)
		{
			string sql =
 @" UPDATE [mandrillSenders] SET
      CodOpe = @CodOpe,
      direccion = @direccion,
      nombre = @nombre
 WHERE
      id = @id ";
 
			List<Parametro> parametros = crearParametrosMandrillsenders(mandrillSenders);
			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (resultado == 0)
			{
			}
		}

		/// <summary>
		/// Deletes by id alone. This method runs no statement against mandrillOpciones, so any
		/// idMandrillSenders value equal to this id stays as it is.
		/// </summary>
		public void eliminarMandrillsenders(string instancia, int id)
		{
			string sql =
 @" DELETE [mandrillSenders] 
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
		/// Internal rather than private, so other classes in the same assembly can also map a
		/// mandrillSenders row. id and CodOpe go through Convert.ToInt32, which throws on DBNull,
		/// so those columns must hold values.
		/// </summary>
		internal Entidades.mandrillSenders getMandrillsendersFromDataRow(DataRow fila)
		{
			Entidades.mandrillSenders mandrillSenders = new Entidades.mandrillSenders();
			mandrillSenders.id = Convert.ToInt32(fila["id"]);	
			mandrillSenders.CodOpe = Convert.ToInt32(fila["CodOpe"]);	
			mandrillSenders.direccion = FactoriaConexionSqlServer.getNullableString(fila["direccion"]);	
			mandrillSenders.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
			return mandrillSenders;
		}
		
		/// <summary>
		/// Maps the first row with this id to an object, or returns null when none exists.
		/// </summary>
		public Entidades.mandrillSenders buscarMandrillsenders(string instancia, int id)
		{
			string sql =
@" SELECT * FROM [mandrillSenders] 
 WHERE
      id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if(tabla.Rows.Count>0)
			{
				DataRow fila = tabla.Rows[0];
				return getMandrillsendersFromDataRow(fila);
			}
			else
			{
				return null;
			}
		}


            /// <summary>
            /// Returns the CodOpe's senders as a DataTable sorted by direccion ascending; a CodOpe
            /// with no senders matches no rows. The read helper is also given a list naming the id
            /// column along with the parameters.
            /// </summary>
            public DataTable obtenerMandrillSenders(string instancia, int CodOpe)
            {
                string query = @"SELECT * FROM mandrillSenders " +
                               @" WHERE CodOpe = @CodOpe " +
                               @" ORDER BY direccion ASC ";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(System.Data.DbType.Int32, "CodOpe", CodOpe));

                List<string> columnasUpdate = new List<string>() { "id" };
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), query, parametros, columnasUpdate);

                return tabla;
            }

		/// <summary>
		/// Unlike the sender builder, this one has no id: CodOpe is the insert value and also the
		/// WHERE key of the update.
		/// </summary>
		private List<Parametro> crearParametrosMandrillopciones(Entidades.mandrillOpciones mandrillOpciones)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "CodOpe", mandrillOpciones.CodOpe));
			parametros.Add(new Parametro(DbType.String, "apiKey", mandrillOpciones.apiKey));
			parametros.Add(new Parametro(DbType.Int32, "idMandrillSenders", mandrillOpciones.idMandrillSenders));
			return parametros;
		}
		
		/// <summary>
		/// Reads no identity back, so the new row can only be addressed later through its CodOpe.
		/// </summary>
		public void crearMandrillopciones(string instancia, Entidades.mandrillOpciones mandrillOpciones)
		{
			string sql =
 @" INSERT INTO [mandrillOpciones] 
 (
      CodOpe,
      apiKey,
      idMandrillSenders
 ) 
 VALUES 
 (
      @CodOpe,
      @apiKey,
      @idMandrillSenders
 ) ";
 
			List<Parametro> parametros = crearParametrosMandrillopciones(mandrillOpciones);
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
		}
		
		
		/// <summary>
		/// Matches on CodOpe rather than an id, so every mandrillOpciones row with that CodOpe
		/// receives the new apiKey and idMandrillSenders. CodOpe itself is never changed by this
		/// statement.
		/// </summary>
		public void actualizarMandrillopciones(string instancia, Entidades.mandrillOpciones mandrillOpciones)
		{
			string sql =
 @" UPDATE [mandrillOpciones] SET
      apiKey = @apiKey,
      idMandrillSenders = @idMandrillSenders
 WHERE
      CodOpe = @CodOpe ";
 
			List<Parametro> parametros = crearParametrosMandrillopciones(mandrillOpciones);
			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (resultado == 0)
			{
			}
		}

		/// <summary>
		/// Deletes every row that has the given CodOpe.
		/// </summary>
		public void eliminarMandrillopciones(string instancia, int CodOpe)
		{
			string sql =
 @" DELETE [mandrillOpciones] 
 WHERE
      CodOpe = @CodOpe ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "CodOpe", CodOpe));

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (resultado == 0)
			{
			}
		}
		/// <summary>
		/// CodOpe is read with Convert.ToInt32 and must be non-null. apiKey and idMandrillSenders
		/// go through the nullable helpers.
		/// </summary>
		private Entidades.mandrillOpciones getMandrillopcionesFromDataRow(DataRow fila)
		{
			Entidades.mandrillOpciones mandrillOpciones = new Entidades.mandrillOpciones();
			mandrillOpciones.CodOpe = Convert.ToInt32(fila["CodOpe"]);	
			mandrillOpciones.apiKey = FactoriaConexionSqlServer.getNullableString(fila["apiKey"]);	
			mandrillOpciones.idMandrillSenders = FactoriaConexionSqlServer.getNullableInt(fila["idMandrillSenders"]);
			return mandrillOpciones;
		}
		
		/// <summary>
		/// Only the first row for the CodOpe is mapped. The method returns null when that CodOpe
		/// has no options row, so callers must handle a missing configuration.
		/// </summary>
		public Entidades.mandrillOpciones buscarMandrillopciones(string instancia, int CodOpe)
		{
			string sql =
@" SELECT * FROM [mandrillOpciones] 
 WHERE
      CodOpe = @CodOpe ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "CodOpe", CodOpe));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if(tabla.Rows.Count>0)
			{
				DataRow fila = tabla.Rows[0];
				return getMandrillopcionesFromDataRow(fila);
			}
			else
			{
				return null;
			}
		}

	}
}
