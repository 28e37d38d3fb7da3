using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Interfaces;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static Modelo.Configuracion.ObtenerConfiguracion;

namespace Modelo.DAOs.FacturasDao
{
	/// <summary>
	/// Realiza las consultas SQL de administración de libro de facturas y alguna funcionalidad general de facturas de clientes.
	/// </summary>
	public partial class FacturasDaoSqlServer
	{
		/// <summary>
		/// Obtiene los apuntes con los que construir el libro de facturas dependiendo de los datos de entrada.
		/// </summary>
		/// <param name="instancia">Nombre de la instancia</param>
		/// <param name="numEmpresa">Número de la Empresa (bbdd)</param>
		/// <param name="ejercicio">Ejercicio del Plan Contable</param>
		/// <param name="bant303">Para realizar buscar después o antes de realizar el Modelo 303</param>
		/// <param name="tipoCuenta">1- Gastos 2- Ingresos</param>
		/// <param name="desde">Fecha Desde</param>
		/// <param name="hasta">Fecha hasta</param>
		/// <param name="serie">Rango de series con las que buscar</param>
		/// <param name="numDesde">Número de factura desde</param>
		/// <param name="numHasta">Número de factura hasta</param>
		/// <param name="subusu">Número de subcliente</param>
		/// <param name="orderby">Orden de búsqueda. 0- Número de factura, 1- Fecha</param>
		/// <returns>Los apuntes mediante una consulta de libro de facturas</returns>
		public DataTable obtenerLibroFacturas(string instancia, int numEmpresa, int ejercicio,
			bool bant303, int tipoCuenta, DateTime desde, DateTime hasta, string serie, int? numDesde, int? numHasta, int? subusu, int orderby)
		{
			// Rate and surcharge percentages come from tipoiva through the account's idiva,
			// whereas sql3 reads them from the line itself (l.poriva, l.porrecargo). The left
			// joins plus "c.igic is null" keep lines whose VAT account is missing from the year's
			// chart.
			string sql1 = @"select f.fecha,F.inumfactura as numfactura,F.Serie,F.nombrecli,F.nifcli as nif, 
									(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp,l.totalirpfeuro, 
									T.iva as porimpuesto,F.totaleuro as total,c.numcta,T.recequ as recargo,F.totalIvaEuro as totaliva,F.iva,isnull(c.recargo, 0) as rec, 
									l.yearfact as ano,l.codsubusu,F.cueconcli as ctacliente,0 as tipogasto,0 as id,l.ctaiva,l.ctaservart as ctagasto, cast(0 as money) AS recargovalor
									from linefact l 
									left join [" + ejercicio + @"cuentas] c on (c.numcta=l.ctaiva) 
									left join tipoiva T on (T.idiva=c.idiva) 
									left join facturas f on (l.inumfactura=f.inumfactura and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu and l.serie=f.serie) 
									where (c.igic=0 or c.igic is null) and (l.tipo like 'hono%')";
			// Same shape as sql1 but with the rates stored on each invoice line, so later rate
			// changes in tipoiva do not alter the result.
			string sql3 = @"select f.fecha,F.inumfactura as numfactura,F.Serie,F.nombrecli,F.nifcli as nif, 
									(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp,l.totalirpfeuro, 
									l.poriva as porimpuesto,F.totaleuro as total,c.numcta,isnull(l.porrecargo,0) as recargo,F.totalIvaEuro as totaliva,F.iva,c.recargo as rec, 
									l.yearfact as ano,l.codsubusu,F.cueconcli as ctacliente,0 as tipogasto,0 as id,l.ctaiva,l.ctaservart as ctagasto, cast(0 as money) AS recargovalor
									from linefact l 
									left join [" + ejercicio + @"cuentas] c on (c.numcta=l.ctaiva) 
									left join facturas f on (l.inumfactura=f.inumfactura and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu and l.serie=f.serie) 
									where (c.igic=0 or c.igic is null) and (l.tipo like 'hono%')";

			// This query reads invoice headers only (no linefact join), so the later subclient
			// filter names F.codsubusu here instead of l.codsubusu; the zero columns keep the result shape
			// close to the other queries.
			string sql2 = @"select F.fecha,F.inumfactura as numfactura,F.Serie,F.nombrecli,F.nifcli as nif,(F.totalderechoseuro-F.totaldctoeuro) as baseimp,T.iva as porimpuesto,T.recequ as porrecargo,F.totaleuro as total,C2.numcta,
									0 as tipogasto,0 as id,f.ctaiva,f.ctahono as ctagasto, 0 as totaliva, 0 as recargo, cast(0 as money) AS recargovalor, cast(0 as money) AS totalirpfeuro
									from facturas F 
									left join [" + ejercicio + @"cuentas] C2 on (C2.numcta=F.ctaiva) 
									left join tipoiva T on (T.idiva=C2.idiva) 
									where (c2.igic=1)";
			// Totals here are recomputed from the grouped lines rather than read from facturas:
			// base plus base*poriva/100 plus base*porrecargo/100, rounded to 2 decimals. Example:
			// base 100, poriva 7, porrecargo 0 gives total 107.00. A null porrecargo counts as 0
			// in the total.
			string sql4 = @"select f.fecha,F.inumfactura as numfactura,F.Serie,F.nombrecli,F.nifcli as nif, 
									sum(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp, 
									sum(l.totalirpfeuro) as totalirpfeuro, l.poriva as porimpuesto, 
									round(sum(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0))+(sum(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)))*(ISNULL(l.poriva,0))/100+(sum(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)))*(ISNULL(l.porrecargo,0))/100,2) as total, 
									c.numcta,l.porrecargo as porrecargo, 
									round(sum(l.totalIvaEuro),2) as totaliva,isnull(c.recargo,0) as rec, 
									l.yearfact as ano,l.codsubusu,F.cueconcli as ctacliente,0 as tipogasto,0 as id,l.ctaiva,cast('' as varchar) as ctagasto, 0 as totaliva, 0 as recargo, cast(0 as money) AS recargovalor 
									from linefact l 
									left join [" + ejercicio + @"cuentas] c on (c.numcta=l.ctaiva) 
									left join facturas f on (l.inumfactura=f.inumfactura and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu 
									and l.serie=f.serie) 
									where (c.igic=1) and (l.tipo like 'hono%') ";

			string sql = "";
			// tipoCuenta 0 picks the per-line queries that exclude IGIC accounts; any other value
			// picks the IGIC queries (c.igic=1 / c2.igic=1). Values other than 0 and 1 are treated
			// like 1.
			if (tipoCuenta == 0)
			{
				if (bant303) sql = sql1;
				else sql = sql3;
			}
			else
			{
				if (bant303) sql = sql2;
				else sql = sql4;
			}
			// Filters are appended in this order because each starts with " and"; the base queries
			// must therefore always end inside a WHERE clause.
			sql += " and fecha >= @desde and fecha <= @hasta";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.DateTime, "desde", desde));
			parametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
			if (!String.IsNullOrEmpty(serie))
			{
				sql += " and F.serie like @serie";
				// The series filter matches anywhere in the series: "A" becomes "%A%" and also
				// matches "BA" or "A2".
				parametros.Add(new Parametro(DbType.String, "serie", "%" + serie + "%"));
			}
			if (numDesde != null)
			{
				sql += " and F.inumfactura >= @numDesde ";
				parametros.Add(new Parametro(DbType.Int32, "numDesde", numDesde.Value));
			}
			if (numHasta != null)
			{
				sql += " and F.inumfactura <= @numHasta ";
				parametros.Add(new Parametro(DbType.Int32, "numHasta", numHasta.Value));
			}
			if (subusu != null)
			{
				// A non-negative value filters one subclient; a negative value selects every row
				// with codsubusu below 1, i.e. 0 and negatives. sql2 (bant303, IGIC) has no linefact, so it filters F.
				string aliasSubusu = bant303 && tipoCuenta != 0 ? "F" : "l";
				if (subusu.Value >= 0)
				{
					sql += " and " + aliasSubusu + ".codsubusu = @subusu ";
					parametros.Add(new Parametro(DbType.Int32, "subusu", subusu.Value));
				}
				else
					sql += " and " + aliasSubusu + ".codsubusu < 1 ";
			}
			// Only sql4 uses aggregates (sum), so only it needs GROUP BY; every non-aggregated
			// column of sql4 must appear here or SQL Server rejects the query. The clause is
			// appended after all WHERE filters because GROUP BY must follow them.
			if (!bant303 && tipoCuenta != 0)
				sql += @" group by l.inumfactura,l.yearfact,l.serie,l.codsubusu,f.fecha,f.nombrecli,f.nifcli,l.poriva,c.numcta,l.porrecargo,c.recargo,F.cueconcli,f.inumfactura,f.yearfact,f.serie,f.codsubusu,l.ctaiva ";
			// Any orderby other than 0 or 1 leaves the rows unordered.
			if (orderby == 0)
				sql += (" order by f.inumfactura ");
			if (orderby == 1)
				sql += (" order by f.fecha ");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Obtiene los adjuntos de facturas/proformas del cliente.
		/// </summary>
		/// <param name="icodcli">Código de cliente</param>
		///<param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		///<param name="origen">Tipo de adjunto (6 - Factura, 7 - Proforma)</param>
		///<param name="fechaInicio">Fecha de inicio para acotar los adjuntos de las facturas.</param>
		///<param name="fechaFin">Fecha de fin para acotar el abanico de los adjuntos de las facturas.</param>
		///<param name="soloPDF">Obtiene adjuntos solo en formato pdf.</param>
		/// <returns>Listado con los nombres de los adjuntos</returns>
		public List<string> obtenerAdjuntosFacturasProformasCliente(string instancia, int numEmpresa, int icodcli, int origen, DateTime? fechaInicio, DateTime? fechaFin, bool soloPDF)
		{
			DataTable dt;
			List<string> lista = new List<string>();
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			string sql;
			string filtroTop1 = string.Empty;
			string filtroFechas = string.Empty;
			string filtroOrder = string.Empty;
			// Both dates must be given to filter by range; if either is null the query instead
			// returns only the single most recent attachment, by date and then by line.
			if (fechaInicio != null && fechaFin != null)
			{
				filtroFechas = "AND fecha >= @fecha1 AND fecha <= @fecha2";
				parametros.Add(new Parametro(DbType.DateTime, "fecha1", fechaInicio));
				parametros.Add(new Parametro(DbType.DateTime, "fecha2", fechaFin));
			}
			else
			{
				filtroTop1 = "TOP 1";
				filtroOrder = "ORDER BY C.fecha DESC, C.linea DESC";
			}

			// The enum value is cast to short and inlined as a number, so it is not a parameter;
			// the other placeholders hold only fixed text built above.
			sql = string.Format(@"SELECT {0} C.imagen, P.tipoRuta
				FROM cliadjun C
				left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1} 
				WHERE C.icodcli = @icodcli AND C.origen = @origen {2} {3}",
				filtroTop1, (short)Propiedades.tablaPropiedadesAdjuntos.cliadjun, filtroFechas, filtroOrder);
			// This parameter is added after the SQL is built, but it is matched by name, so the
			// order of the list does not matter.
			parametros.Add(new Parametro(DbType.Int32, "origen", origen));
			dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			foreach (DataRow row in dt.Rows)
			{
				// The extension comparison is case sensitive, so ".PDF" files are skipped when
				// soloPDF is true.
				if (soloPDF)
				{
					string extension = System.IO.Path.GetExtension(row[0].ToString());
					if (extension != ".pdf")
					{
						continue;
					}
				}
				propiedadesAdjun.ETipoRuta tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(row);
				// The folder depends on the storage route type read from PropiedadesAdjun; with no
				// matching row the left join gives null tipoRuta, and the helper decides the
				// route.
				string rutaFichero = directorio(instancia, numEmpresa, tipoDirectorio.Adjuntos, tipoRuta);
				// The stored name is appended directly to the folder path, so the folder string is
				// expected to end with its separator.
				lista.Add(rutaFichero + row[0].ToString());
			}
			return lista;
		}

		/// <summary>
		/// Obtiene los adjuntos de una factura
		/// <param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		///<param name="inumfactura">Numero de la factura</param>
		///<param name="yearfact">Año de la factura</param>
		///<param name="codsubusu">Codigo subusuario</param>
		///<param name="serie">Serie de la factura</param>
		/// <returns>DataTable con los adjuntos</returns>
		public DataTable obtenerAdjuntosFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool tienePropAdj = true, bool estandarizarCampos = false)
		{
			// Invoice attachments come from both client attachments and DocsMN;
			// filtroFacturaOrigen "6" is the invoice origin, as used in the other queries of this
			// class.
			List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> origenes = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>() {
				ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosCliente,
				ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.DocsMN
			};

			AdjuntosClientesDao.AliasCamposConsultaAdjuntos camposConsulta =
				new AdjuntosClientesDao.AliasCamposConsultaAdjuntos()
				{
					cliadjun_fechadcto = "fecha"
				};

			AdjuntosClientesDao.FiltrosConsultaAdjuntos filtros =
				new AdjuntosClientesDao.FiltrosConsultaAdjuntos()
				{
					filtrarPorFactura = true,
					filtroFacturaOrigen = "6"
				};

			string sql = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(origenes, filtros, false, estandarizarCampos, null, false, false, camposConsulta);

			// Por posible duplicidad de alias de campos se hace sin alias a los campos principales.
			if (tienePropAdj) sql = propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");
			
			// The generated SQL must reference exactly these parameter names; the invoice is
			// identified by year, number, subclient and series together.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Obtiene los adjuntos de un expediente
		/// <param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		///<param name="inumfactura">Numero de la factura</param>
		///<param name="yearfact">Año de la factura</param>
		///<param name="codsubusu">Codigo subusuario</param>
		///<param name="serie">Serie de la factura</param>
		/// <returns>DataTable con los adjuntos</returns>
		public DataTable obtenerAdjuntosFacturaExp(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool tienePropAdj = true, bool estandarizarCampos = false)
		{
			List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> origenes = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>() {
				ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientes
			};

			AdjuntosClientesDao.AliasCamposConsultaAdjuntos camposConsultaExp =
				new AdjuntosClientesDao.AliasCamposConsultaAdjuntos()
				{
					expadjun_fechadcto = "fecha"
				};

			AdjuntosClientesDao.FiltrosConsultaAdjuntos filtros =
				new AdjuntosClientesDao.FiltrosConsultaAdjuntos()
				{
					filtrarPorFactura = true,
					filtroFacturaOrigen = "6"
				};

			string sql = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(origenes, filtros, false, estandarizarCampos, null, false, false, camposConsultaExp);

			// Por posible duplicidad de alias de campos se hace sin alias a los campos principales.
			if (tienePropAdj) sql = propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Borra el adjunto con el id indicado
		/// </summary>
		/// <param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		///<param name="idAdjun">Código del adjunto a borrar.</param>
		public void borrarAdjuntosFacturasCliente(string instancia,int numEmpresa, int idAdjun)
		{
			// Deletes only the database row; any file on disk is not touched here.
			string sql = "DELETE cliadjun WHERE idAdjun = @idAdjun";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Obtiene las facturas de los clientes que tienen adjuntos
		/// <param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		/// </summary>
		/// <returns></returns>
		public DataTable obtenerFacturasConAdjuntos(string instancia, int numEmpresa)
		{
			// UNION ALL keeps both table counts, and the outer query adds them per invoice.
			string sql = @"SELECT yearfact, inumfactura, codsubusu, serie, SUM(adjuntos) AS adjuntos FROM (SELECT f.yearfact, f.inumfactura, f.codsubusu, f.serie, COUNT(*) AS adjuntos FROM facturas f INNER JOIN cliadjun a 
								ON (f.inumfactura = a.numfacturaor AND f.yearfact = a.yearfactor AND f.codsubusu = a.codsubusuor 
								AND a.origen = 6 AND f.serie = a.serieor)
								group by  f.yearfact, f.inumfactura, f.codsubusu, f.serie
							UNION ALL
							SELECT f.yearfact, f.inumfactura, f.codsubusu, f.serie, COUNT(*) AS adjuntos FROM facturas f INNER JOIN Expadjun a 
								ON (f.inumfactura = a.numfacturaor AND f.yearfact = a.yearfactor AND f.codsubusu = a.codsubusuor 
								AND a.origen = 6 AND f.serie = a.serieor)
								group by  f.yearfact, f.inumfactura, f.codsubusu, f.serie) t
								group by yearfact, inumfactura, codsubusu, serie";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql);
		}

		/// <summary>
		/// Obtiene las proformas de los clientes que tienen adjuntos
		/// <param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		/// </summary>
		/// <returns></returns>
		public DataTable obtenerProformasConAdjuntos(string instancia, int numEmpresa)
		{
			// Proformas are matched without series, unlike invoices, because the join here does
			// not use one.
			string sql = @"SELECT f.yearfact, f.inumfactura, f.codsubusu, COUNT(*) AS adjuntos FROM proforma f INNER JOIN cliadjun a 
								ON (f.inumfactura = a.numfacturaor AND f.yearfact = a.yearfactor AND f.codsubusu = a.codsubusuor 
								AND a.origen = 7)
								group by  f.yearfact, f.inumfactura, f.codsubusu";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql);
		}

		/// <summary>
		/// Descasocia los adjuntos asociados a una factura cuya clave primaria es el par <b>inumfactura - yearfact</b></br>
		/// </summary>
		/// <param name="instancia">Nombre de la instancia</param>
		/// <param name="numEmpresa">Número de la Empresa (bbdd)</param>
		/// <param name="inumfactura">Número de factura</param>
		/// <param name="yearfact">Ejercicio del plan</param>
		/// <param name="codsubusu">Codigo de subusuario</param>
		/// <param name="serie">Serie de la factura</param>
		public void desasociarAdjuntosFactura(string instancia,int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
		{
			// Attachments are unlinked, not deleted: the four link columns are set to null and the
			// attachment rows remain.
			string sql = @"UPDATE cliadjun SET numfacturaor=null,yearfactor=null,codsubusuor=null,serieor=null WHERE numfacturaor=@inumfactura and yearfactor=@yearfact and codsubusuor=@codsubusu and origen=6 and serieor=@serie";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

        /// <summary>
        /// Descasocia los adjuntos asociados a una factura cuya clave primaria es el par <b>inumfactura - yearfact</b></br>
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la Empresa (bbdd)</param>
        /// <param name="inumfactura">Número de factura</param>
        /// <param name="yearfact">Ejercicio del plan</param>
        /// <param name="codsubusu">Codigo de subusuario</param>
        /// <param name="serie">Serie de la factura</param>
        public void desasociarAdjuntosFacturaExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string sql = @"UPDATE Expadjun SET numfacturaor=null,yearfactor=null,codsubusuor=null,serieor=null WHERE numfacturaor=@inumfactura and yearfactor=@yearfact and codsubusuor=@codsubusu and origen=6 and serieor=@serie";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Obtiene todos los tipos de iva que se desean
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        ///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
        ///<param name="ejercicio">Ejercicio del plan contable</param>
        /// <param name="filtrosCuenta">Cuentas con las que filtrar</param>
        /// <returns>DataTable con los tipos iva</returns>
        public DataTable obtenerTiposIva(string instancia, int numEmpresa, int ejercicio, params string[] filtrosCuenta)
        {
            // totiva adds the surcharge only when c.recargo is 1, e.g. iva 21, recequ 5.2 gives
            // 26.2 with surcharge and 21 without. A null recargo makes totiva null, while stotiva
            // treats it as 0.
            string sql = "select t.idiva,t.iva,t.recequ,t.iva+(t.recequ*c.recargo) as totiva,c.numcta,c.recargo,c.igic , (CASE WHEN coalesce(c.recargo,0)=1 THEN CAST(COALESCE(t.iva, 0) AS VARCHAR(10)) + ' + R.E. ' + CAST(coalesce(t.recequ, 0) AS VARCHAR(10)) ELSE CAST(COALESCE(t.iva, 0) AS nvarchar(10)) END) stotiva , c.numcta+' | '+ CONVERT(VARCHAR,t.iva)+'%' AS cuentaConIva from tipoiva t inner join [" + ejercicio + "cuentas] c on c.idiva=t.idiva ";

            List<Parametro> parametros = new List<Parametro>();
            // Account filters are OR-ed together and used as LIKE patterns as given, so callers
            // include their own wildcards; with no filters every account with a VAT type is
            // returned.
            if (filtrosCuenta.Length > 0)
            {
                for (int i = 0; i < filtrosCuenta.Length; i++)
                {
                    if (i == 0) sql += " WHERE ";
                    else sql += " OR ";
                    sql += string.Format(" c.numcta like @numcta{0}", i);
                    parametros.Add(new Parametro(DbType.String, string.Format("numcta{0}", i), filtrosCuenta[i]));
                }
            }

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }


        /// <summary>
        /// Obtiene todas las clases de iva
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        ///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
        ///<param name="ejercicio">Ejercicio del plan contable</param>
        /// <returns>DataTable con las clases de iva</returns>
        public DataTable obtenerClasesIva(string instancia, int numEmpresa, int ejercicio)
        {
            // Only accounts starting with 477 are listed; IGIC accounts get the fixed label "IGIC"
            // instead of the VAT class description.
            string sql = "select t.idiva,t.iva,t.recequ,c.recargo,c.igic,c.numcta, case igic when 0 then ci.descripcioncorta else 'IGIC' end as descripcioncorta " +
                         "from tipoiva t inner join [" + ejercicio + "cuentas] c on c.idiva = t.idiva left join claseiva ci on c.claseiva = ci.idclaseiva where c.numcta like '477%'";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql);
        }

		/// <summary>
		/// Obtiene todos los tipos de irpf que se desean
		/// </summary>
		/// <param name="instancia">Nombre de la instancia</param>
		///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
		///<param name="ejercicio">Ejercicio del plan contable</param>
		/// <param name="filtro">Cuenta con las que filtrar</param>
		/// <returns>DataTable con los tipos irpf</returns>
		public DataTable obtenerTiposIrpf(string instancia, int numEmpresa, int ejercicio, string filtro)
		{
			string sql = "select c.tipoirpf,t.irpf, c.numcta from tipoirpf t inner join [" + ejercicio + "cuentas] c on c.idirpf=t.idirpf";
			List<Parametro> parametros = new List<Parametro>();
			if(!String.IsNullOrEmpty(filtro))
			{
				sql += " where c.numcta like @filtro";
				// Unlike obtenerTiposIva, the filter here is a prefix: "4751" becomes "4751%".
				parametros.Add(new Parametro(DbType.String, "filtro", filtro + "%"));
			}
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

        public DataTable obtenertiposfactura(string instancia, int numEmpresa)
        {
            string sql = " select id,codigo,descripcion,motivo from tiposfactura";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql);

        }
        public DataTable obtenertiposrectificacion(string instancia, int numEmpresa)
        {
            string sql = " select id,codigo,descripcion from tiposrectificacion";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql);

        }



        /// <summary>
        /// Obtiene la lista de cobros de la factura indicada
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        ///<param name="numEmpresa">Número de la Empresa (bbdd)</param>
        /// <param name="yearfact">Año de la factura</param>
        /// <param name="inumfactura">Numero de factura</param>
        /// <param name="codsubusu">Código de subusuario</param>
        /// <param name="serie">Serie de la factura</param>
        /// <returns>DataTable con la lista de cobros</returns>
        public DataTable ObtenerListaCobrosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
		{
			// Payments are returned newest first.
			string sql = @" SELECT "
						+ "  yearfact, inumfactura, codsubusu, fecha, linea, asiento, serie, "
						+ "  importecobro, concepto, impagado "
						+ " FROM "
						+ "  fracobro "
						+ " WHERE "
						+ "  yearfact = @yearfact and inumfactura = @inumfactura and "
						+ "  codsubusu = @codsubusu and serie = @serie "
						+ " ORDER BY fecha DESC ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String, "serie", serie));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}
	}
}
