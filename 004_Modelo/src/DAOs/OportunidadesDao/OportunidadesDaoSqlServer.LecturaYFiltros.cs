/*
 * Reads, filters and deletes opportunity records in the oporcli table of a company's SQL Server
 * database, as one part of the OportunidadesDaoSqlServer partial class. Every public method picks
 * its connection through getConexionEmpresa(instancia, numEmpresa), builds SQL with a list of
 * Parametro values, and runs it through FactoriaConexionSqlServer. obtenerOportunidadesAsociadas
 * joins its WHERE fragments and then appends the fragments from GetFiltroTipoOportunidad and
 * GetOrderByOportunidades in a fixed order. The two invoicing queries share one subquery that
 * totals invoice lines per opportunity. getOporcliFromDataRow turns one result row into an oporcli
 * entity, and no state is kept between calls.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;

namespace Modelo.DAOs.OportunidadesDao
{
	public partial class OportunidadesDaoSqlServer
	{
		/// <summary>
		/// Copies each column of a result row into a new oporcli, one property per column. Every
		/// column named here must be present in the row's table, or the DataRow indexer throws.
		/// </summary>
		private oporcli getOporcliFromDataRow(DataRow fila)
		{
			oporcli instanciaEntidad = new oporcli();
			// icodcli, dfecha, linea, icodopor, oferta and tiempo go through Convert directly, so
			// a DBNull in any of them throws InvalidCastException. All other columns go through
			// the FactoriaConexionSqlServer nullable helpers.
			instanciaEntidad.icodcli = Convert.ToInt32(fila["icodcli"]);
			instanciaEntidad.dfecha = Convert.ToDateTime(fila["dfecha"]);
			instanciaEntidad.linea = Convert.ToInt32(fila["linea"]);
			instanciaEntidad.icodopor = Convert.ToInt32(fila["icodopor"]);
			instanciaEntidad.icodusu = FactoriaConexionSqlServer.getNullableInt(fila["icodusu"]);
			instanciaEntidad.icodpro = FactoriaConexionSqlServer.getNullableInt(fila["icodpro"]);
			instanciaEntidad.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
			instanciaEntidad.etapa = FactoriaConexionSqlServer.getNullableString(fila["etapa"]);
			instanciaEntidad.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
			instanciaEntidad.codigo = FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
			instanciaEntidad.fuente = FactoriaConexionSqlServer.getNullableString(fila["fuente"]);
			instanciaEntidad.unidades = FactoriaConexionSqlServer.getNullableDecimal(fila["unidades"]);
			instanciaEntidad.precio = FactoriaConexionSqlServer.getNullableDecimal(fila["precio"]);
			instanciaEntidad.probabilidad = FactoriaConexionSqlServer.getNullableDouble(fila["probabilidad"]);
			instanciaEntidad.prevision = FactoriaConexionSqlServer.getNullableDouble(fila["prevision"]);
			instanciaEntidad.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			instanciaEntidad.fechacierre = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacierre"]);
			instanciaEntidad.importecierre = FactoriaConexionSqlServer.getNullableDecimal(fila["importecierre"]);
			// oferta is read as a required bool, so a bit column becomes true or false with no
			// null state.
			instanciaEntidad.oferta = Convert.ToBoolean(fila["oferta"]);
			instanciaEntidad.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
			instanciaEntidad.oportunidad = FactoriaConexionSqlServer.getNullableString(fila["oportunidad"]);
			instanciaEntidad.notas1 = FactoriaConexionSqlServer.getNullableString(fila["notas1"]);
			instanciaEntidad.notas2 = FactoriaConexionSqlServer.getNullableString(fila["notas2"]);
			instanciaEntidad.notas3 = FactoriaConexionSqlServer.getNullableString(fila["notas3"]);
			instanciaEntidad.notas4 = FactoriaConexionSqlServer.getNullableString(fila["notas4"]);
			instanciaEntidad.notas5 = FactoriaConexionSqlServer.getNullableString(fila["notas5"]);
			instanciaEntidad.notas6 = FactoriaConexionSqlServer.getNullableString(fila["notas6"]);
			instanciaEntidad.CampoNum1 = FactoriaConexionSqlServer.getNullableDouble(fila["CampoNum1"]);
			instanciaEntidad.CampoNum2 = FactoriaConexionSqlServer.getNullableDouble(fila["CampoNum2"]);
			instanciaEntidad.CampoNum3 = FactoriaConexionSqlServer.getNullableDouble(fila["CampoNum3"]);
			instanciaEntidad.CampoNum4 = FactoriaConexionSqlServer.getNullableDouble(fila["CampoNum4"]);
			instanciaEntidad.CampoNum5 = FactoriaConexionSqlServer.getNullableDouble(fila["CampoNum5"]);
			instanciaEntidad.Campo1 = FactoriaConexionSqlServer.getNullableString(fila["Campo1"]);
			instanciaEntidad.Campo2 = FactoriaConexionSqlServer.getNullableString(fila["Campo2"]);
			instanciaEntidad.Campo3 = FactoriaConexionSqlServer.getNullableString(fila["Campo3"]);
			instanciaEntidad.Campo4 = FactoriaConexionSqlServer.getNullableString(fila["Campo4"]);
			instanciaEntidad.Campo5 = FactoriaConexionSqlServer.getNullableString(fila["Campo5"]);
			instanciaEntidad.Campo6 = FactoriaConexionSqlServer.getNullableString(fila["Campo6"]);
			instanciaEntidad.CampoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha1"]);
			instanciaEntidad.CampoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha2"]);
			instanciaEntidad.CampoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha3"]);
			instanciaEntidad.CampoFecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha4"]);
			instanciaEntidad.CampoFecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha5"]);
			instanciaEntidad.CampoFecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha6"]);
			instanciaEntidad.CampoFecha7 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha7"]);
			instanciaEntidad.CampoFecha8 = FactoriaConexionSqlServer.getNullableDateTime(fila["CampoFecha8"]);
			instanciaEntidad.Campo7 = FactoriaConexionSqlServer.getNullableString(fila["Campo7"]);
			instanciaEntidad.Campo8 = FactoriaConexionSqlServer.getNullableString(fila["Campo8"]);
			instanciaEntidad.Campo9 = FactoriaConexionSqlServer.getNullableString(fila["Campo9"]);
			instanciaEntidad.Campo10 = FactoriaConexionSqlServer.getNullableString(fila["Campo10"]);
			instanciaEntidad.Campo11 = FactoriaConexionSqlServer.getNullableString(fila["Campo11"]);
			instanciaEntidad.Campo12 = FactoriaConexionSqlServer.getNullableString(fila["Campo12"]);
			instanciaEntidad.Campo13 = FactoriaConexionSqlServer.getNullableString(fila["Campo13"]);
			instanciaEntidad.Campo14 = FactoriaConexionSqlServer.getNullableString(fila["Campo14"]);
			instanciaEntidad.Campo15 = FactoriaConexionSqlServer.getNullableString(fila["Campo15"]);
			instanciaEntidad.Campo16 = FactoriaConexionSqlServer.getNullableString(fila["Campo16"]);
			instanciaEntidad.Campo17 = FactoriaConexionSqlServer.getNullableString(fila["Campo17"]);
			instanciaEntidad.Campo18 = FactoriaConexionSqlServer.getNullableString(fila["Campo18"]);
			instanciaEntidad.Campo19 = FactoriaConexionSqlServer.getNullableString(fila["Campo19"]);
			instanciaEntidad.Campo20 = FactoriaConexionSqlServer.getNullableString(fila["Campo20"]);
			instanciaEntidad.Campo21 = FactoriaConexionSqlServer.getNullableString(fila["Campo21"]);
			instanciaEntidad.traspasado = FactoriaConexionSqlServer.getNullableShort(fila["traspasado"]);
			instanciaEntidad.facturado = FactoriaConexionSqlServer.getNullableShort(fila["facturado"]);
			instanciaEntidad.inumfact = FactoriaConexionSqlServer.getNullableInt(fila["inumfact"]);
			instanciaEntidad.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
			instanciaEntidad.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
			instanciaEntidad.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
			instanciaEntidad.hora = FactoriaConexionSqlServer.getNullableDateTime(fila["hora"]);
			// The column is looked up as "campo22" in lower case. DataTable column lookup falls
			// back to a case-insensitive match when there is no exact match, so this still finds a
			// column named Campo22.
			instanciaEntidad.Campo22 = FactoriaConexionSqlServer.getNullableString(fila["campo22"]);
			instanciaEntidad.dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["dcto"]);
			instanciaEntidad.totaltarifa = FactoriaConexionSqlServer.getNullableDouble(fila["totaltarifa"]);
			instanciaEntidad.totaldctoeuro = FactoriaConexionSqlServer.getNullableDouble(fila["totaldctoeuro"]);
			instanciaEntidad.formapago = FactoriaConexionSqlServer.getNullableString(fila["formapago"]);
			instanciaEntidad.inumpagos = FactoriaConexionSqlServer.getNullableInt(fila["inumpagos"]);
			instanciaEntidad.dfechainipago = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechainipago"]);
			instanciaEntidad.poriva = FactoriaConexionSqlServer.getNullableDouble(fila["poriva"]);
			instanciaEntidad.porrecargo = FactoriaConexionSqlServer.getNullableDouble(fila["porrecargo"]);
			instanciaEntidad.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
			instanciaEntidad.ftotaliva = FactoriaConexionSqlServer.getNullableDouble(fila["ftotaliva"]);
			instanciaEntidad.ftotalventa = FactoriaConexionSqlServer.getNullableDouble(fila["ftotalventa"]);
			instanciaEntidad.porirpf = FactoriaConexionSqlServer.getNullableDouble(fila["porirpf"]);
			instanciaEntidad.ftotalirpf = FactoriaConexionSqlServer.getNullableDouble(fila["ftotalirpf"]);
			instanciaEntidad.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
			instanciaEntidad.impSinWeb = FactoriaConexionSqlServer.getNullableDouble(fila["impSinWeb"]);
			instanciaEntidad.tipomtto = FactoriaConexionSqlServer.getNullableString(fila["tipomtto"]);
			instanciaEntidad.fecharecogidadatos = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharecogidadatos"]);
			instanciaEntidad.fechamuestra = FactoriaConexionSqlServer.getNullableDateTime(fila["fechamuestra"]);
			instanciaEntidad.fechadefinitiva = FactoriaConexionSqlServer.getNullableDateTime(fila["fechadefinitiva"]);
			instanciaEntidad.fecharecogidanecesidades = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharecogidanecesidades"]);
			instanciaEntidad.fechafuncional = FactoriaConexionSqlServer.getNullableDateTime(fila["fechafuncional"]);
			instanciaEntidad.fechaentregaproducto = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaentregaproducto"]);
			instanciaEntidad.estadoMigracion = FactoriaConexionSqlServer.getNullableString(fila["estadoMigracion"]);
			instanciaEntidad.estadoProducto = FactoriaConexionSqlServer.getNullableString(fila["estadoProducto"]);
			instanciaEntidad.fechapresupuesto = FactoriaConexionSqlServer.getNullableDateTime(fila["fechapresupuesto"]);
			instanciaEntidad.fechaseguimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaseguimiento"]);
			instanciaEntidad.proximopaso = FactoriaConexionSqlServer.getNullableString(fila["proximopaso"]);
			instanciaEntidad.fechavencimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechavencimiento"]);
			instanciaEntidad.proximovencimiento = FactoriaConexionSqlServer.getNullableString(fila["proximovencimiento"]);
			instanciaEntidad.idOdontograma = FactoriaConexionSqlServer.getNullableInt(fila["idOdontograma"]);
			instanciaEntidad.tipooportunidad = FactoriaConexionSqlServer.getNullableInt(fila["tipooportunidad"]);
			instanciaEntidad.duracionMaxBono = FactoriaConexionSqlServer.getNullableInt(fila["duracionMaxBono"]);
			instanciaEntidad.importeMaxBono = FactoriaConexionSqlServer.getNullableDecimal(fila["importeMaxBono"]);
			instanciaEntidad.dctMaxBono = FactoriaConexionSqlServer.getNullableDecimal(fila["dctMaxBono"]);
			instanciaEntidad.sesionesMaxBono = FactoriaConexionSqlServer.getNullableInt(fila["sesionesMaxBono"]);
			instanciaEntidad.tiempoMaxBono = FactoriaConexionSqlServer.getNullableInt(fila["tiempoMaxBono"]);
			instanciaEntidad.porconsumo = FactoriaConexionSqlServer.getNullableDecimal(fila["porconsumo"]);
			instanciaEntidad.categoria = FactoriaConexionSqlServer.getNullableString(fila["categoria"]);
			instanciaEntidad.subcategoria = FactoriaConexionSqlServer.getNullableString(fila["subcategoria"]);
			instanciaEntidad.competencia = FactoriaConexionSqlServer.getNullableString(fila["competencia"]);
			instanciaEntidad.sesionescontratadas = FactoriaConexionSqlServer.getNullableInt(fila["sesionescontratadas"]);
			instanciaEntidad.sesionesconsumidas = FactoriaConexionSqlServer.getNullableInt(fila["sesionesconsumidas"]);
			instanciaEntidad.sesionespdt = FactoriaConexionSqlServer.getNullableInt(fila["sesionespdt"]);
			instanciaEntidad.importecontratado = FactoriaConexionSqlServer.getNullableDecimal(fila["importecontratado"]);
			instanciaEntidad.importeconsumidobono = FactoriaConexionSqlServer.getNullableDecimal(fila["importeconsumidobono"]);
			instanciaEntidad.importepdtbono = FactoriaConexionSqlServer.getNullableDecimal(fila["importepdtbono"]);
			instanciaEntidad.tiempocontratado = FactoriaConexionSqlServer.getNullableInt(fila["tiempocontratado"]);
			instanciaEntidad.tiempoconsumidobono = FactoriaConexionSqlServer.getNullableInt(fila["tiempoconsumidobono"]);
			instanciaEntidad.tiempopdtbono = FactoriaConexionSqlServer.getNullableInt(fila["tiempopdtbono"]);
			instanciaEntidad.dfechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechacaducidad"]);
			instanciaEntidad.numbono = FactoriaConexionSqlServer.getNullableInt(fila["numbono"]);
			instanciaEntidad.iasocFact = FactoriaConexionSqlServer.getNullableShort(fila["iasocFact"]);
			// When the helper yields null, usarplazosfechafija is set to 1. The entity therefore
			// never carries a null here, unlike the other short columns.
			instanciaEntidad.usarplazosfechafija = FactoriaConexionSqlServer.getNullableShort(fila["usarplazosfechafija"]) ?? 1;
			instanciaEntidad.idplazos = FactoriaConexionSqlServer.getNullableInt(fila["idplazos"]);
			instanciaEntidad.iddiascobro = FactoriaConexionSqlServer.getNullableInt(fila["iddiascobro"]);
			instanciaEntidad.horaseguimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["horaseguimiento"]);
			instanciaEntidad.horapresupuesto = FactoriaConexionSqlServer.getNullableDateTime(fila["horapresupuesto"]);
			instanciaEntidad.horaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["horaalta"]);
			instanciaEntidad.codusuapoyo = FactoriaConexionSqlServer.getNullableInt(fila["codusuapoyo"]);
			instanciaEntidad.fechacreacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacreacion"]);
			instanciaEntidad.horacreacion = FactoriaConexionSqlServer.getNullableDateTime(fila["horacreacion"]);
			instanciaEntidad.backcolor = FactoriaConexionSqlServer.getNullableInt(fila["backcolor"]);
			instanciaEntidad.creadopor = FactoriaConexionSqlServer.getNullableInt(fila["creadopor"]);
			// estadoFirma is read through the short helper and then widened to int?, so the column
			// must hold a value that fits the short helper's conversion.
			instanciaEntidad.estadoFirma = (int?)FactoriaConexionSqlServer.getNullableShort(fila["estadoFirma"]);
			// tiempo is required like the key columns. A DBNull here throws instead of yielding
			// null.
			instanciaEntidad.tiempo = Convert.ToInt32(fila["tiempo"]);
			instanciaEntidad.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
			instanciaEntidad.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
			instanciaEntidad.numopor = FactoriaConexionSqlServer.getNullableInt(fila["numopor"]);
			instanciaEntidad.numtarea = FactoriaConexionSqlServer.getNullableInt(fila["numtarea"]);
			instanciaEntidad.fechainiprev = FactoriaConexionSqlServer.getNullableDateTime(fila["fechainiprev"]);
			instanciaEntidad.fechafinprev = FactoriaConexionSqlServer.getNullableDateTime(fila["fechafinprev"]);
			instanciaEntidad.tiempoprev = FactoriaConexionSqlServer.getNullableInt(fila["tiempoprev"]);
			instanciaEntidad.ordenprioridad = FactoriaConexionSqlServer.getNullableInt(fila["ordenprioridad"]);
			instanciaEntidad.porprogreso = FactoriaConexionSqlServer.getNullableInt(fila["porprogreso"]);
			instanciaEntidad.puntos = FactoriaConexionSqlServer.getNullableDecimal(fila["puntos"]);
			instanciaEntidad.clase = FactoriaConexionSqlServer.getNullableString(fila["clase"]);
			instanciaEntidad.sprint = FactoriaConexionSqlServer.getNullableString(fila["sprint"]);
			instanciaEntidad.icodcliRelacionado = FactoriaConexionSqlServer.getNullableInt(fila["icodcliRelacionado"]);
			instanciaEntidad.yearfactOrigen = FactoriaConexionSqlServer.getNullableInt(fila["yearfactOrigen"]);
			instanciaEntidad.inumfacturaOrigen = FactoriaConexionSqlServer.getNullableInt(fila["inumfacturaOrigen"]);
			instanciaEntidad.codsubusuOrigen = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuOrigen"]);
			instanciaEntidad.tipoprofOrigen = FactoriaConexionSqlServer.getNullableInt(fila["tipoprofOrigen"]);
			instanciaEntidad.codContacto = FactoriaConexionSqlServer.getNullableInt(fila["codContacto"]);

			return instanciaEntidad;
		}
		/// <summary>
		/// Deletes the opportunity with the given icodopor from the company database chosen by
		/// instancia and numEmpresa. It throws when nothing was deleted, so callers can tell a
		/// missing id from a success.
		/// </summary>
		public void eliminar(string instancia, int numEmpresa, int icodopor)
		{
			// Only icodopor is used in the filter. Every row with that value is removed, and the
			// count below is checked only against zero.
			string delete = "DELETE [oporcli]  WHERE icodopor = @icodopor";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
			int nLineasEliminadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), delete, parametros);
			// A zero count means no row had that id. The thrown InstanceNotFoundException comes
			// from System.Management.Instrumentation, and its message is the id followed by
			// "oporcli".
			if (nLineasEliminadas == 0)
				throw new InstanceNotFoundException($"{icodopor} oporcli");
		}
		/// <summary>
		/// Builds the SQL fragment that limits rows to one opportunity type, or an empty string for
		/// Todas. With añadirParteWhere false, the fragment starts with AND and must follow an
		/// existing WHERE. With true, it starts a WHERE of its own.
		/// </summary>
		private string GetFiltroTipoOportunidad(ServicioOportunidades.TipoOportunidad tipoOportunidad, bool añadirParteWhere = false)
		{
            // The prefix is chosen before the switch, but the Todas branch returns without it.
            // Callers get either nothing or a complete, space-padded condition.
            string strWhereAux = añadirParteWhere ? " WHERE " : " AND ";
			switch (tipoOportunidad)
			{
				case ServicioOportunidades.TipoOportunidad.Todas:
					return "";
				case ServicioOportunidades.TipoOportunidad.Oportunidades:
				case ServicioOportunidades.TipoOportunidad.Tareas:
				case ServicioOportunidades.TipoOportunidad.Pedidos:
				case ServicioOportunidades.TipoOportunidad.Recobros:
					// ISNULL maps a null tipoOportunidad column to 0. Rows with no type set match
					// whichever enum member has the value 0, and no other member.
					strWhereAux += $" ISNULL(oporcli.tipoOportunidad, 0) = {(int)tipoOportunidad} ";
					break;
				default:
					// Any TipoOportunidad value not listed above throws instead of silently
					// producing an unfiltered query.
					throw new ArgumentOutOfRangeException(nameof(tipoOportunidad), tipoOportunidad, null);
			}
			return strWhereAux;
		}

		/// <summary>
		/// Returns an ORDER BY clause, so it has to be the last fragment appended to a query. For
		/// example, ("dfecha", Descending) gives " ORDER BY dfecha DESC ".
		/// </summary>
		private string GetOrderByOportunidades(string campo, SortOrder TipoOrden)
		{
			// campo is placed into the SQL text verbatim, not as a parameter, so it must be a
			// column expression chosen by the calling code.
			string strOrdenAux = $" ORDER BY {campo} ";    
				// Only Descending yields DESC. Ascending and Unspecified both fall to ASC.
				if (TipoOrden == SortOrder.Descending)
					strOrdenAux += "DESC";
				else
					strOrdenAux += "ASC";

			return strOrdenAux;
		}
		/// <summary>
		/// Returns the task-type opportunities that are not yet fully invoiced, either for one
		/// client or for one expediente. Each row carries the owning user's name, the amount
		/// invoiced, the percentage invoiced and the amount still pending.
		/// </summary>
		public DataTable obtenerDatosTareasSinFacturar(string instancia, int numEmpresa, int dcto, int iyear)
		{
			// A positive iyear switches to expediente mode, and then dcto is read as the
			// expediente number. With iyear 0 or negative, dcto is read as the client code.
			bool agruparPorExpediente = iyear > 0;
			// The subquery sums linefact.salidaeuro per icodopor over the invoice lines linked
			// through cobroParcialOporcli, matching on all six key columns. With importecierre 200
			// and 50 invoiced, porcentajeFacturado is 25 and pendiente is 150. The last condition
			// drops fully invoiced tasks, and it also drops tasks with a null importecierre,
			// because a comparison with NULL is not true.
			string consulta = $@"SELECT o.icodopor, o.oportunidad, o.tipo, o.etapa, o.importecierre, o.clase, o.porprogreso 
									, s.nombre AS usuario, ISNULL(f.facturado, 0) AS facturado 
									, ISNULL(f.facturado, 0) * 100 / o.importecierre AS porcentajeFacturado 
									, o.importecierre - ISNULL(f.facturado, 0) AS pendiente 
									FROM oporcli o 
									LEFT JOIN subusu s ON s.icodsubusu = o.icodusu 
									LEFT JOIN (SELECT c.icodopor, sum(l.salidaeuro) as facturado 
										FROM linefact l 
										INNER JOIN cobroParcialOporcli c ON c.yearfact = l.yearfact AND c.inumfactura = l.inumfactura 
											AND c.codsubusu = l.codsubusu AND c.serie = l.serie AND c.fechaconcep = l.fechaconcep AND c.linea = l.linea 
										GROUP BY c.icodopor) f 
									ON f.icodopor = o.icodopor
									WHERE o.tipooportunidad = {(int)ServicioOportunidades.TipoOportunidad.Tareas}  
										AND {(agruparPorExpediente ? "o.inumexp = @inumexp AND o.iyear = @iyear" : "o.icodcli = @icodcli")} 
										AND ISNULL(f.facturado, 0) < o.importecierre";

			// The parameters added must match the names placed in the WHERE by the same
			// agruparPorExpediente test: inumexp and iyear in one mode, icodcli in the other.
			List<Parametro> parametros = new List<Parametro>();
			if (agruparPorExpediente)
			{
			    parametros.Add(new Parametro(DbType.Int32, "inumexp", dcto));
			    parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			}
			else
				parametros.Add(new Parametro(DbType.Int32, "icodcli", dcto));
			
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}
		/// <summary>
		/// Returns, for each given opportunity id, the origin invoice reference, the amount
		/// invoiced through cobroParcialOporcli, the percentage invoiced and the amount pending.
		/// Fully invoiced rows are included.
		/// </summary>
		public DataTable obtenerDatosRelacionProformaOporcli(string instancia, int numEmpresa, List<int> ids)
		{
		    // A null or empty list returns null rather than an empty DataTable, so callers must
		    // handle null.
		    if (!((ids?.Count ?? 0) > 0)) return null;
		    // The CASE returns 0 when importecierre is null or 0, which keeps the percentage from
		    // dividing by zero. pendiente is still null when importecierre is null. The ids are
		    // ints written straight into the IN list, so [3, 7] becomes "IN ( 3,7 )".
		    string consulta = $@"SELECT o.icodopor, o.yearfactOrigen, o.inumfacturaOrigen, ISNULL(f.facturado, 0) AS facturado 
									, CASE WHEN ISNULL(o.importecierre, 0) = 0 THEN 0 ELSE ISNULL(f.facturado, 0) * 100 / o.importecierre END AS porcentajeFacturado 
									, o.importecierre - ISNULL(f.facturado, 0) AS pendiente 
									FROM oporcli o
									LEFT JOIN (SELECT c.icodopor, sum(l.salidaeuro) as facturado 
										FROM linefact l 
										INNER JOIN cobroParcialOporcli c ON c.yearfact = l.yearfact AND c.inumfactura = l.inumfactura 
											AND c.codsubusu = l.codsubusu AND c.serie = l.serie AND c.fechaconcep = l.fechaconcep AND c.linea = l.linea 
										GROUP BY c.icodopor) f 
									ON f.icodopor = o.icodopor
									WHERE o.icodopor IN ( {string.Join(",", ids)} )";

			// The query has no parameters, because the only input is the id list already placed in
			// the text.
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
		}

		/// <summary>
		/// Lists the opportunities of one client or one expediente, optionally narrowed by an extra
		/// SqlFilter, by the text column tipo, by an expediente and by opportunity type. Results
		/// are ordered by dfecha in the requested direction.
		/// </summary>
		public DataTable obtenerOportunidadesAsociadas(string instancia, int numEmpresa, int codigo, int? anho
			, SortOrder tipoOrden, ServicioOportunidades.TipoOportunidad tipoOportunidad, SqlFilter filtroAdicional, string tipoOpor = ""
			, int? inumexp = null, int? iyear = null, bool asociarExpediente = false)
		{
			// anho selects the mode. Null or negative means client mode, where codigo is icodcli.
			// Zero or more means expediente mode, where codigo is inumexp and anho is the year.
			// For example, anho 0 filters by expediente, and null filters by client.
			bool filtrarPorExpediente = (anho ?? -1) >= 0;

			List<Parametro> parametros = new List<Parametro>();
			// In client mode the condition opens a parenthesis, which the branch below closes.
			// Whatever ConsultaOportunidades holds must accept a WHERE clause directly after it.
			string consulta = ConsultaOportunidades + " WHERE " + (filtrarPorExpediente ? " oporcli.inumexp = @codigo AND oporcli.iyear = @iyear " : " (oporcli.icodcli = @codigo ");
			if(!filtrarPorExpediente)
            {
				// For Pedidos, an order also matches when the client is only the related client.
				// The parenthesis keeps every later AND applied to both alternatives.
				if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Pedidos)
					consulta += " OR icodcliRelacionado = @codigo) ";
				else
					consulta += ") ";
			}
			// The same @codigo parameter serves as inumexp in expediente mode and as icodcli in
			// client mode, including the icodcliRelacionado test.
			parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
			if(filtrarPorExpediente)
				parametros.Add(new Parametro(DbType.Int32, "iyear", anho));
			// CreateWhere is given the "oporcli." prefix so its columns resolve against the main
			// table, and its parameters are added alongside.
			if (filtroAdicional != null)
			{
				consulta += $" AND {filtroAdicional.CreateWhere("oporcli.")} ";
				parametros.AddRange(filtroAdicional.CreateParams());
			}
            // tipoOpor filters the free-text tipo column. The numeric opportunity type is handled
            // separately by GetFiltroTipoOportunidad. The lowercase "and" relies on every earlier
            // fragment ending with a space.
            if(!string.IsNullOrEmpty(tipoOpor))
            {
				consulta += "and oporcli.tipo = @tipoOpor ";
				parametros.Add(new Parametro(DbType.String, "tipoOpor", tipoOpor));
            }
			// When asociarExpediente is set, the results are further limited to the given
			// expediente. inumexp and iyear are passed as given.
			if(asociarExpediente)
            {
				consulta += "and oporcli.inumexp = @inumexp and oporcli.iyear = @iyear";
				parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
				parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			}
			// The type filter is appended with an AND prefix, because a WHERE is already present.
			// It must come before ORDER BY, and its leading space separates it from the expediente
			// fragment, which has no trailing space.
			consulta += GetFiltroTipoOportunidad(tipoOportunidad, false);
			// Ordering by dfecha is appended last among the fragments built here.
			consulta += GetOrderByOportunidades("dfecha", tipoOrden);
			// The fully assembled query, ORDER BY included, goes through
			// ServicioPerso.IncluirConsultaPerso with the instance, the company and the value 4
			// before it is run. The returned text replaces the query.
			consulta = Modelo.Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, consulta, 4);
			// Runs the final text with every parameter collected above on the company connection.
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}
	}
}
