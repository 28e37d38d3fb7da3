/*
 * Serves the opportunity lists and the set of users assigned to an opportunity, and moves an
 * opportunity to another client. Listing methods build SQL for oporcli joined to clientes and
 * subusu, filtered by a date range or a caller-supplied condition. Invoices, proformas and payment
 * forecasts are found through the opportunity's icodcli, dfecha and linea key. Assignments live in
 * oporusu as icodopor and icodsubusu pairs, added idempotently and removed one by one or all at
 * once. The remaining methods update oporcli directly: totals recomputed from the oporcuentas
 * concepts, the background color, and the user, stage and priority order together.
 */
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Configuracion;
using System.Data;
using System.Data.SqlClient;
using static Modelo.Factorias.Servicios;
using Modelo.DAOs.CobrosDao;
using Modelo.Logs;

namespace Modelo.DAOs.OportunidadesDao
{
	public partial class OportunidadesDaoSqlServer
	{


		/// <summary>
		/// filtroAdicional is inserted as raw SQL after WHERE, so it must be a complete boolean
		/// expression over these tables, using the alias C for clientes. When it is blank, null is
		/// concatenated, which adds nothing, and the type filter follows directly after the joins.
		/// </summary>
		public DataTable obtenerOportunidades(String instancia, int numEmpresa, SortOrder TipoOrden, string filtroAdicional = null, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades)
		{
			string consulta = @"SELECT oporcli.icodcli, dfecha, linea, icodopor, icodusu, icodpro 
								, oportunidad, tipo, estado, etapa, importecierre, fechacierre 
								, fechapresupuesto, oporcli.campo17, fuente, oporcli.campo7
								, C.snombrecli, C.snifcli, C.email, C.stelefonocli, C.smovilcli, C.telefono2, C.telefono3
								, subusu.nombre AS usuario
								 FROM oporcli 
								 LEFT JOIN clientes C ON oporcli.icodcli = C.icodcli 
								 LEFT JOIN subusu ON oporcli.icodusu = subusu.icodsubusu " +
								(string.IsNullOrWhiteSpace(filtroAdicional) ? null : string.Format(" WHERE {0}", filtroAdicional))
								+ GetFiltroTipoOportunidad(tipoOportunidad, false);

			consulta += " ORDER BY dfecha ";


			// Only Descending gives DESC; Ascending and Unspecified both sort ascending.
			if (TipoOrden == SortOrder.Descending)
				consulta += "DESC";
			else
				consulta += "ASC";

		
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta);
		}

		public DataTable obtenerOportunidadesUsuario(String instancia, int numEmpresa, int icodusu,string tipoFecha, DateTime? fechaInicio, DateTime? fechaFinal)
		{
			// The inner JOIN to clientes leaves out opportunities whose icodcli has no client row,
			// unlike the LEFT JOIN listings. The user name comes back as susuario, not usuario.
			string consulta = @"SELECT oporcli.icodcli ,dfecha ,linea ,icodopor, icodusu ,icodpro ,estado ,etapa ,tipo ,oporcli.codigo ,fuente ,unidades ,precio ,probabilidad ,prevision ,oporcli.notas ,fechacierre ,importecierre ,oferta ,oporcli.referencia ,oportunidad ,notas1 ,oporcli.notas2 ,oporcli.notas3 ,oporcli.notas4 ,oporcli.notas5 ,oporcli.notas6 ,CampoNum1 ,CampoNum2 ,CampoNum3 ,CampoNum4 ,CampoNum5 ,oporcli.Campo1,oporcli.Campo2,oporcli.Campo3 ,oporcli.Campo4 ,oporcli.Campo5 ,oporcli.Campo6 ,oporcli.Campo7,oporcli.Campo8 ,oporcli.Campo9 ,oporcli.Campo10 ,oporcli.Campo11 ,oporcli.Campo12 ,oporcli.Campo13 ,oporcli.Campo14 ,oporcli.Campo15 ,oporcli.Campo16 ,oporcli.Campo17,oporcli.Campo18,oporcli.Campo19 ,oporcli.Campo20 ,oporcli.Campo21 ,oporcli.Campo22 ,oporcli.CampoFecha1,oporcli.CampoFecha2 ,oporcli.CampoFecha3 ,oporcli.CampoFecha4 ,oporcli.CampoFecha5 ,oporcli.CampoFecha6 ,oporcli.CampoFecha7 ,oporcli.CampoFecha8 ,traspasado, clientes.snombrecli, clientes.smovilcli, clientes.stelefonocli, clientes.telefono2, clientes.tipobd, subusu.nombre AS susuario " +
			" FROM oporcli " +
			" JOIN clientes ON oporcli.icodcli = clientes.icodcli" +
			" LEFT JOIN subusu ON oporcli.icodusu = subusu.icodsubusu" +
			" WHERE oporcli.icodusu = @icodusu ";
			List<Parametro> listaParametros = new List<Parametro>();

			// The base text ends with a space after @icodusu, so the appended AND fragments stay
			// valid. Both bounds are inclusive, so a fechaFinal at midnight leaves out rows later
			// that same day.
			if (tipoFecha == "alta")
			{
				consulta += "AND dfecha >= @fechaInicio AND dfecha <=@fechaFinal";
			}

			if (tipoFecha == "cierre")
			{
				consulta += "AND fechacierre >= @fechaInicio AND fechacierre <= @fechaFinal";
			}
			listaParametros.Add(new Parametro(DbType.Int32, "icodusu", icodusu));
			// Date parameters are sent for any non-empty tipoFecha, including null. Only "alta"
			// and "cierre" reference them in the SQL; any other value returns all of the user's
			// opportunities with no date filter.
			if (tipoFecha != "")
			{
				listaParametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
				listaParametros.Add(new Parametro(DbType.DateTime, "fechaFinal", fechaFinal));
			}
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}


		public DataTable obtenerIdsDocumentos(String instancia, int numEmpresa, int icodcli)
		{
			// Returns the ids of a client's opportunity documents together with their icodopor, so
			// a caller can group them by opportunity.
			string consulta = "SELECT id, icodopor FROM opordcto WHERE icodcli = @icodcli ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}

		public DataTable obtenerIdsAdjuntos(String instancia, int numEmpresa, int icodcli)
		{
			// Returns, for every attachment of the client, its id and the opportunity fields it
			// hangs from: icodopor, fecha and linea.
			string consulta = "SELECT id, icodopor, fecha, linea " +
				" FROM oporadjun WHERE icodcli = @icodcli ";


			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}


		public DataTable obtenerUsuariosOportunidad(String instancia, int numEmpresa, int icodopor)
		{
			// The inner join drops oporusu rows whose user no longer exists in subusu.
			string consulta = "SELECT oporusu.icodsubusu, nombre FROM oporusu INNER JOIN subusu ON oporusu.icodsubusu = subusu.icodsubusu WHERE icodopor = @icodopor ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}

		public DataTable obtenerUsuariosDisponiblesOportunidad(String instancia, int numEmpresa, int icodopor)
		{
			// Complement of obtenerUsuariosOportunidad: every subusu user not yet assigned to this
			// opportunity, sorted by name, as the candidates for crearUsuario.
			string consulta = "SELECT icodsubusu, nombre FROM subusu WHERE icodsubusu NOT IN " +
				"(SELECT icodsubusu FROM oporusu WHERE icodopor = @icodopor ) " +
				"ORDER BY nombre ASC";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}


		public int buscarPrimerUsuarioOportunidad(String instancia, int numEmpresa, int icodopor)
		{
			// Returns 0 when the opportunity has no assigned users, so callers must read 0 as
			// none.
			string consulta = "SELECT TOP 1 icodsubusu FROM oporusu WHERE icodopor = @icodopor";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);

			if (tabla.Rows.Count > 0)
				return Convert.ToInt32(tabla.Rows[0]["icodsubusu"]);
			else
				return 0;
		}

		public void crearUsuario(String instancia, int numEmpresa, int idcodopor, int icodsubusu)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", idcodopor));
			listaParametros.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));

			// IF NOT EXISTS makes repeated calls harmless: the same opportunity and user pair is
			// stored only once. The parameter named idcodopor is bound as icodopor.
			string consulta = @"IF NOT EXISTS (SELECT * FROM oporusu where icodopor = @icodopor and icodsubusu = @icodsubusu)
				INSERT INTO oporusu (icodopor, icodsubusu) VALUES (@icodopor, @icodsubusu)";


			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
		}

		public void borrarUsuario(String instancia, int numEmpresa, int idcodopor, int icodsubusu)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", idcodopor));
			listaParametros.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
			
			// Removes a single pair; if the pair does not exist, no row is affected and no error
			// is raised.
			string consulta = "DELETE FROM oporusu WHERE icodopor = @icodopor AND icodsubusu = @icodsubusu ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
		}
		public void borrarTodosUsuarios(String instancia, int numEmpresa, int idcodopor)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", idcodopor));

			// Removes every user assignment of the opportunity in one statement.
			string consulta = "DELETE FROM oporusu WHERE icodopor = @icodopor ";

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
		}

		public void TraspasarOportunidad(string instancia, int numEmpresa, oporcli oportunidad, int nuevoCliente)
		{
			// A null opportunity is ignored without error.
			if (oportunidad == null)
				return;

			// guardo el codigo de oportunidad
			int iCodOportunidad = oportunidad.icodopor;

			// 1- Actualizar oportunidad con nuevo cliente
			oportunidad.icodcli = nuevoCliente;
			try
			{
				// The service call stores the opportunity with its new icodcli before the concepts
				// are touched. A failure here is logged with message and stack trace and rethrown
				// as a plain Exception without the original as inner exception, so callers only
				// see the generic text and the details are in the log.
				ServicioOportunidades.actualizarOportunidad(instancia, numEmpresa, oportunidad, DateTime.MinValue);
			}
			catch(Exception e)
			{
				LogManager.RecordMessage("Error al traspasar una oportunidad: " + e.Message + " Trace: " + e.StackTrace, LogManager.MessageType.ERROR);
				throw new Exception("Error al traspasar una oportunidad");
			}

			// 2- Obtener conceptos de la oportunidad
			String consultaConceptos = String.Format(@"SELECT * FROM oporcuentas WHERE icodopor = {0}", iCodOportunidad);

			DataTable tablaConceptos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaConceptos);

			if (tablaConceptos != null && tablaConceptos.Rows.Count > 0)
			{
				for (int i = 0; i < tablaConceptos.Rows.Count; i++)
				{
					DataRow rowConcepto = tablaConceptos.Rows[i];

					oporcuentas concepto = getOporcuentasFromDataRow(rowConcepto);

					// Cambio en el cliente
					concepto.icodcli = oportunidad.icodcli;

					ServicioOportunidades.actualizarConceptoOportunidad(instancia, numEmpresa, concepto);
				}
			}


		}


		public bool OportunidadTieneActuaciones(String instancia, int numEmpresa, int iCodOportunidad)
		{
			// Any segcli row with this icodopor makes the result true; all matching rows are read
			// only to be counted.
			string consulta = "SELECT icodcli from segcli WHERE icodopor = @icodopor";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", iCodOportunidad));


			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);

			return tabla.Rows.Count > 0;
		}

		public DataTable obtenerFacturasRelacionadas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
		{
			// The two branches are joined with UNION, so they must return the same number of
			// columns in the same order with compatible types. The proforma branch fills the
			// invoice-only columns with '' or typed NULL casts. tipoFact is 0 for invoices and
			// tipoprof for proformas. importeCobrado is collections minus refunds for invoices and
			// totacuenta for proformas. numadj counts cliadjun rows keyed by number, year and
			// user, plus serie for invoices only, and usuario falls back to 'Despacho' when no
			// subusu matches.
			string consulta = @"SELECT F.yearfact, F.inumfactura, F.codsubusu, F.serie, F.nombrecli, F.fecha, F.nifcli, ISNULL(F.totaleuro, 0) AS totaleuro, F.formapago, 
					F.fracobrada, F.fechacobro, F.diario, F.fechaconta, F.tipologia1, F.tipologia2, F.tipologia3, F.refabonada, F.fechaabonada, 
					ISNULL(F.totalcobros, 0) - ISNULL(F.totaldevolucion, 0) AS importeCobrado, 0 AS tipoFact, 
					adj.numadj, ISNULL(S.nombre, 'Despacho') AS usuario 
				FROM facturas F 
					LEFT JOIN 
						(SELECT numfacturaor, yearfactor, codsubusuor, serieor, COUNT(*) as numadj from cliadjun 
							WHERE origen = 6 and numfacturaor is not null and yearfactor is not null and codsubusuor is not null and serieor is not null 
							GROUP BY numfacturaor,yearfactor,codsubusuor,serieor) as adj
						ON F.yearfact = adj.yearfactor and F.inumfactura = adj.numfacturaor and F.codsubusu = adj.codsubusuor and F.serie = adj.serieor
					LEFT JOIN subusu S 
						ON S.icodsubusu = F.codsubusu 
				WHERE icodcliopor=@icodcli AND dfechaopor=@dfecha AND lineaopor=@linea 
				UNION 
				SELECT P.yearfact, P.inumfactura, P.codsubusu, '' AS serie, P.nombrecli, P.fecha, P.nifcli, ISNULL(P.totaleuro, 0) AS totaleuro, P.formapago, 
					P.fracobrada, P.fechacobro, '' AS diario, CAST(null AS datetime) AS fechaconta, P.tipologia1, P.tipologia2, P.tipologia3, 
					'' AS refabonada, CAST(null AS datetime) AS fechaabonada, ISNULL(P.totacuenta, 0) AS importeCobrado, P.tipoprof AS tipoFact, 
					adj.numadj, ISNULL(S.nombre, 'Despacho') AS usuario 
				FROM proforma P 
					LEFT JOIN 
						(SELECT numfacturaor,yearfactor,codsubusuor,serieor,COUNT(*) as numadj from cliadjun 
						WHERE origen = 7 and numfacturaor is not null and yearfactor is not null and codsubusuor is not null 
							GROUP BY numfacturaor,yearfactor,codsubusuor,serieor) as adj
						ON P.yearfact = adj.yearfactor and P.inumfactura = adj.numfacturaor and P.codsubusu = adj.codsubusuor  
					LEFT JOIN subusu S 
						ON S.icodsubusu = P.codsubusu 
				WHERE icodcliopor=@icodcli AND dfechaopor=@dfecha AND lineaopor=@linea";


			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}


		public DataTable obtenerPrevisionesCobroRelacionadas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
		{
			// CONSULTA_LISTADO_PREVCOBROS is used as the SELECT and this WHERE is appended after
			// it, so the base listing must expose the forecasts under the alias P and carry no
			// WHERE of its own. Forecasts qualify by three routes: linked directly to the
			// opportunity key, linked to an invoice of the opportunity, or linked to a proforma of
			// the opportunity.
			string consulta = String.Format(@"{0}
				WHERE P.id IN ( 
					SELECT PC0.id 
						FROM prevcobros PC0 
						WHERE PC0.icodcliopor=@icodcli AND PC0.dfechaopor=@dfecha AND PC0.lineaopor=@linea 
					UNION 
					SELECT PC1.id 
						FROM prevcobros PC1 
						INNER JOIN facturas F 
							ON PC1.inumfactura = F.inumfactura 
							AND PC1.yearfact = F.yearfact 
							AND PC1.subusufact = F.codsubusu 
							AND PC1.serie = F.serie 
							AND PC1.factura = 1 
							AND F.icodcliopor=@icodcli AND F.dfechaopor=@dfecha AND F.lineaopor=@linea 
					UNION 
					SELECT PC2.id 
						FROM prevcobros PC2 
						INNER JOIN proforma PR 
							ON PC2.inumfactura = PR.inumfactura 
							AND PC2.yearfact = PR.yearfact 
							AND PC2.subusufact = PR.codsubusu 
							AND PC2.tipoprof = PR.tipoprof 
							AND PC2.tipoprof = 1 
							AND PC2.factura = 2 
							AND PR.icodcliopor=@icodcli AND PR.dfechaopor=@dfecha AND PR.lineaopor=@linea
				)", CobrosDaoSqlServer.CONSULTA_LISTADO_PREVCOBROS);


			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,listaParametros);
		}

		public List<Tuple<string, string>> obtenerserietipologiaportipooportunidad(String instancia, int numEmpresa, string tipo)
		{
			string consulta = "select serie,tipologia1 from reltiposerieopor where tipo = @tipo";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.String, "tipo", tipo));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
			List<Tuple<string, string>> tuples = new List<Tuple<string, string>>();
			// A NULL serie or tipologia1 becomes an empty string, because DBNull converts to ""
			// with ToString.
			foreach (DataRow row in tabla.Rows)
				tuples.Add(new Tuple<string, string>(row["serie"].ToString(),row["tipologia1"].ToString()));

			return tuples;
		}

		public bool estaAsociadaAFactura(String instancia, int numEmpresa, int lineaopor, int icodcliopor, DateTime dfechaopor)
		{
			// The UNION removes a repeated invoice number across both tables, which does not
			// matter here because only a count above zero is tested.
			string consulta = @"SELECT count(inumfactura) 
									FROM(
									SELECT inumfactura FROM facturas WHERE icodcliopor = @icodcliopor AND dfechaopor = @dfechaopor AND lineaopor = @lineaopor
									UNION 
									SELECT inumfactura FROM proforma WHERE icodcliopor = @icodcliopor AND dfechaopor = @dfechaopor AND lineaopor = @lineaopor) as fact";

			List<Parametro> listaParametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "lineaopor", lineaopor),
				new Parametro(DbType.Int32, "icodcliopor", icodcliopor),
				new Parametro(DbType.DateTime, "dfechaopor", dfechaopor)
			};

			int numfact = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros));

			return numfact > 0;
		}

		public int actualizarTotalesDesdeConceptos(String instancia, int numEmpresa, int icodopor)
		{
			// The aggregate is LEFT JOINed, so an opportunity with no concepts gets NULL in every
			// total instead of keeping its old values. ROUND with a third argument of 0 rounds
			// rather than truncates. For example, concept amounts 33.333 and 66.666 sum to 99.999,
			// which is stored as importecierre 100.00. ftotaliva multiplies the rounded amount by
			// poriva/100 with no further rounding, while ftotalventa is rounded to two decimals
			// again.
			string consulta = @"update o  set o.unidades = oporcuentas.totalUnidades, o.dcto = round(oporcuentas.mediaDcto, 2, 0), o.totaldctoeuro = oporcuentas.totalDctoeuro, o.prevision = oporcuentas.totalPrevision, o.importecierre = round(oporcuentas.totalImportecierre, 2, 0), o.ftotaliva = round(oporcuentas.totalImportecierre, 2, 0) * (poriva / 100), o.ftotalventa = round((round(oporcuentas.totalImportecierre, 2, 0) * (1 + poriva / 100)), 2, 0) from oporcli o left join (	select sum(precio) as totalPrecio, sum(prevision) as totalPrevision, sum(totaldctoeuro) as totalDctoeuro, sum(importecierre) as totalImportecierre,	avg(dctolinea) as mediaDcto, sum(unidades) as totalUnidades, icodopor	from oporcuentas	where icodopor = @icodopor	group by icodopor) oporcuentas on o.icodopor = oporcuentas.icodopor where o.icodopor = @icodopor";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
		}

		/// <summary>
		/// Color de fondo de la oportunidad
		/// </summary>
		public int SetBackColor(String instancia, int numEmpresa, int icodopor, int? backcolor)
		{
			// Sets only backcolor on every oporcli row with this icodopor.
			string consulta = @"UPDATE [oporcli] SET backcolor = @backcolor WHERE icodopor = @icodopor";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
			listaParametros.Add(new Parametro(DbType.Int32, "backcolor", backcolor));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
		}

		/// <summary>
		/// Actualización de usuario, etapa y orden
		/// </summary>
		public int ActualizarUsuarioEtapaOrden(String instancia, int numEmpresa, int icodopor, int? icodusu, string etapa, int? orden)
		{
			// All three columns are overwritten together, so a caller changing only one of them
			// must pass the current values of the others.
			string consulta = @"UPDATE [oporcli] SET 
				icodusu = @icodusu,
				etapa = @etapa,
				ordenprioridad = @orden
				WHERE icodopor = @icodopor";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
			listaParametros.Add(new Parametro(DbType.Int32, "icodusu", icodusu));
			listaParametros.Add(new Parametro(DbType.String, "etapa", etapa));
			listaParametros.Add(new Parametro(DbType.Int32, "orden", orden));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
		}

	}
}
