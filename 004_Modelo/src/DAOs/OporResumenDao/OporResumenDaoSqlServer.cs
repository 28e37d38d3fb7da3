/*
 * Maintains oporResumen, a per-opportunity summary table filled from oporcli, segcli, facturas and
 * prevcobros. Simple CRUD goes through GenericDao on the common connection, while the
 * recalculation methods run raw SQL on a company connection. RecalcularOportunidadesResumen first
 * adds missing summary rows, then runs a fixed chain of table-wide UPDATEs and calls the time and
 * cost helpers with no opportunity, so every row is refreshed. Those helpers can also take one
 * icodopor to refresh just that row. The public methods that run raw SQL log the full exception
 * and rethrow a generic message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using static Modelo.Gestor.GestorContextoSinCache;
using Modelo.Entidades.Generic;
using Modelo.Configuracion;


namespace Modelo.DAOs.OporResumenDao
{
    public partial class OporResumenDaoSqlServer
    {
        #region Métodos básicos

        public void crearOporresumen(string instancia, oporResumen oporResumen)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), oporResumen, false);
        }

        public void actualizarOporresumen(string instancia, oporResumen oporResumen)
        {
            GenericDao.Actualizar(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), oporResumen);
        }

        /// <summary>
        /// The key is the triple icodcli, dfecha, linea, passed to GenericDao in that order.
        /// </summary>
        public void eliminarOporresumen(string instancia, int icodcli, DateTime dfecha, int linea)
        {
            GenericDao.Eliminar<oporResumen>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), icodcli, dfecha, linea);
        }

        public oporResumen buscarOporresumen(string instancia, int icodcli, DateTime dfecha, int linea)
        {
            return GenericDao.Buscar<oporResumen>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), icodcli, dfecha, linea);
        }
        #endregion

        private void OportunidadesResumenAnadirNuevos(string connectionString)
        {
            // Inserts a row holding only icodopor for each opportunity in oporcli that has no
            // summary row yet, found by the left join whose match is null; a second run adds
            // nothing.
            string consulta = @"INSERT oporResumen(o.icodopor) 
					select o.icodopor from oporcli o
					left join oporResumen opRes on opRes.icodopor = o.icodopor
					where opRes.icodopor is null";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, (List<Parametro>)null);
        }

        public void RecalcularOportunidadesResumen(string instancia, int numEmpresa, Dictionary<ConfiguracionGlobal, string> configuraciones)
        {
            try
            {
                string consulta;
                string connectionString = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
                List<Parametro> parametrosFecha = new List<Parametro>();
                // The timeout is the larger of the configured wait and Dbconfig.timeout, so a
                // setting of 30 against a default of 60 gives 60. A missing key or non-numeric
                // value throws and ends in the generic exception below.
                int timeoutConsultaSql = Math.Max(Convert.ToInt32(configuraciones[ConfiguracionGlobal.TiempoEsperaConsulta]), Dbconfig.timeout);
                // Both date parameters are sent with every UPDATE below, even those whose SQL does
                // not use them.
                parametrosFecha.Add(new Parametro(DbType.DateTime, "fechaActual", DateTime.Today));
                parametrosFecha.Add(new Parametro(DbType.DateTime, "horaActual", DateTime.Now));

                // Missing rows are added first because the UPDATEs only touch existing oporResumen
                // rows; without this step, new opportunities would get no indicators.
                OportunidadesResumenAnadirNuevos(connectionString);

                /* Se actualizan todos los registros de la tabla */
                consulta = @"UPDATE OpRes
					SET fechaUltimaActuacion = 
					(
						SELECT MAX(S.dfechaact)
						FROM segcli S
						inner join oporcli o on o.icodopor = S.icodopor
						WHERE o.icodopor = OpRes.icodopor and ISNULL(o.tipooportunidad,0)= 0  and S.acturealizada = 1
					)
					FROM oporResumen OpRes";
                // Sets the latest date among performed actions (acturealizada = 1), counting only
                // opportunities whose tipooportunidad is null or 0; with no such action the
                // subquery gives NULL and the column is cleared.
                int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);

                consulta = @"UPDATE OpRes
					SET descripcionultimaactuacion = 
					(
						SELECT top 1 sactuacion
						FROM segcli S
						inner join oporcli o on o.icodopor = S.icodopor
						WHERE  o.icodopor = OpRes.icodopor and ISNULL(o.tipooportunidad,0)= 0  and S.acturealizada = 1
		                order by dfechaact desc ,CONVERT(VARCHAR, horainiact, 108) desc
					)
					FROM oporResumen OpRes";
                // Takes the text of the latest performed action, ordering by date and then by
                // start time formatted as hh:mi:ss, which sorts as text in time order.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);

                /* Fecha y descripción de próxima actuación */
                consulta = @"UPDATE OpRes
					SET fechaProximaActuacion = 
					(
						SELECT MIN(S.dfechaact)
						FROM segcli S
						inner join oporcli o on o.icodopor = S.icodopor
						WHERE o.icodopor = OpRes.icodopor and ISNULL(o.tipooportunidad,0)= 0 and S.acturealizada = 0
						AND CONVERT(CHAR(10),S.dfechaact,103)  >= @fechaActual
					)
					FROM oporResumen OpRes";
                // Earliest pending action date (acturealizada = 0) that passes the filter against
                // @fechaActual; NULL when there is none.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);

                consulta = @"UPDATE OpRes
					SET horaProximaActuacion = 
					(
						SELECT MIN(S.horainiact)
						FROM segcli S
						inner join oporcli o on o.icodopor = S.icodopor
						WHERE o.icodopor = OpRes.icodopor and ISNULL(o.tipooportunidad,0)= 0 and S.acturealizada = 0
						AND CONVERT(CHAR(10),S.dfechaact,108) >= @horaActual	
					)
					FROM oporResumen OpRes";
                // Earliest start time among pending actions that pass the comparison with
                // @horaActual.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);


                consulta = @"UPDATE OpRes
						SET descripcionproximaactuacion = 
						(
							SELECT top 1 sactuacion
							FROM segcli S
							inner join oporcli o on o.icodopor = S.icodopor
							WHERE o.icodopor = OpRes.icodopor and S.acturealizada = 0
							and ISNULL(o.tipooportunidad,0)= 0 and S.acturealizada = 0 AND S.dfechaact >= @fechaActual
							order by dfechaact asc ,CONVERT(VARCHAR, horainiact, 108) asc
						)
						FROM oporResumen OpRes";
                // Text of the next pending action dated from @fechaActual on, picking the earliest
                // date and then the earliest start time.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);

                /* Descuadre */
                consulta = @"UPDATE OpRes
						SET descuadre = 
						(
							SELECT (ISNULL((oporcli.ftotalventa),0) - ISNULL((select sum(totaleuro) from facturas f where f.icodcliopor = oporcli.icodcli and f.dfechaopor = dfecha and f.lineaopor = linea),0))
							+ (ISNULL((oporcli.ftotalventa),0) - ISNULL((SELECT   sum(  case isnull(prevcobros.impdef,0)  when 1   then 0.0  else total  end  )    from prevcobros   where id in (   SELECT prev.id    from prevcobros prev     where  prev.icodcliopor=oporcli.icodcli and prev.lineaopor=linea and prev.dfechaopor=dfecha     and isnull(prev.alcobro,0)<>1     union     SELECT p.id   from prevcobros p   inner join facturas f on p.inumfactura=f.inumfactura and p.yearfact=f.yearfact   and p.subusufact=f.codsubusu and p.serie=f.serie and p.factura=1   and f.icodcliopor=oporcli.icodcli and f.lineaopor=linea and f.dfechaopor=dfecha    and isnull(p.alcobro,0)<>1  )),0))    
							+ (ISNULL((select sum(totaleuro) from facturas f where f.icodcliopor = oporcli.icodcli and f.dfechaopor = dfecha and f.lineaopor = linea),0) -    ISNULL((SELECT     sum(  case isnull(prevcobros.impdef,0)  when 1   then 0.0  else total  end  )    from prevcobros   where id in (   SELECT prev.id    from prevcobros prev     where  prev.icodcliopor=oporcli.icodcli and prev.lineaopor=linea and prev.dfechaopor=dfecha     and isnull(prev.alcobro,0)<>1     union     SELECT p.id   from prevcobros p   inner join facturas f on p.inumfactura=f.inumfactura and p.yearfact=f.yearfact   and p.subusufact=f.codsubusu and p.serie=f.serie and p.factura=1   and f.icodcliopor=oporcli.icodcli and f.lineaopor=linea and f.dfechaopor=dfecha    and isnull(p.alcobro,0)<>1  )),0)) 
							as totaldescuadre
						)
						FROM oporResumen OpRes
						left join oporcli on OpRes.icodopor = oporcli.icodopor
						WHERE ISNULL(oporcli.tipooportunidad,0) = 0";
                // Descuadre adds three gaps per opportunity, each null treated as 0: sale total
                // minus invoiced total, sale total minus forecast collections, and invoiced total
                // minus forecast collections. Forecast collections sum prevcobros rows linked to
                // the opportunity directly or through one of its invoices, skipping alcobro = 1
                // and counting impdef = 1 rows as 0. For example, a sale of 1000, 800 invoiced and
                // 600 forecast give 200 + 400 + 200 = 800.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);

                // Passing null refreshes sumTiempoTR for all opportunities and skips the
                // per-opportunity insert and filter.
                recalcularTiempoTRActuacionesRelacionadas(instancia, numEmpresa, null);

                //calculamos numTrabajos para todos los icodopor
                consulta = @"update oporres
							set numTrabajos = opor.total
							from oporResumen oporres 
							left join (
										select count(icodcli) as total, icodopor 
										from segcli 
										where icodopor is not null and ((sactuacion='Importación') or (sactuacion='Formación Puesta') or (sactuacion='Correcciones') 
										or (sactuacion='Migración de Prueba') or (sactuacion='Ganada')) 
										group by icodopor) opor
							on oporres.icodopor = opor.icodopor";
                // Counts, per opportunity, the segcli rows whose sactuacion is one of five fixed
                // names; because of the left join, opportunities with none get NULL, not 0.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);


                /*Calculamos Presupuesto de Renovación*/
                consulta = @"update OpRes
						set OpRes.incPrecioRenovacion= coalesce(o.importecierre, 0) - coalesce(o.camponum3, 0)
						from oporresumen OpRes left join oporcli o on OpRes.icodopor=o.icodopor";
                // incPrecioRenovacion is importecierre minus camponum3 with nulls as 0, so 1200
                // and 1000 give 200; a summary row with no oporcli match gets 0.
                filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametrosFecha, timeoutConsultaSql);

                // Cost sums run last; like the time helper, this call does not receive the
                // configured timeout.
                recalcularCostesTRActuacionesRelacionadas(instancia, numEmpresa, null);


            }
            catch (Exception ex)
            {
                // The full error is logged for the instance, and callers receive only the generic
                // message below, without the original exception.
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los indicadores de oportunidades (oporresumen)");
            }
        }

        /// <summary>
        /// Sums segcli.preciocoste into two columns: tipohistotr 1 into sumCosteSegcliNoGastos and
        /// tipohistotr 2 into sumCosteSegcliGastos. With icodopor null, every opportunity is
        /// refreshed; with a value, the SQL first inserts its summary row if missing and limits the
        /// sum to that opportunity.
        /// </summary>
        public void recalcularCostesTRActuacionesRelacionadas(string instancia, int numEmpresa, int? icodopor)
        {
            try
            {
                string consulta;
                string connectionString = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

                string filtroOportunidad = icodopor != null ? "and o.icodopor = @icodopor" : string.Empty;
                // The header makes sure the row exists before the UPDATE joins to it; it runs in
                // both statements, and the second time the row is already there.
                string cabeceraInsercion = icodopor != null ? "IF NOT EXISTS (Select icodopor from oporresumen where icodopor = @icodopor) Insert into oporresumen (icodopor) VALUES (@icodopor) " : string.Empty;

                // The inner join to the grouped subquery means opportunities with no segcli rows
                // of that type keep their previous value instead of being reset.
                consulta = string.Format(@" {0}
								UPDATE r
								SET sumCosteSegcliNoGastos = 
								(
									suma
								)
								FROM (select o.icodopor, sum(isnull(s.preciocoste,0)) as suma
										from segcli s 
										join oporcli o on s.icodopor = o.icodopor 
										where s.tipohistotr = 1 {1}
										group by o.icodopor) t join oporResumen r on t.icodopor = r.icodopor", cabeceraInsercion, filtroOportunidad);

                // One list serves both statements; it stays empty in the table-wide case, where
                // the SQL has no @icodopor.
                List<Parametro> parametros = new List<Parametro>();
                if (icodopor != null)
                    parametros.Add(new Parametro(System.Data.DbType.Int32, "icodopor", icodopor));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros);

                consulta = string.Format(@" {0}
							UPDATE r
							SET sumCosteSegcliGastos = 
							(
								suma
							)
							FROM (select o.icodopor, sum(isnull(s.preciocoste,0)) as suma
									from segcli s 
									join oporcli o on s.icodopor = o.icodopor 
									where s.tipohistotr = 2 {1}
									group by o.icodopor) t join oporResumen r on t.icodopor = r.icodopor", cabeceraInsercion, filtroOportunidad);
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros);

            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los indicadores de oportunidades (oporresumen)");
            }
        }



        /// <summary>
        /// Follows the same pattern as the cost method for sumTiempoTR, summing segcli.tiempo over
        /// tipohistotr 1 rows, and returns whatever ejecutarConsultaEscritura returns for the
        /// batch.
        /// </summary>
        public int recalcularTiempoTRActuacionesRelacionadas(string instancia, int numEmpresa, int? icodopor)
        {
            try
            {
                string consulta;
                string connectionString = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

                string filtroOportunidad = icodopor != null ? "and oporcli.icodopor = @icodopor" : string.Empty;
                string cabeceraInsercion = icodopor != null ? "IF NOT EXISTS (Select icodopor from oporresumen where icodopor = @icodopor) Insert into oporresumen (icodopor) VALUES (@icodopor) " : string.Empty;

                consulta = string.Format(@" {0}
						UPDATE oporResumen
						SET sumTiempoTR = 
						(
							sumTiempo
						)
						FROM (select oporcli.icodopor, sum(segcli.tiempo) as sumTiempo
								from segcli 
								join oporcli on segcli.icodopor = oporcli.icodopor 
								where segcli.tipohistotr = 1 {1}
								group by oporcli.icodopor) t join oporResumen on t.icodopor = oporResumen.icodopor", cabeceraInsercion, filtroOportunidad);


                List<Parametro> parametros = new List<Parametro>();
                if (icodopor != null)
                    parametros.Add(new Parametro(System.Data.DbType.Int32, "icodopor", icodopor));
                return FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los indicadores de oportunidades (oporresumen)");
            }
        }

        public int obtenerTiempoTRActuacionesRelacionadas(string instancia, int numEmpresa, int icodopor)
        {
            try
            {
                string consulta;
                string connectionString = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

                consulta = "SELECT sumTiempoTR FROM oporresumen WHERE icodopor = @icodopor ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                // Reads sumTiempoTR for one opportunity and returns 0 when the stored value is
                // NULL; if the helper returns null for a missing row, Convert.ToInt32 also gives
                // 0.
                Object tiempo = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(connectionString, consulta, parametros);
                if (tiempo != DBNull.Value)
                    return Convert.ToInt32(tiempo);
                return 0;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los indicadores de oportunidades (oporresumen)");
            }
        }
    }
}
