/*
 * Builds listing queries over a client's actuaciones (segcli rows identified by icodcli, dfechaact
 * and linea) and over records hanging off one actuación, each as a parameterised SQL text run
 * through FactoriaConexionSqlServer.ejecutarConsultaLectura. Most methods use the company
 * database; tieneCorreos reads the common-table database, and obtenerTiempoActuacionesUsuario uses
 * getCadenaConexion. Several methods splice a caller-supplied SQL fragment (filtro or tipoactu)
 * straight after the icodcli condition, so the caller owns that text, while client codes, dates
 * and lines are bound as parameters. The tiene methods returning bool reduce a lookup to whether
 * any row came back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Conversores;

namespace Modelo.DAOs.HistorialClientesDao
{
	public partial class HistorialClientesDaoSqlServer
	{

		/// <summary>
		/// Obtiene las actuaciones de un cliente
		/// </summary>
		public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, string filtro, int rowLimit, bool filtroCentros, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden orden = Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente)
		{
			// Reads the company configuration once. Its flags choose which optional columns and
			// joins enter the query below, and each optional column has a matching join under the
			// same flag, so the two must be changed together.
			config generales = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
			// Builds the dientes column from segodont. With null or empty info it is just the
			// diente number. Otherwise a positive diente is followed by a comma, and the pipes in
			// info become commas: diente 12 with info '3|4' gives '12,3,4', diente 0 with info
			// '3|4' gives '3,4', and info null with diente 12 gives '12'.
			string strOdonto = ",SO.cara, case when SO.info is null or SO.info like '' then convert(varchar, SO.diente) else case when SO.diente is not null and SO.diente > 0 then convert(varchar, SO.diente) + ',' else '' end + replace(SO.info, '|', ',') end as dientes ";
			// Columns from the vListadoBonos join aliased b; they are added only under
			// VerSistemaBonos, together with that join.
			string strBonos = ", b.NumBono, segcli.idbono ";
			// The description text of orden is placed after each of the three ORDER BY keys below,
			// so date, start time and line always sort in the same direction.
			string direccion = orden.ToDescription();
			// A positive rowLimit becomes TOP n (50 gives select TOP 50); zero or a negative value
			// returns every row. filtro is raw SQL placed right after the icodcli condition and
			// directly before order by, so a non-empty filtro needs its own leading AND and a
			// trailing space. The --[camposperso] and --[leftjoinperso] markers are SQL line
			// comments inside a string with no line breaks, so SQL Server would ignore everything
			// after them unless they are rewritten before execution. The trabajador join adds no
			// column, so only filtro can use it.
			string sql = "" +
				"select " +
				(rowLimit > 0 ? " TOP " + rowLimit : " ") +
				"segcli.icodcli as codigo,segcli.icodcli,segcli.subusu, null as iyear, segcli.dfechaact, segcli.dfechanotificacion, segcli.linea, segcli.sactuacion, segcli.sdescripcion2, " +
					"segcli.fecharealizacion, segcli.tiempo,segcli.tiempoprevisto, segcli.precio, segcli.horainiact, segcli.horafinact, segcli.tipoactu, segcli.tipo, segcli.dfechaavi, " +
					"segcli.preciocoste, segcli.acturealizada, segcli.notas, segcli.notas2, segcli.notas3, segcli.notas4, segcli.notas5, segcli.notas6, segcli.alertas, segcli.facturable, " +
					"segcli.agenda, segcli.publicar, segcli.numfactura, segcli.yearfact, subusu.nombre as usuario, segcli.tipoplantrabajo, segcli.estado, segcli.estado2, " +
					"segcli.estado3, segcli.estado4, segcli.estado5, segcli.estado6,  segcli.estado7, segcli.estado8, segcli.estado9, segcli.estado10, segcli.estado11, segcli.estado12, " +
					"segcli.ponderacion, segcli.porestadofin, (ponderacion*porestadofin)/100 as pondXestado,segcli.porevolucionpia,segcli.mesiniciaPIA,segcli.mesfinPIA, segcli.sobjetivo, " +
					"segcli.fase, oporcli.oportunidad, segcli.linea_per, segcli.contador, segcli.backcolor,segcli.cobrotratamiento, segcli.saldotratamiento,segcli.bcobrotratamiento," +
					"segcli.cancelada,segcli.motivocancelacion,segcli.estratamiento, segcli.facturado, segcli.idlineprevcobros, segcli.idEstadoActuacion, segcli.fechaConfirmacion, " +
					"segcli.fechaCancelacion, segcli.fcostetotalcoste, segcli.emailCliRealizarActuacion, segcli.emailCliRealizarActuacionPlantillaID, diagnostico, segcli.incluiractufechatipo, " +
					"segcli.infEmailUsu , segcli.InfIdPlantillaEmailUsu, segcli.infPlantillaEmailUsu, segcli.infEmailUsuRealizarActu, segcli.InfConEmailCli, segcli.InfIdPlantillaEmailCli, segcli.InfPlantillaEmailCli, segcli.InfEmailCorreoenaltas, " +
					"segcli.id, segcli.dfecharesolucion, segcli.inivelprivacidad, segcli.estadocomunicacion " +
				(generales.bVerTimeReport ? ", segcli.tipohistotr" : "") +
				(generales.bverusucreadoractu ? ", case when segcli.subusucre = 0 then 'DESPACHO' else sbcre.nombre end as nomsubusucre " : " ") +
				(generales.bverodontograma == 1 ? strOdonto : " ") +
				(generales.VerSistemaBonos ? strBonos : " ") +
				(generales.bVerDalsaZa ? ",segcli.estadoFirma " : " ") +
				"--[camposperso] " +
				(generales.verrefseg == 1 ? ", actupredef.Referencia " : "") +
				(generales.moduloValoracionesServicio ? ", val.puntuacion, val.comentario " : "") +
				(Configuracion.EtiquetasIni.expe_con == "1" ? ", contacto.nombre as nomContacto " : "") +
				",costetrabajador.sdescripcion as descriptarifa, segcli.leido from segcli " +
					"left join subusu on segcli.subusu = subusu.icodsubusu " +
					(filtroCentros ? "left join clientes trabajador on trabajador.codsubusu = subusu.icodsubusu and trabajador.tipobd = 1 " : "") +
					"left join oporcli on segcli.icodopor = oporcli.icodopor " +
					(generales.bverusucreadoractu ? "left join subusu sbcre on sbcre.icodsubusu=segcli.subusucre " : " ") +
					(generales.bverodontograma == 1 ? " left join segodont SO on SO.icodcli = segcli.icodcli and SO.dfechaact = segcli.dfechaact and SO.linea = segcli.linea " : " ") +
					(generales.VerSistemaBonos ? " left join vListadoBonos b on segcli.idBono = b.id " : " ") +
					"--[leftjoinperso] " +
					(generales.verrefseg == 1 ? " left join actuaci actupredef on actupredef.codigo = segcli.icodigoactupredef " : "") +
					(generales.moduloValoracionesServicio ? " left join ValoracionActuacionCliente val on val.actuacion = segcli.id and val.tipoActuacion = 5 " : "") +
					(Configuracion.EtiquetasIni.expe_con == "1" ? " left join contacto on segcli.icodContacto = contacto.codcontacto " : "") +
					"left join costetrabajador on segcli.idcostetrabajador=costetrabajador.id where segcli.icodcli = @icodcli " + filtro +
				string.Format("order by segcli.dfechaact {0}, segcli.horainiact {1}, segcli.linea {2}", direccion, direccion, direccion);

			// Passes the finished text to ServicioPerso.IncluirConsultaPerso with 1 and two nulls,
			// and keeps what it returns; this is the step the --[...] markers depend on. It runs
			// before the parameters are built, and fragments it inserts can use @icodcli and
			// @dateNow.
			sql = ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 1, null, null);
			// @dateNow is never referenced by the base text; only inserted fragments or filtro can
			// refer to it.
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", codCliente),
				new Parametro(DbType.DateTime, "dateNow", DateTime.Now)
			};
			// dfechaact, codigo (segcli.icodcli) and linea are the three values that identify an
			// actuación here. This list is passed as the last argument of ejecutarConsultaLectura,
			// as in the other listings of this file.
			List<string> columnasSinFormat = new List<string>();
			columnasSinFormat.Add("dfechaact");
			columnasSinFormat.Add("codigo");
			columnasSinFormat.Add("linea");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnasSinFormat);
		}

		/// <summary>
		/// Obtiene las actuaciones de un cliente con su marca de para cobro
		/// </summary>
		public DataTable obtenerActuacionesClienteconMarcaCobro(string instancia, int numEmpresa, int codCliente)
		{
			// Keeps rows with facturable = 1, facturado null or -1, and idcontrolmutua,
			// idprevcobros, idpeticion, idlineprevcobros and idbono all null or 0, since ISNULL
			// turns a missing link into 0. string.Format puts 'Tratamiento' into {0}; rows of that
			// tipo are dropped, and so are rows with a null tipo, which fail the <> test. The
			// subquery also drops rows already present in segcli_cuencli for the same icodcli,
			// linea and dfechaact. So a row with idbono 7 is excluded, while the same row with
			// idbono NULL is kept.
			string sql = string.Format(@"select id,icodcli,dfechaact,linea,sactuacion,precio,subusu.nombre as subusu,segcli.subusu as codsubusu,tipoactu,dfecharec,dfechanotificacion,fecharealizacion,tiempo,alertas,acturealizada,tipohistotr, leido from segcli
				left join subusu on segcli.subusu = subusu.icodsubusu
				where icodcli = @icodcli AND facturable = 1 AND (facturado is null or facturado = -1)
				AND ISNULL(idcontrolmutua, 0) = 0 AND ISNULL(idprevcobros, 0) = 0 AND ISNULL(idpeticion, 0) = 0
				AND ISNULL(idlineprevcobros, 0) = 0 AND ISNULL(idbono, 0) = 0 AND segcli.tipo <> '{0}'
				AND ((select count(id) as numsegclicuencli from segcli_cuencli segcuen where segcuen.icodcli_segcli = segcli.icodcli and segcuen.linea_segcli = segcli.linea and segcuen.dfechaact_segcli = segcli.dfechaact ) = 0)",
				"Tratamiento");

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", codCliente)
			};

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Obtiene las actuaciones de un expediente con su marca de para cobro
		/// </summary>
		public DataTable obtenerActuacionesExpedienteconMarcaCobro(string instancia, int numEmpresa, int codigo, int iyear)
		{
			// Same approach for segexp, keyed by inumexp, iyear, dfechaact and linea. Only
			// idlineprevcobros and the segexp_cuencli link are checked here; there is no tipo,
			// idbono, idcontrolmutua, idprevcobros or idpeticion condition.
			string sql = "select id,icodcli,dfechaact,linea,sactuacion,precio,subusu.nombre as subusu,segexp.subusu as codsubusu,tipoactu,dfecharec,dfechanotificacion,fecharealizacion,tiempo,alertas,acturealizada,tipohistotr,leido from segexp left join subusu on segexp.subusu = subusu.icodsubusu where inumexp = @codigo AND iyear = @iyear AND facturable = 1 AND (facturado is null or facturado = -1) AND (ISNULL(idlineprevcobros, 0) = 0) AND 0 = (select COUNT(id) from segexp_cuencli where inumexp_segexp = inumexp and iyear_segexp = iyear and dfechaact_segexp = dfechaact and linea_segexp = linea)";
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "codigo", codigo),
				new Parametro(DbType.Int32, "iyear", iyear)
			};
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Obtiene el tiempo empleado en todas las actuaciones de un usuario en una fecha
		/// </summary>
		public int obtenerTiempoActuacionesUsuario(string instancia, int numEmpresa, int codSubusu, DateTime fecha)
		{
			//Recorre todas las actuaciones realizadas por el usuario en esa fecha
			int tiempoDemora = 0;
			// Reads only rows with acturealizada = 1 for that subusu whose dfechaact equals fecha.
			// The comparison includes the time of day, so fecha must carry the same time part as
			// the stored dates to match.
			string sql = "SELECT * FROM segcli WHERE acturealizada = 1 and dfechaact = @dfechaact and subusu = @subusu";
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.DateTime, "dfechaact", fecha),
				new Parametro(DbType.Int32, "subusu", codSubusu)
			};
			var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow row in dt.Rows)
				{
					// Adds each row's tiempo: rows with 30 and 45 give 75, and no rows leave the
					// total at 0.
					tiempoDemora += row.Field<int>("tiempo");
				}
			}

			return tiempoDemora;
		}

		/// <summary>
		/// Obtiene las actuaciones de un cliente
		/// </summary>
		public DataTable obtenerActuacionesClienteResumen(string instancia, int numEmpresa, int codCliente)
		{
			// Sorts by fecharealizacion and then by the hour, minute and second of horainiact,
			// ignoring its date part. On the same day, an actuación at 16:00 comes before one at
			// 09:15.
			string sql = "select icodcli as codigo, dfechaact, linea, sactuacion, fecharealizacion, horainiact, acturealizada, notas from segcli " +
				" where icodcli = @icodcli " +
				" ORDER BY fecharealizacion DESC, DATEPART(HOUR, horainiact) DESC, DATEPART(MINUTE, horainiact) DESC, DATEPART(SECOND, horainiact) DESC ";

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", codCliente)
			};
			List<string> columnasSinFormat = new List<string>();
			columnasSinFormat.Add("dfechaact");
			columnasSinFormat.Add("codigo");
			columnasSinFormat.Add("linea");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnasSinFormat);
		}

		/// <summary>
		/// Obtiene las actuaciones de un cliente para movil
		/// </summary>
		public DataTable obtenerActuacionesClienteMovil(string instancia, int numEmpresa, int codCliente, string filtro, bool todosLosCampos = false)
		{
			string sql = "select segcli.icodcli as codigo, null as iyear, dfechaact, linea, sactuacion, subusu.nombre as usuario, acturealizada, " +
					"(SELECT count(linea) FROM cliimage WHERE icodcli = segcli.icodcli AND dfechaactuacion = segcli.dfechaact AND lineaactu = segcli.linea) as adjuntos, " +
					"(SELECT count(lineadcto) FROM clidcto WHERE icodcli = segcli.icodcli AND fechaactuacion = segcli.dfechaact AND linea = segcli.linea) as documentos, " +
					"(SELECT count(id) FROM googledocs WHERE dcto = segcli.icodcli AND dfechaact = segcli.dfechaact AND linea = segcli.linea) as googledocs " +
				(todosLosCampos ? ", segcli.horainiact, segcli.horafinact, segcli.tipo, segcli.tipoactu, coalesce(cli.snombrecli, '') descripcionexpcli, segcli.alarmaven, segcli.alertas, segcli.backcolor, segcli.agenda, segcli.notas, segcli.notas2, segcli.notas3, segcli.notas4, segcli.notas5, segcli.notas6 " : "") +
				"from segcli " +
					(todosLosCampos ? " left join clientes cli on segcli.icodcli = cli.icodcli " : "") +
					" left join subusu on segcli.subusu = subusu.icodsubusu where segcli.icodcli = @icodcli " + filtro + " order by segcli.dfechaact desc";

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", codCliente)
			};
			List<string> columnasSinFormat = new List<string>();
			columnasSinFormat.Add("dfechaact");
			columnasSinFormat.Add("codigo");
			columnasSinFormat.Add("linea");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnasSinFormat);
		}

		/// <summary>
		/// Obtiene las actuaciones asociadas a una medicacion del cliente
		/// </summary>
		public DataTable obtenerActuacionesMedicacion(string instancia, int numEmpresa, int codCliente, int linea, string tipoactu)
		{
			// tipoactu is not a value but a SQL fragment inserted after the icodcli condition with
			// no space before order by, so it must be empty or carry a leading AND and a trailing
			// space. The inner join on clipers3segcli keeps only actuaciones linked to the clipers
			// line given by codCliente and linea. codCliente is bound both as @icodcliclipers and
			// as @icodcli.
			string sql = "select segcli.icodcli as codigo, null as iyear, dfechaact, dfechanotificacion, segcli.linea, sactuacion, fecharealizacion, tiempo, segcli.precio, horainiact, horafinact, tipoactu, segcli.tipo, dfechaavi, preciocoste, acturealizada, segcli.notas, segcli.notas2, segcli.notas3, segcli.notas4, segcli.notas5, segcli.notas6, alertas, facturable, agenda, publicar,numfactura, segcli.yearfact, subusu.nombre as usuario, tipoplantrabajo, segcli.estado, estado2, estado3, estado4, estado5, estado6, estado7, estado8, estado9, estado10, estado11, estado12, ponderacion, porestadofin, (ponderacion*porestadofin)/100 as pondXestado, segcli.porevolucionpia, segcli.mesiniciaPIA, segcli.mesfinPIA, sobjetivo, fase, null as oportunidad, linea_per, contador from segcli " +
				"inner join clipers3segcli cp on cp.icodcliclipers =@icodcliclipers and cp.ilineaclipers = @ilineaclipers and cp.icodcliseg = segcli.icodcli and cp.dfechaseg = segcli.dfechaact and cp.ilineaseg = segcli.linea " +
				"left join subusu on segcli.subusu = subusu.icodsubusu where segcli.icodcli = @icodcli " + tipoactu + "order by segcli.dfechaact desc";

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcliclipers", codCliente),
				new Parametro(DbType.Int32, "ilineaclipers", linea),
				new Parametro(DbType.Int32, "icodcli", codCliente)
			};
			List<string> columnasSinFormat = new List<string>();
			columnasSinFormat.Add("dfechaact");
			columnasSinFormat.Add("codigo");
			columnasSinFormat.Add("linea");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnasSinFormat);
		}

		/// <summary>
		/// Obtiene las actuaciones relacionadas
		/// </summary>
		public DataTable obtenerActuacionesRelacionadas(string instancia, int numEmpresa, int icodcli)
		{
			// Takes the icodcli of a clientes row with tipobd = 1, reaches the user linked to it
			// through codsubusu, and lists that user's actuaciones from both segcli and segexp.
			// The two UNION ALL branches must keep the same column count and order. tiposeg names
			// the source table; segcli rows repeat icodcli as inumexp and codigo with a null
			// iyear, and segexp rows carry 0 as icodcli.
			string sql = " select segcli.icodcli as inumexp, segcli.icodcli as codigo, null as iyear, segcli.dfechaact, segcli.dfechanotificacion, segcli.linea, segcli.sactuacion, segcli.fecharealizacion, " +
															" segcli.tiempo, segcli.horainiact, segcli.horafinact, segcli.publicar, subusu.nombre as usuario, '' as descripcion, segcli.icodcli, segcli.acturealizada as realizado, 'segcli' as tiposeg " +
															" from segcli " +
															" inner join subusu on segcli.subusu = subusu.icodsubusu " +
															" inner  join clientes on clientes.tipobd = 1 and clientes.codsubusu = subusu.icodsubusu " +
															" where(clientes.icodcli = @icodcli1) " +
															" union all " +
															" select segexp.inumexp, expedien.inumexp as codigo, segexp.iyear, segexp.dfechaact, segexp.dfechanotificacion, segexp.linea, segexp.sactuacion, segexp.fecharealizacion,  " +
															" segexp.tiempo, segexp.horainiact, segexp.horafinact, segexp.publicar, subusu.nombre as usuario, expedien.descripcion, 0 as icodcli, segexp.acturealizada as realizado, 'segexp' as tiposeg " +
															" from segexp " +
															" INNER JOIN expedien ON expedien.inumexp = segexp.inumexp AND expedien.iyear = segexp.iyear " +
															" inner join subusu on segexp.subusu = subusu.icodsubusu " +
															" inner join clientes on clientes.tipobd = 1 and clientes.codsubusu = subusu.icodsubusu " +
															" where(clientes.icodcli = @icodcli2) ";

			// The same client code is bound twice, once for each branch of the union.
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli1", icodcli),
				new Parametro(DbType.Int32, "icodcli2", icodcli)
			};
			List<string> columnasSinFormat = new List<string>();
			columnasSinFormat.Add("dfechaact");
			columnasSinFormat.Add("codigo");
			columnasSinFormat.Add("linea");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnasSinFormat);
		}

		/// <summary>
		/// Obtiene las actuaciones de un bono
		/// </summary>
		public DataTable obtenerActuacionesDeBono(string instancia, int numEmpresa, int idbono)
		{
			// The LEFT JOINs keep an actuación of the bono even when its user or client row is
			// missing, with null usuario or snombrecli; rows come newest dfechaact first.
			string sql = " select segcli.icodcli, null as iyear, segcli.dfechaact, segcli.dfechanotificacion, segcli.linea, segcli.sactuacion, segcli.fecharealizacion, " +
							" segcli.tiempo, segcli.horainiact, segcli.horafinact, segcli.publicar, subusu.nombre as usuario,'' as descripcion, segcli.icodcli, segcli.acturealizada, 'segcli' as tiposeg, clientes.snombrecli" +
							" from segcli " +
							" left join subusu on segcli.subusu=subusu.icodsubusu" +
							" left join clientes on segcli.icodcli=clientes.icodcli where segcli.idbono=@idbono order by segcli.dfechaact desc";

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "idbono", idbono)
			};
			// This query has no codigo alias, so icodcli takes its place among the key columns.
			List<string> columnasSinFormat = new List<string>();
			columnasSinFormat.Add("dfechaact");
			columnasSinFormat.Add("icodcli");
			columnasSinFormat.Add("linea");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnasSinFormat);
		}

		/// <summary>
		/// Indica si la actuacion del cliente tiene documentos
		/// </summary>
		public bool tieneDocumentos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
		{
			// Returns true when clidcto has at least one row for the actuación; in clidcto the
			// date and line columns are fechaactuacion and linea.
			string sql = "SELECT lineadcto FROM clidcto WHERE icodcli = @icodcli AND fechaactuacion = @fechaactuacion AND linea = @linea";
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", icodcli),
				new Parametro(DbType.DateTime, "fechaactuacion", fechaActuacion),
				new Parametro(DbType.Int32, "linea", linea)
			};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			return dt.Rows.Count > 0;
		}

		/// <summary>
		/// Indica si la actuacion del cliente tiene adjuntos
		/// </summary>
		public bool tieneAdjuntos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
		{
			// Same check on cliimage, whose key columns are dfechaactuacion and lineaactu.
			string sql = "SELECT linea FROM cliimage WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu";
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", icodcli),
				new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion),
				new Parametro(DbType.Int32, "lineaactu", linea)
			};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			return dt.Rows.Count > 0;
		}

		/// <summary>
		/// Obtiene los correos asociados a la actuacion del cliente
		/// </summary>
		public DataTable tieneCorreos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
		{
			// Returns the matching ids rather than a bool. Mail linked through mailasociacion is
			// tagged tipo 0 and mailemailer rows tipo 1, both limited to origen = 5. UNION removes
			// duplicate id and tipo pairs. The client code is bound as @dcto and numEmpresa as
			// @usuario, and the query runs on the common-table connection from
			// getConexionTablaComun instead of the company database.
			string sql = "(SELECT DISTINCT M.id as id, 0 as tipo FROM mail M JOIN mailasociacion A ON M.id = A.idmail WHERE A.origen = 5 AND A.usuario = @usuario AND A.dcto = @dcto AND A.fechaseg = @fechaseg AND A.lineaseg = @lineaseg) UNION " +
						 "(SELECT id as id, 1 as tipo FROM mailemailer WHERE origen = 5 AND usuario = @usuario AND dcto = @dcto AND fechaseg = @fechaseg AND lineaseg = @lineaseg) ";

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "dcto", icodcli),
				new Parametro(DbType.DateTime, "fechaseg", fechaActuacion),
				new Parametro(DbType.Int32, "lineaseg", linea),
				new Parametro(DbType.Int32, "usuario", numEmpresa)
			};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, parametros);
			return dt;
		}

		/// <summary>
		/// Indica si la actuacion del cliente tiene links
		/// </summary>
		public bool tieneLinks(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
		{
			// Same check on cliLink, whose key columns are dfechaactuacion and lineaactuacion.
			string sql = "SELECT lineaLink FROM cliLink WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion AND lineaactuacion = @lineaactuacion";
			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", icodcli),
				new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion),
				new Parametro(DbType.Int32, "lineaactuacion", linea)
			};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			return dt.Rows.Count > 0;
		}
		/// <summary>
		/// Indica si la actuacion tiene cobros (tratamiento o factura)
		/// </summary>
		public bool tieneCobrosTratamiento(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
		{
			// Finds the segodont rows of the actuación that have a TratamientosCobros row or a
			// TratamientosFacturas row. UNION ALL keeps both sets, and the method only asks
			// whether any row came back, so one match in either table gives true.
			string sql = @"select SO.id from segcli SC inner join  segodont SO 
								on SC.icodcli = SO.icodcli and SC.dfechaact = SO.dfechaact and SC.linea = SO.linea
								inner join TratamientosCobros TC on TC.idsegodont = SO.id
								where SC.icodcli = @icodcli and SC.dfechaact = @dfechaact and SC.linea = @linea
								union all
								select SO.id from segcli SC inner join  segodont SO 
								on SC.icodcli = SO.icodcli and SC.dfechaact = SO.dfechaact and SC.linea = SO.linea
								inner join TratamientosFacturas TF on TF.idsegodont = SO.id
								where SC.icodcli = @icodcli and SC.dfechaact = @dfechaact and SC.linea = @linea";

			List<Parametro> parametros = new List<Parametro>
			{
				new Parametro(DbType.Int32, "icodcli", icodcli),
				new Parametro(DbType.DateTime, "dfechaact", dfechaact),
				new Parametro(DbType.Int32, "linea", linea)
			};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			return dt.Rows.Count > 0;
		}


	}
}
