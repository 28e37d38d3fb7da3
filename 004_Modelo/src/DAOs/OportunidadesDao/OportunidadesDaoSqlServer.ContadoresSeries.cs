/*
 * Reads and writes the per-series numbering counters for opportunities, tasks and orders, and
 * holds a base SELECT for opportunity rows with their summary and progress figures. Each public
 * method opens the company connection given by instancia and numEmpresa, builds a parameterised
 * statement and passes it to FactoriaConexionSqlServer, or passes an entity to GenericDao for
 * contPedidoSerie. Opportunity and task counter lookups share one shape: look up by emitter and
 * invoice type, fall back to the emitter's row with no type, and map the first row to an object
 * holding only id, serie and contador. obtenerMaxContadorOportunidades and existeNumeroOportunidad
 * work on oporcli itself, giving the next free number and checking whether a number is already
 * taken in a series.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Modelo.DAOs.OportunidadesDao {
    public partial class OportunidadesDaoSqlServer {

		/// <summary>
		/// Base opportunity query: LEFT JOINs keep every oporcli row even when there is no user,
		/// summary or client match, and those columns then come back NULL. pordesviacion is spent
		/// time over planned time scaled by progress, as a percentage; for example sumtiempotr 30,
		/// tiempoprev 100 and porprogreso 50 give 30/(100*0.5)*100 = 60, and any of the three being
		/// NULL or 0 gives 0. With the same numbers tiempopendiente is 30*100/50-30 = 30, and
		/// desviaciontiempo is 30-100*0.5 = -20. desviaciontiempo is NULL when tiempoprev or
		/// porprogreso is NULL. The [camposperso] and [leftjoinperso] markers sit inside SQL line
		/// comments, so the query still runs with them left in.
		/// </summary>
		private string ConsultaOportunidades = @"SELECT oporcli.icodcli, oporcli.dfecha, oporcli.linea , oporcli.icodopor, oporcli.icodusu, oporcli.icodpro ,oporcli.estado , 
								oporcli.etapa, oporcli.tipo, oporcli.codigo, oporcli.fuente, oporcli.unidades, oporcli.precio, oporcli.probabilidad, oporcli.prevision, 
								oporcli.notas, oporcli.fechacierre, oporcli.importecierre, oporcli.oferta, oporcli.referencia, oporcli.oportunidad, oporcli.notas1, 
								oporcli.notas2, oporcli.notas3, oporcli.notas4, oporcli.notas5, oporcli.notas6, oporcli.CampoNum1, oporcli.CampoNum2, oporcli.CampoNum3, 
								oporcli.CampoNum4, oporcli.CampoNum5, oporcli.Campo1, oporcli.Campo2, oporcli.Campo3, oporcli.Campo4, oporcli.Campo5, oporcli.Campo6, 
								oporcli.Campo7, oporcli.Campo8, oporcli.Campo9, oporcli.Campo10, oporcli.Campo11, oporcli.Campo12, oporcli.Campo13, oporcli.Campo14, oporcli.Campo15, 
								oporcli.Campo16, oporcli.Campo17, oporcli.Campo18, oporcli.Campo19, oporcli.Campo20, oporcli.Campo21, oporcli.Campo22, oporcli.CampoFecha1, oporcli.CampoFecha2, 
								oporcli.CampoFecha3, oporcli.CampoFecha4, oporcli.CampoFecha5, oporcli.CampoFecha6, oporcli.CampoFecha7, oporcli.CampoFecha8, oporcli.dcto,
								oporcli.traspasado , oporcli.hora , subusu.nombre AS susuario, oporcli.codusuapoyo, oporcli.fechapresupuesto, oporcli.horapresupuesto,
								oporcli.fechaseguimiento, oporcli.horaseguimiento, oporresumen.fechaProximaActuacion, oporresumen.sumTiempoTR, oporresumen.saldorecobros, oporresumen.horaProximaActuacion,
								oporcli.formapago, oporcli.inumpagos, oporcli.horaalta, oporcli.fechacreacion, oporcli.horacreacion, oporcli.backcolor, oporcli.creadopor,
								oporcli.inumexp as numexprel, oporcli.iyear as yearexprel, oporcli.numopor, oporcli.numtarea, oporcli.fechainiprev, oporcli.fechafinprev, oporcli.tiempoprev,
								oporcli.ordenprioridad, oporcli.porprogreso, oporcli.puntos, oporcli.clase, oporcli.sprint, oporcli.icodcliRelacionado, oporcli.codcontacto,
								oporresumen.fechaUltimaActuacion, oporresumen.descripcionUltimaActuacion, oporresumen.descripcionProximaActuacion,
								case 
									when (isnull(sumtiempotr, 0) = 0 or isnull(tiempoprev, 0) = 0 or isnull(porprogreso, 0) = 0) then 0 
									else round((cast(sumtiempotr as float)/(cast(tiempoprev as float) * (cast(porprogreso as float)/100)))*100, 0) 
								end as pordesviacion,
								case 
									when isnull(sumtiempotr, 0) = 0 or isnull(porprogreso, 0) = 0 then tiempoprev 
									else ((sumtiempotr * 100) / porprogreso) - sumtiempotr 
								end as tiempopendiente,
								(cast(isnull(sumtiempotr, 0) as float)-(cast(tiempoprev as float)*(cast(porprogreso as float)/100))) as desviaciontiempo
								, oporresumen.sumCosteSegcliNoGastos, oporresumen.sumCosteSegcliGastos, ISNULL(oporresumen.sumCosteSegcliNoGastos,0) + ISNULL(oporresumen.sumCosteSegcliGastos,0) as sumCosteSegcli
								, c1.snombrecli as nombreCliente, c2.snombrecli as nombreClienteRelacionado
								 --[camposperso] 
								 FROM oporcli 
								 LEFT JOIN subusu ON oporcli.icodusu = icodsubusu
								 LEFT JOIN oporresumen ON oporcli.icodopor = oporresumen.icodopor
								 LEFT JOIN clientes c1 ON c1.icodcli = oporcli.icodcli
								 LEFT JOIN clientes c2 ON c2.icodcli = oporcli.icodcliRelacionado
								 --[leftjoinperso] ";


		/// <summary>
		/// Looks up the counter for an emitter and an invoice type. When no row matches that pair,
		/// the three-argument overload is tried and returns the emitter's general row, where
		/// idtipofact is NULL. The result is null only when both lookups find nothing.
		/// </summary>
		public contOporSerie buscarContOporSeriesSegunIcodcli(string instancia, int numEmpresa, int icodEmisor, int? idtipofact) {

			string filtro = " SELECT * FROM [contOporSerie]  WHERE  icodEmisor = @icodEmisor and idtipofact = @idtipofact ";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));
			listaParams.Add(new Parametro(DbType.Int32, "idtipofact", idtipofact));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			// If more than one row matches, the first row the database returns is used. No ORDER
			// BY is given, so which row that is is not fixed.
			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContOporSerieFromDataRow(fila);
			} else {
				return buscarContOporSeriesSegunIcodcli(instancia, numEmpresa, icodEmisor);
			}
		}

		/// <summary>
		/// Matches idtipofact with IS NULL, because an equality test in SQL never matches a NULL
		/// column. This is the step that reaches an emitter's untyped series.
		/// </summary>
		public contOporSerie buscarContOporSeriesSegunIcodcli(string instancia, int numEmpresa, int icodEmisor) {

			string filtro = " SELECT * FROM [contOporSerie]  WHERE  icodEmisor = @icodEmisor and idtipofact is null ";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContOporSerieFromDataRow(fila);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Maps only id, serie and contador. Convert.ToInt32 throws on a DBNull id or contador, and
		/// Convert.ToString turns a DBNull serie into an empty string.
		/// </summary>
		private contOporSerie getContOporSerieFromDataRow(DataRow fila) {

			contOporSerie cont = new contOporSerie();
			cont.id = Convert.ToInt32(fila["id"]);
			cont.serie = Convert.ToString(fila["serie"]);
			cont.contador = Convert.ToInt32(fila["contador"]);
			return cont;
		}

		/// <summary>
		/// The worker code is bound to the icodEmisor column, so a worker and a provider together
		/// pick one series. This method has no fallback and returns null when no row matches.
		/// </summary>
		public contOporSerie buscarContOporSeriesSegunTrabajadorProveedor(string instancia, int numEmpresa, int icodtrabajador, int icodproveedor) {

			string filtro = " SELECT * FROM [contOporSerie]  WHERE      icodEmisor = @icodEmisor and icodproveedor=@icodproveedor ";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodtrabajador));
			listaParams.Add(new Parametro(DbType.Int32, "icodproveedor", icodproveedor));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContOporSerieFromDataRow(fila);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Overwrites every editable column of the row with the given id, including emitter and
		/// provider, so callers must pass their current values even when only the counter changes.
		/// </summary>
		public int actualizarContadorSegunId(string instancia, int numEmpresa, int id, int contador, string serie, int icodEmisor, int icodproveedor) {
			string filtro = "UPDATE contOporSerie SET contador = @contador, serie = @serie, icodEmisor = @icodEmisor, icodproveedor = @icodproveedor WHERE id = @id";

			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "id", id));
			listaParams.Add(new Parametro(DbType.String, "serie", serie));
			listaParams.Add(new Parametro(DbType.Int32, "contador", contador));
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));
			listaParams.Add(new Parametro(DbType.Int32, "icodproveedor", icodproveedor));


			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams);
		}

		/// <summary>
		/// Writes back only contador and serie, keyed on the object's id. The object should
		/// therefore come from one of the lookups above, which fill in id.
		/// </summary>
		public int actualizarContador(string instancia, int numEmpresa, contOporSerie contOporSerie) {
			string filtro = "UPDATE contOporSerie SET contador = @contador, serie = @serie WHERE id = @id";

			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "id", contOporSerie.id));
			listaParams.Add(new Parametro(DbType.String, "serie", contOporSerie.serie));
			listaParams.Add(new Parametro(DbType.Int32, "contador", contOporSerie.contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams);
		}

		/// <summary>
		/// Inserts only serie and contador. The emitter, provider and type columns get whatever the
		/// table defaults to, and the new id is not read back into cont.
		/// </summary>
		public int crearContadorSeries(string instancia, int numEmpresa, contOporSerie cont) {
			string insertar = "INSERT INTO contOporSerie (serie, contador) values (@serie, @contador)";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.String, "serie", cont.serie));
			listaParams.Add(new Parametro(DbType.Int32, "contador", cont.contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insertar, listaParams);
		}

		// TAREAS *******************************



		public contTareaSerie buscarContTareaSerie(string instancia, int numEmpresa, int id) {
			// Fetches a task counter directly by its primary key and returns null when the id does
			// not exist.
			string filtro = " SELECT * FROM [contTareaSerie]  WHERE id = @id ";
			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContTareaSerieFromDataRow(fila);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Task version of the opportunity lookup. It tries the emitter and invoice type first,
		/// then falls back to the emitter's row whose idtipofact is NULL.
		/// </summary>
		public contTareaSerie buscarContTareaSeriesSegunIcodcli(string instancia, int numEmpresa, int icodEmisor, int? idtipofact) {

			string filtro = " SELECT * FROM [contTareaSerie]  WHERE  icodEmisor = @icodEmisor and idtipofact = @idtipofact ";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));
			listaParams.Add(new Parametro(DbType.Int32, "idtipofact", idtipofact));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContTareaSerieFromDataRow(fila);
			} else {
				return buscarContTareaSeriesSegunIcodcli(instancia, numEmpresa, icodEmisor);
			}
		}

		/// <summary>
		/// Matches with IS NULL so that rows with no invoice type can be found. The caller gets
		/// null when the emitter has no general task series.
		/// </summary>
		public contTareaSerie buscarContTareaSeriesSegunIcodcli(string instancia, int numEmpresa, int icodEmisor) {

			string filtro = " SELECT * FROM [contTareaSerie]  WHERE  icodEmisor = @icodEmisor and idtipofact is null ";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContTareaSerieFromDataRow(fila);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Same mapping as for opportunity counters. A DBNull id or contador throws, and a DBNull
		/// serie becomes an empty string.
		/// </summary>
		private contTareaSerie getContTareaSerieFromDataRow(DataRow fila) {

			contTareaSerie cont = new contTareaSerie();
			cont.id = Convert.ToInt32(fila["id"]);
			cont.serie = Convert.ToString(fila["serie"]);
			cont.contador = Convert.ToInt32(fila["contador"]);
			return cont;
		}

		/// <summary>
		/// Selects a task series by worker, stored in icodEmisor, and provider. There is no
		/// fallback, so the result is null when nothing matches.
		/// </summary>
		public contTareaSerie buscarContTareaSeriesSegunTrabajadorProveedor(string instancia, int numEmpresa, int icodtrabajador, int icodproveedor) {

			string filtro = " SELECT * FROM [contTareaSerie]  WHERE      icodEmisor = @icodEmisor and icodproveedor=@icodproveedor ";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodtrabajador));
			listaParams.Add(new Parametro(DbType.Int32, "icodproveedor", icodproveedor));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);

			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getContTareaSerieFromDataRow(fila);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Replaces contador, serie, emitter and provider on the task counter row with the given
		/// id.
		/// </summary>
		public int actualizarContadorSegunIdTarea(string instancia, int numEmpresa, int id, int contador, string serie, int icodEmisor, int icodproveedor) {
			string filtro = "UPDATE contTareaSerie SET contador = @contador, serie = @serie, icodEmisor = @icodEmisor, icodproveedor = @icodproveedor WHERE id = @id";

			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "id", id));
			listaParams.Add(new Parametro(DbType.String, "serie", serie));
			listaParams.Add(new Parametro(DbType.Int32, "contador", contador));
			listaParams.Add(new Parametro(DbType.Int32, "icodEmisor", icodEmisor));
			listaParams.Add(new Parametro(DbType.Int32, "icodproveedor", icodproveedor));


			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams);
		}

		/// <summary>
		/// Overload chosen by argument type. It updates only contador and serie of the task counter
		/// identified by contTareaSerie.id.
		/// </summary>
		public int actualizarContador(string instancia, int numEmpresa, contTareaSerie contTareaSerie) {
			string filtro = "UPDATE contTareaSerie SET contador = @contador, serie = @serie WHERE id = @id";

			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "id", contTareaSerie.id));
			listaParams.Add(new Parametro(DbType.String, "serie", contTareaSerie.serie));
			listaParams.Add(new Parametro(DbType.Int32, "contador", contTareaSerie.contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams);
		}

		/// <summary>
		/// Creates a task counter with just serie and contador. The other columns take their table
		/// defaults, and the generated id is not returned in cont.
		/// </summary>
		public int crearContadorSeriesTarea(string instancia, int numEmpresa, contTareaSerie cont) {
			string insertar = "INSERT INTO contTareaSerie (serie, contador) values (@serie, @contador)";


			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.String, "serie", cont.serie));
			listaParams.Add(new Parametro(DbType.Int32, "contador", cont.contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insertar, listaParams);
		}



		/// <summary>
		/// Returns the next number to use, which is the current maximum plus one. For example, a
		/// maximum of 41 gives 42. When no row of that type exists, MAX returns NULL and the method
		/// returns 0, not 1.
		/// </summary>
		public int obtenerMaxContadorOportunidades(string instancia, int numEmpresa, TipoOportunidad tipo) {
			// Tasks are numbered in numtarea and every other type in numopor. Only the column name
			// is formatted into the SQL, and it comes from a fixed pair of literals.
			string sql = string.Format("SELECT max({0}) as maxopor FROM oporcli WHERE tipoOportunidad = @tipo", tipo == TipoOportunidad.Tareas ? "numtarea" : "numopor");
			List<Parametro> param = new List<Parametro> {
				new Parametro(DbType.String, "tipo", (int)tipo)
			};
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, param, null);

			// An aggregate with no GROUP BY always yields exactly one row, so Rows[0] exists even
			// when the table is empty.
			return tabla.Rows[0]["maxopor"] is System.DBNull ? 0 : Convert.ToInt32(tabla.Rows[0]["maxopor"]) + 1;
		}

		/// <summary>
		/// Tells whether a number is already used within a series and type. Count is greater than
		/// zero means taken.
		/// </summary>
		public bool existeNumeroOportunidad(string instancia, int numEmpresa, int numero, string serie, TipoOportunidad tipo) {
			// A null or empty serie is treated as "no series" and matches rows whose serie is
			// either NULL or the empty string. Otherwise the serie must be equal to @serie.
			string sql = string.Format(@"SELECT count(*) 
								FROM [oporcli] 
								WHERE {0} = @numContadorSerie and 
								{1} and tipoOportunidad = @tipoOportunidad", tipo == TipoOportunidad.Tareas ? "numTarea" : "numOpor", string.IsNullOrEmpty(serie) ? "(serie IS NULL OR serie = '')" : "serie = @serie");
			List<Parametro> param = new List<Parametro> {
				new Parametro(DbType.Int32, "numContadorSerie", numero)
			};
			// @serie is added only when the SQL text refers to it, which keeps the parameter list
			// in step with the chosen condition.
			if (!string.IsNullOrEmpty(serie)) param.Add(new Parametro(DbType.String, "serie", serie));
			param.Add(new Parametro(DbType.Int32, "tipoOportunidad", (int)tipo));
			object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, param);
			// If the scalar converts to a null int, the lifted comparison is false, so the number
			// is reported as free.
			return FactoriaConexionSqlServer.getNullableInt(resultado) > 0;
		}

		/// <summary>
		/// Delegates the insert of an order counter to GenericDao, which builds the statement from
		/// the entity.
		/// </summary>
		public void crearContpedidoserie(String instancia, int numEmpresa, contPedidoSerie contPedidoSerie) {
			GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), contPedidoSerie, false);
		}

		/// <summary>
		/// Delegates the update of an order counter to GenericDao, keyed on the entity.
		/// </summary>
		public void actualizarContpedidoserie(String instancia, int numEmpresa, contPedidoSerie contPedidoSerie) {
			GenericDao.Actualizar(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), contPedidoSerie);
		}

		/// <summary>
		/// Deletes an order counter by primary key through GenericDao, typed on contPedidoSerie.
		/// </summary>
		public void eliminarContpedidoserie(String instancia, int numEmpresa, int id) {
			GenericDao.Eliminar<contPedidoSerie>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
		}

		/// <summary>
		/// Builds a single-condition filter on id and returns the first matching order counter
		/// through GenericDao.GetFirst.
		/// </summary>
		public contPedidoSerie buscarContpedidoserie(String instancia, int numEmpresa, int id) {
			SqlFilter sqlfilter = new SqlFilter(OperadorLogico.AND);
			sqlfilter.Add("id", TipoComparacion.EQ, id, DbType.Int32);
			return GenericDao.GetFirst<contPedidoSerie>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlfilter);
		}

		/// <summary>
		/// Sets the counter of every order series row whose serie equals the given value, and
		/// returns what ejecutarConsultaEscritura returns.
		/// </summary>
		public int actualizarContadorSegunSeriePedido(string instancia, int numEmpresa, string serie, int contador) {
			// serie is compared exactly, so % or _ in a value are taken literally and only that
			// series is updated.
			string filtro = "UPDATE contPedidoSerie SET contador = @contador WHERE serie = @serie";

			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.String, "serie", serie));
			listaParams.Add(new Parametro(DbType.String, "contador", contador));

			return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams);


		}

		/// <summary>
		/// Finds the opportunity account line that a cuencli line (icodcli, linea, dfecha) points
		/// to through its oporcuen columns. The line is returned only when that account line has
		/// bmovstock set to 1.
		/// </summary>
		public oporcuentas buscarLineaOporCuentasParaGenerarMovStock(String instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha) {
			// isnull(bmovstock, 0) makes a NULL flag count as 0, so such lines are excluded. The
			// cuencli key conditions are placed in the join, which with an inner join filters the
			// same way a WHERE clause would.
			string filtro = " select oporcuentas.*  from oporcuentas  inner join cuencli on cuencli.icodclioporcuen=oporcuentas.icodcli and cuencli.lineaoporcuen=oporcuentas.linea and cuencli.dfechaoporcuen=oporcuentas.dfecha  and cuencli.icodcli=@icodcli and cuencli.linea=@linea and cuencli.dfecha=@dfecha  and isnull(oporcuentas.bmovstock,0)=1 ";

			List<Parametro> listaParams = new List<Parametro>();
			listaParams.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			listaParams.Add(new Parametro(DbType.Int32, "linea", linea));
			listaParams.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro, listaParams, null);
			// Only the first row is mapped, and the method returns null when the cuencli line has
			// no matching stock-moving account line.
			if (tabla.Rows.Count > 0) {
				DataRow fila = tabla.Rows[0];
				return getOporcuentasFromDataRow(fila);
			} else {
				return null;
			}
		}



	}
}
