/*
 * Reads and writes rows of the mandrillDestinatarios table (email, send id, status, rejection
 * details and send date) with hand-written SQL. Each method gets its connection string from
 * Configuracion for the given instancia and runs its statement through FactoriaConexionSqlServer.
 * Insert and update share one parameter list from crearParametrosMandrilldestinatarios, and both
 * lookups map the first returned row through getMandrilldestinatariosFromDataRow.
 * obtenerMandrillDestinatarios returns a raw DataTable filtered by date, and optionally by send,
 * with optional event counts per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;

namespace Modelo.DAOs
{
    public class MandrillDestinatariosDAO
    {
        /// <summary>
        /// Builds one Parametro per column, each named after its SQL placeholder. estado is bound
        /// as Int16, matching how getMandrilldestinatariosFromDataRow reads it back.
        /// </summary>
        private List<Parametro> crearParametrosMandrilldestinatarios(mandrillDestinatarios mandrillDestinatarios)
        {

            List<Parametro> parametros = new List<Parametro>();
				parametros.Add(new Parametro(DbType.Int32, "id", mandrillDestinatarios.id));
				parametros.Add(new Parametro(DbType.String, "idServicio", mandrillDestinatarios.idServicio));
				parametros.Add(new Parametro(DbType.Int32, "icodcli", mandrillDestinatarios.icodcli));
				parametros.Add(new Parametro(DbType.Int32, "idMandrillEnvio", mandrillDestinatarios.idMandrillEnvio));
				parametros.Add(new Parametro(DbType.String, "email", mandrillDestinatarios.email));
				parametros.Add(new Parametro(DbType.Int16, "estado", mandrillDestinatarios.estado));
				parametros.Add(new Parametro(DbType.String, "motivoRechazo", mandrillDestinatarios.motivoRechazo));
				parametros.Add(new Parametro(DbType.String, "detallesRechazo", mandrillDestinatarios.detallesRechazo));
				parametros.Add(new Parametro(DbType.DateTime, "fechaEnvio", mandrillDestinatarios.fechaEnvio));
			
            return parametros;
        }

        public int crearMandrilldestinatarios(string instancia, mandrillDestinatarios mandrillDestinatarios)
        {
            string consulta = @" INSERT INTO [mandrillDestinatarios] 
											 (
												 idServicio,
												 icodcli,
												 idMandrillEnvio,
												 email,
												 estado,
												 motivoRechazo,
												 detallesRechazo,
												 fechaEnvio
											 )
											 VALUES
											 (
												 @idServicio,
												 @icodcli,
												 @idMandrillEnvio,
												 @email,
												 @estado,
												 @motivoRechazo,
												 @detallesRechazo,
												 @fechaEnvio
											 )
											 SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter idretorno = new SqlParameter();
            idretorno.DbType = DbType.Int32;
            idretorno.ParameterName = "@idRetorno";
            idretorno.Value = 0;
            idretorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosMandrilldestinatarios(mandrillDestinatarios), idretorno);

            return Convert.ToInt32(idretorno.Value);
        }

        /// <summary>
        /// Overwrites every column except id on the row whose id equals the object's id.
        /// </summary>
        public void actualizarMandrilldestinatarios(string instancia, mandrillDestinatarios mandrillDestinatarios)
        {
            string consulta = @" UPDATE [mandrillDestinatarios] SET 
											 idServicio = @idServicio,
											 icodcli = @icodcli,
											 idMandrillEnvio = @idMandrillEnvio,
											 email = @email,
											 estado = @estado,
											 motivoRechazo = @motivoRechazo,
											 detallesRechazo = @detallesRechazo,
											 fechaEnvio = @fechaEnvio
										 WHERE
											 id = @id ";

            var filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosMandrilldestinatarios(mandrillDestinatarios));
        }

        public void eliminarMandrilldestinatarios(string instancia, int id)
        {
            string consulta = @" DELETE [mandrillDestinatarios] 
										 WHERE
											 id = @id ";

            List<Parametro> pars = new List<Parametro>();
        pars.Add(new Parametro(DbType.Int32, "id", id));

			int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, pars);
        }

        /// <summary>
        /// Converts one result row into an entity. email, motivoRechazo, detallesRechazo and
        /// fechaEnvio go through the factory's nullable helpers, while id, icodcli, idMandrillEnvio
        /// and estado use Convert, so those columns are expected to hold values. estado is read as
        /// Int16 and cast to estadoEnvio.
        /// </summary>
        private mandrillDestinatarios getMandrilldestinatariosFromDataRow(DataRow fila)
        {
            mandrillDestinatarios mandrillDestinatarios = new mandrillDestinatarios();
            mandrillDestinatarios.id = Convert.ToInt32(fila["id"]);
            mandrillDestinatarios.idServicio = Convert.ToString(fila["idServicio"]);
            mandrillDestinatarios.icodcli = Convert.ToInt32(fila["icodcli"]);
            mandrillDestinatarios.idMandrillEnvio = Convert.ToInt32(fila["idMandrillEnvio"]);
            mandrillDestinatarios.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            mandrillDestinatarios.estado = (estadoEnvio)Convert.ToInt16(fila["estado"]);
            mandrillDestinatarios.motivoRechazo = FactoriaConexionSqlServer.getNullableString(fila["motivoRechazo"]);
            mandrillDestinatarios.detallesRechazo = FactoriaConexionSqlServer.getNullableString(fila["detallesRechazo"]);
            mandrillDestinatarios.fechaEnvio = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaEnvio"]);

            return mandrillDestinatarios;
        }

        /// <summary>
        /// Looks up by id and returns null when no row matches.
        /// </summary>
        public mandrillDestinatarios buscarMandrilldestinatarios(string instancia, int id)
        {
            string consulta = @" SELECT * FROM [mandrillDestinatarios] 
										 WHERE
											 id = @id ";

            List<Parametro> pars = new List<Parametro>();
        pars.Add(new Parametro(DbType.Int32, "id", id));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, pars, null);

            if (resultado.Rows.Count > 0)
            {
                DataRow fila = resultado.Rows[0];
                return getMandrilldestinatariosFromDataRow(fila);
            }

            return null;
        }

        /// <summary>
        /// Looks up by idServicio. If several rows share that value, only the first row returned is
        /// mapped.
        /// </summary>
        public mandrillDestinatarios buscarMandrilldestinatarios(string instancia, string idServicio)
        {
            string consulta = @" SELECT * FROM [mandrillDestinatarios] 
										 WHERE
											 idServicio = @idServicio ";

	        List<Parametro> pars = new List<Parametro>();

            pars.Add(new Parametro(DbType.String, "idServicio", idServicio));

	        DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, pars, null);

            if (resultado.Rows.Count > 0)
            {
                DataRow fila = resultado.Rows[0];
                return getMandrilldestinatariosFromDataRow(fila);
            }

            return null;
        }
		/// <summary>
		/// Returns recipients sent on or after a cutoff date, optionally limited to one
		/// idMandrillEnvio, ordered by fechaEnvio and then email.
		/// </summary>
		public DataTable obtenerMandrillDestinatarios(string instancia, int? idMandrillEnvio, int? numeroDeDias, Boolean añadirEstadisticas)
		{
			List<Parametro> pars = new List<Parametro>();

			string queryWhere = "";
			string queryWhere2 = "";

			// This is the default window when numeroDeDias is null: the cutoff becomes midnight
			// today minus 90 days.
			int numDias = 90;

			if (idMandrillEnvio.HasValue)
			{
				pars.Add(new Parametro(DbType.Int32, "idMandrillEnvio", idMandrillEnvio));
				queryWhere = " idMandrillEnvio = @idMandrillEnvio ";
			}
			if (numeroDeDias.HasValue) numDias = numeroDeDias.Value;

			// The date condition is always added, so every result is bounded by the cutoff. For
			// example, numeroDeDias = 7 keeps rows whose fechaEnvio is at or after midnight seven
			// days ago.
			var fecha = DateTime.Now.Date.AddDays(-numDias);
			pars.Add(new Parametro(System.Data.DbType.DateTime, "fechaEnvio", fecha));
			queryWhere2 = " fechaEnvio >= @fechaEnvio ";

			var where = "";
			if (!string.IsNullOrEmpty(queryWhere)) where = " WHERE " + queryWhere;
			// Joins the two conditions with AND when both exist. queryWhere2 is never empty, so
			// the statement always has a WHERE, for example WHERE idMandrillEnvio =
			// @idMandrillEnvio AND fechaEnvio >= @fechaEnvio.
			if (!string.IsNullOrEmpty(queryWhere2)) where = !string.IsNullOrEmpty(where) ? where + " AND " + queryWhere2 : " WHERE " + queryWhere2;

			// When añadirEstadisticas is set, two correlated subqueries are placed at {0} after
			// D.*. They count each recipient's mandrillEventos rows with tipo 0 and with tipo 1,
			// returned as the opens and clicks columns.
			string consulta = string.Format(@" SELECT D.*
												{0}
												FROM mandrillDestinatarios D " + where + " ORDER BY fechaEnvio, email ASC ",
												añadirEstadisticas ? @",(SELECT COUNT(*) FROM mandrillEventos E WHERE E.idMandrillDestinatarios = D.id AND E.tipo = 0) as opens
														,(SELECT COUNT(*) FROM mandrillEventos E WHERE E.idMandrillDestinatarios = D.id AND E.tipo = 1) as clicks" : "");

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, pars, null);
		}
	}
}
