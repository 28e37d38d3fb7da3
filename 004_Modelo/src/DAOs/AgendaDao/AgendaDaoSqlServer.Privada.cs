/*
 * Reads and writes the private flag of agenda events in the company database's events table. One
 * method sets or clears the flag on the events of one client action, identified by client code,
 * action date and line. The other returns the keys of every flagged event in a date range. Both
 * resolve the connection from the instance and company number and pass parameterised SQL to
 * FactoriaConexionSqlServer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.AgendaDao
{
	public partial class AgendaDaoSqlServer
	{
		/// <summary>
		/// Marca (o desmarca) como privados los eventos de agenda de una actuación de cliente.
		/// </summary>
		public int marcarPrivado(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool privado)
		{
			// The client code is matched against the inumexp column, and origen is fixed to 5.
			// Only events of that origin for the given action are changed, and events of other
			// origins with the same keys are left as they are.
			string sql = "UPDATE events SET private = @private WHERE inumexp = @icodcli AND lineaact = @lineaact AND dfechaact = @dfechaact AND origen = @origen";
			List<Parametro> operandos = new List<Parametro>();
			// The flag is sent as a 16-bit 1 or 0, so true becomes 1, which is the value
			// obtenerEventosPrivados filters on.
			operandos.Add(new Parametro(DbType.Int16, "private", (short)(privado ? 1 : 0)));
			operandos.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			operandos.Add(new Parametro(DbType.Int32, "lineaact", linea));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			operandos.Add(new Parametro(DbType.Int32, "origen", 5));
			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}

		/// <summary>
		/// Claves (inumexp, iyear, dfechaact, lineaact, origen) de los eventos privados del periodo.
		/// </summary>
		public DataTable obtenerEventosPrivados(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin)
		{
			// Both bounds are inclusive and compared as full DateTime values, so a fechaFin at
			// 00:00 excludes events later that same day. No origen filter is applied, and origen
			// is returned so callers can tell the origins apart.
			string sql = "SELECT inumexp, iyear, dfechaact, lineaact, origen FROM events WHERE private = 1 AND dfechaact >= @fechaInicio AND dfechaact <= @fechaFin";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
			operandos.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}
	}
}
