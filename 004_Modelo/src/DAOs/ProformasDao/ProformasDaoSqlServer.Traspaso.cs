/*
 * Re-points the lines of one proforma from an old account to a new client code and line using a
 * single parameterized UPDATE. The old account is identified by client code, date and line. The
 * statement runs on the connection that ObtenerConfiguracion returns for instancia and numEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ProformasDao
{
	public partial class ProformasDaoSqlServer
	{
		/// <summary>
		/// Lleva las líneas de la proforma que apuntan a la cuenta (old_icodcli, dfecha, old_linea)
		/// a la cuenta del nuevo cliente (icodcli, dfecha, linea).
		/// </summary>
		public void cambiarCuentaLineasProforma(string instancia, int numEmpresa, proforma proforma, int old_icodcli, DateTime dfecha, int old_linea, int icodcli, int linea)
		{
			// A line changes only if it matches the proforma's four key fields and all three old
			// values. The date is compared by equality, so the time part of dfecha must equal
			// fechaconcep exactly. When nothing matches, no line changes.
			string sql = "UPDATE lineprof SET inumexpexho = @icodcli, lineacuentas = @linea WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND tipoprof = @tipoprof AND inumexpexho = @old_icodcli AND fechaconcep = @dfecha AND lineacuentas = @old_linea";
			List<Parametro> parametros = new List<Parametro>();
			// @icodcli and @linea carry the new values written by SET, while the old_ parameters
			// and the proforma fields only filter the rows.
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));
			parametros.Add(new Parametro(DbType.Int32, "tipoprof", proforma.tipoprof));
			parametros.Add(new Parametro(DbType.Int32, "old_icodcli", old_icodcli));
			parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
			parametros.Add(new Parametro(DbType.Int32, "old_linea", old_linea));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}
	}
}
